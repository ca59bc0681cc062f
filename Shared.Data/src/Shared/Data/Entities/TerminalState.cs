/*
 * Declares a terminal state entity with no fields beyond those of BaseDBEntity.
 */
namespace Shared.Data.Entities;

public class TerminalState : BaseDBEntity
{
}
