/*
 * Declares a product belonging to an egg grader; it holds only the grader link.
 */
namespace Shared.Data.Entities;

public class EggGraderProduct : BaseDBEntity
{
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
}
