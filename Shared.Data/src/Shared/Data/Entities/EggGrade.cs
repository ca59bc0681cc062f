/*
 * Describes an egg grade by code and name; AId is a fixed id naming one particular grade row.
 */
namespace Shared.Data.Entities;

public class EggGrade : BaseDBEntity
{
    public static readonly Guid AId = new("00810bea-164e-4f81-ab39-ace600a7876a");
    public string Code { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;
}
