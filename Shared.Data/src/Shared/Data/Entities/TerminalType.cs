/*
 * Describes a terminal type by code and name.
 */
namespace Shared.Data.Entities;

public class TerminalType : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
