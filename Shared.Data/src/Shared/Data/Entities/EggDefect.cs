/*
 * Declares an egg defect entity that adds no fields beyond those of BaseDBEntity.
 */
namespace Shared.Data.Entities;

public class EggDefect : BaseDBEntity
{
}
