/*
 * Names a driver, marks whether they are active, and optionally ties them to an employee record
 * and a vehicle.
 */
namespace Shared.Data.Entities;

public class Driver : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public bool Active { get; set; }
    public Guid? EmployeeId { get; set; }
    public Employee? Employee { get; set; }
    public Guid? VehicleId { get; set; }
    public Vehicle? Vehicle { get; set; }
}
