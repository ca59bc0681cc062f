/*
 * A postal address with an optional second street line and an optional country link.
 */
namespace Shared.Data.Entities;

public class Address : BaseDBEntity
{
    public string Street { get; set; } = string.Empty;
    public string? Street2 { get; set; }
    public string City { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
}
