/*
 * Holds the settings of one grading machine: its number, import and export paths, track and lane
 * counts with their grouping text, accumulator flag, grader type and packing centre location. It
 * also owns lists of its laying houses, grader products and product mappings, any of which may be
 * null.
 */
namespace Shared.Data.Entities;

/// <summary>
/// Egg grading machine.
/// </summary>
public class EggGrader : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Unsigned 64-bit, so a machine number can never be negative.
    /// </summary>
    public ulong MachineNumber { get; set; }
    public string ImportPath { get; set; } = string.Empty;
    public string ExportPath { get; set; } = string.Empty;
    public bool HasAccumulator { get; set; }
    public int NumTracks { get; set; }
    public int NumLanes { get; set; }
    /// <summary>
    /// "trackGroup:lanes;..." as parsed by EggGraderModel.
    /// </summary>
    public string TrackGroupLaneMappingStr { get; set; } = string.Empty;
    public Guid? EggGraderTypeId { get; set; }
    public EggGraderType? EggGraderType { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public Location? PackingCenterLocation { get; set; }
    public List<EggGraderLayingHouse>? LayingHouses { get; set; }
    public List<EggGraderProduct>? EggGraderProducts { get; set; }
    public List<EggGraderProductMapping>? EggGraderProductMappings { get; set; }
}
