/*
 * An address of a customer, typed by CustomerAddressTypeCode, which is stored as its lower-camel
 * name.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class CustomerAddress : BaseDBEntity
{
    /// <summary>
    /// The only foreign key here set to cascade, so the address is removed with its customer.
    /// </summary>
    public Guid? CustomerId { get; set; }
    public Customer? Customer { get; set; }
    public CustomerAddressTypeCode CustomerAddressTypeCode { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string Address2 { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public string Gln { get; set; } = string.Empty;
}
