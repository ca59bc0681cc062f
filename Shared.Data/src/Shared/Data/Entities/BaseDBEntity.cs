/*
 * Shared columns. AppDbContext keys on Id, hides IsDeleted rows and sets both timestamps on save,
 * but leaves the user ids alone.
 */
namespace Shared.Data.Entities;

public abstract class BaseDBEntity : BaseEntity
{
    public Guid? Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public DateTime UpdatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public bool IsDeleted { get; set; }
}
