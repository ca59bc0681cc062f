/*
 * A transport carrier with contact details and two separate Country links, AddressCountry and
 * Country, each with its own key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Shared.Data.Enums;
using Shared.Data.ValueObjects;

namespace Shared.Data.Entities;

public class Carrier : BaseDBEntity
{
    public string? Code { get; set; }
    public string? Name { get; set; }
    public string? VatNumber { get; set; }
    /// <summary>
    /// Stored as its lower-camel name, since the type name ends in Code.
    /// </summary>
    public CarrierTypeCode CarrierTypeCode { get; set; }
    public string? Address { get; set; }
    public string? Address2 { get; set; }
    public string? City { get; set; }
    public string? PostalCode { get; set; }
    public Guid? AddressCountryId { get; set; }
    public Country? AddressCountry { get; set; }
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
    public bool Active { get; set; }
    public string? Gln { get; set; }

    /// <summary>
    /// Worked out from CarrierTypeCode on each read and never stored.
    /// </summary>
    [NotMapped]
    public CarrierType CarrierType => CarrierType.FromCode(CarrierTypeCode);
}
