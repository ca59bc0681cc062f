/*
 * A customer with contact details and its delivery addresses.
 */
namespace Shared.Data.Entities;

public class Customer : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string VatNumber { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public string Phone { get; set; } = string.Empty;
    public string Mobile { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string CAE { get; set; } = string.Empty;
    public bool Active { get; set; }
    /// <summary>
    /// Capped at 13 characters by AppDbContext.
    /// </summary>
    public string Gln { get; set; } = string.Empty;
    /// <summary>
    /// Addresses cascade, so deleting the customer row deletes them in the database.
    /// </summary>
    public List<CustomerAddress>? CustomerAddresses { get; set; }
}
