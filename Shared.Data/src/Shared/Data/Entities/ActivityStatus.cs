/*
 * Activity status lookup row; ActiveId is the fixed Id of the active status row.
 */
namespace Shared.Data.Entities;

public class ActivityStatus : BaseDBEntity
{
    public static readonly Guid ActiveId = new("ab31717b-7a1f-4832-b558-50a1ac72f95b");

    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}
