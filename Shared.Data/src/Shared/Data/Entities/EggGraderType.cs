/*
 * Declares an egg grader type entity with no fields beyond those of BaseDBEntity.
 */
namespace Shared.Data.Entities;

public class EggGraderType : BaseDBEntity
{
}
