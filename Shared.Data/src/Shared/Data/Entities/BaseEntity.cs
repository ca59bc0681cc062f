/*
 * Empty root type that BaseDBEntity extends.
 */
namespace Shared.Data.Entities;

public abstract class BaseEntity
{
}
