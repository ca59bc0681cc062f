using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Data model representing the properties of the <see cref="Driver"/>. 
/// </summary>
public class DriverModel(Driver driver) : ObservableValidator
{
    /// <summary>
    /// Constructor to handle creation of a new Model without trying to map from existing.
    /// </summary>
    public DriverModel() : this(new Driver())
    {
    }

    /// <summary>
    /// Returns the backing class of this model's direct mappings.
    /// </summary>
    public Driver GetDriver()
    {
        return _driver;
    }

    private readonly Driver _driver = driver;

    public Guid? Id => _driver.Id;

    public string Name
    {
        get => _driver.Name;
        set => SetProperty(_driver.Name, value, _driver, (u, n) => u.Name = n);
    }

    public bool Active
    {
        get => _driver.Active;
        set => SetProperty(_driver.Active, value, _driver, (u, n) => u.Active = n);
    }

    /// <summary>
    /// Read-only here; it changes only when Employee is assigned.
    /// </summary>
    public Guid? EmployeeId => _driver.EmployeeId;

    public Guid? VehicleId => _driver.VehicleId;

    public Employee Employee
    {
        get => _driver.Employee;
        set
        {
            SetProperty(_driver.Employee, value, _driver, (u, n) => u.Employee = n);
            // Raised under the Employee name so bindings refresh once for the pair; setting null
            // clears the id as well.
            SetProperty(_driver.EmployeeId, value?.Id, _driver, (u, n) => u.EmployeeId = n, nameof(Employee));
        }
    }

    public Vehicle Vehicle
    {
        get => _driver.Vehicle;
        set
        {
            SetProperty(_driver.Vehicle, value, _driver, (u, n) => u.Vehicle = n);
            // Same pairing as Employee: the id follows the vehicle and is announced as a Vehicle
            // change.
            SetProperty(_driver.VehicleId, value?.Id, _driver, (u, n) => u.VehicleId = n, nameof(Vehicle));
        }
    }
}
