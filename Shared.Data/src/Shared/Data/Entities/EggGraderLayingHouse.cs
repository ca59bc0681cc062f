/*
 * Links one egg grader to one location; both ids are nullable, so either side may be unset.
 */
namespace Shared.Data.Entities;

public class EggGraderLayingHouse : BaseDBEntity
{
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Guid? LocationId { get; set; }
    public Location? Location { get; set; }
}
