/*
 * Holds a supplier's code, VatNumber, name, two address lines, city, postal code, country, phone,
 * mobile, email, CAE and active flag. Its laying houses and product types are lists that may be
 * null, while every text field starts as an empty string rather than null.
 */
namespace Shared.Data.Entities;

public class Supplier : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string VatNumber { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string Address2 { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public string Phone { get; set; } = string.Empty;
    public string Mobile { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string CAE { get; set; } = string.Empty;
    public bool Active { get; set; }
    public List<SupplierLayingHouse>? SupplierLayingHouses { get; set; }
    public List<SupplierProductType>? SupplierProductTypes { get; set; }
}
