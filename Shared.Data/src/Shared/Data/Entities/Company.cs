/*
 * The company's own details, stored in the table Company; Gln and GS1Prefix are plain strings with
 * no length set in the model.
 */
namespace Shared.Data.Entities;

public class Company : BaseDBEntity
{
    public string VatNumber { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public string Phone { get; set; } = string.Empty;
    public string GS1Prefix { get; set; } = string.Empty;
    public string Gln { get; set; } = string.Empty;
}
