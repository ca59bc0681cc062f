/*
 * Links one egg grader to one egg production system through optional ids and their references.
 */
namespace Shared.Data.Entities;

public class EggGraderProductionSystemMapping : BaseDBEntity
{
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
}
