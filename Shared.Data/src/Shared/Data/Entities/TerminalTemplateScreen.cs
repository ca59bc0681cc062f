/*
 * Links a terminal template id to one terminal screen, keeping a reference only to the screen.
 */
namespace Shared.Data.Entities;

public class TerminalTemplateScreen : BaseDBEntity
{
    public Guid? TerminalTemplateId { get; set; }
    public Guid? TerminalScreenId { get; set; }
    public TerminalScreen? TerminalScreen { get; set; }
}
