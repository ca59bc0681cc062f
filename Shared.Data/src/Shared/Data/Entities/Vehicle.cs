/*
 * Describes a vehicle by model and licence plate.
 */
namespace Shared.Data.Entities;

public class Vehicle : BaseDBEntity
{
    public string Model { get; set; } = string.Empty;
    public string LicensePlate { get; set; } = string.Empty;
}
