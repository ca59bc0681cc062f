/*
 * Describes a terminal screen by code and name, with an active flag.
 */
namespace Shared.Data.Entities;

public class TerminalScreen : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsActive { get; set; }
}
