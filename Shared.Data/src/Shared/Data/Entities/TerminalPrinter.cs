/*
 * Names a printer belonging to a terminal id.
 */
namespace Shared.Data.Entities;

public class TerminalPrinter : BaseDBEntity
{
    public Guid? TerminalId { get; set; }
    public string Name { get; set; } = string.Empty;
}
