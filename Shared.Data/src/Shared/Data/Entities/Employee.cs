/*
 * Describes an employee, whose code and work email may be null, and optionally links them to a
 * user account.
 */
namespace Shared.Data.Entities;

public class Employee : BaseDBEntity
{
    public string? Code { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? WorkEmail { get; set; }
    public bool IsActive { get; set; }
    public Guid? UserId { get; set; }
    public User? User { get; set; }
}
