/*
 * Binds an Employee entity held in _entity by BaseEntityModel; each setter writes through to it
 * and raises change notifications when the value differs. The static New method lets generic code
 * create a model from an entity through IFactory. UserId can change only through the User setter,
 * which keeps the link and its id together.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class EmployeeModel : BaseEntityModel<Employee, EmployeeModel>, IFactory<Employee, EmployeeModel>
{
    public EmployeeModel() : this(new Employee())
    {
    }

    public EmployeeModel(Employee employee) : base(employee)
    {

    }

    /// <summary>
    /// Static factory for IFactory, equivalent to calling the entity constructor.
    /// </summary>
    public static EmployeeModel New(Employee e) => new EmployeeModel(e);

    public Guid? Id
    {
        get => (_entity).Id;
    }

    public string? Code
    {
        get => _entity.Code;
        set => SetProperty(_entity.Code, value, _entity, (u, n) => { u.Code = n; });

    }

    public string Name
    {
        get => _entity.Name;
        set => SetProperty(_entity.Name, value, _entity, (u, n) => { u.Name = n; });

    }

    public string? WorkEmail
    {
        get => _entity.WorkEmail;
        set => SetProperty(_entity.WorkEmail, value, _entity, (u, n) => { u.WorkEmail = n; });
        
    }

    public bool IsActive
    {
        get => _entity.IsActive;
        set => SetProperty(_entity.IsActive, value, _entity, (u, n) => { u.IsActive = n; });

    }

    public Guid? UserId { get => _entity.UserId; private set => SetProperty(_entity.UserId, value, _entity, (u, n) => { u.UserId = n; }); }

    /// <summary>
    /// Sets the navigation first and then UserId through its private setter, so both raise
    /// notifications; assigning null also clears UserId.
    /// </summary>
    public User? User { get => _entity.User; set { SetProperty(_entity.User, value, _entity, (u, n) => { u.User = n; }); UserId = value?.Id; } }
}
