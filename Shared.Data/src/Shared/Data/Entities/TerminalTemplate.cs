/*
 * Names a template and lists the screens it includes; the list may be null.
 */
namespace Shared.Data.Entities;

public class TerminalTemplate : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public List<TerminalTemplateScreen>? TerminalTemplateScreens { get; set; }
}
