/*
 * Maps a grader product to a product for one egg grader, so the same grader product can point to
 * different products on different graders.
 */
namespace Shared.Data.Entities;

public class EggGraderProductMapping : BaseDBEntity
{
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Guid? EggGraderProductId { get; set; }
    public EggGraderProduct? EggGraderProduct { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
}
