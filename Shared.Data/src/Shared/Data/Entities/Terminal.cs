/*
 * Configures a terminal: name and code, its location, series, egg grader, component and finished
 * product locations, template, type and active flag. Three printer groups, document, pallet label
 * and packaging label, each hold a printer name, a report, a copy count and an optional reference
 * to another terminal.
 */
namespace Shared.Data.Entities;

public class Terminal : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string DocumentPrinter { get; set; } = string.Empty;
    /// <summary>
    /// Points to another Terminal row, so terminals can reference each other; the pallet label and
    /// packaging label groups repeat this pattern, and each reference may be left null.
    /// </summary>
    public Guid? DocumentPrinterTerminalId { get; set; }
    public Terminal? DocumentPrinterTerminal { get; set; }
    public string DocumentReport { get; set; } = string.Empty;
    public int DocumentNumCopies { get; set; }
    public string PalletLabelPrinter { get; set; } = string.Empty;
    public Guid? PalletLabelPrinterTerminalId { get; set; }
    public Terminal? PalletLabelPrinterTerminal { get; set; }
    public string PalletLabelReport { get; set; } = string.Empty;
    public int PalletLabelNumCopies { get; set; }
    public string PackagingLabelPrinter { get; set; } = string.Empty;
    public Guid? PackagingLabelPrinterTerminalId { get; set; }
    public Terminal? PackagingLabelPrinterTerminal { get; set; }
    public string PackagingLabelReport { get; set; } = string.Empty;
    public int PackagingLabelNumCopies { get; set; }
    public Guid? LocationId { get; set; }
    public Location? Location { get; set; }
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Guid? ComponentLocationId { get; set; }
    public Location? ComponentLocation { get; set; }
    public Guid? FinishedProductLocationId { get; set; }
    public Location? FinishedProductLocation { get; set; }
    public Guid? TerminalTemplateId { get; set; }
    public TerminalTemplate? TerminalTemplate { get; set; }
    public Guid? TerminalTypeId { get; set; }
    public TerminalType? TerminalType { get; set; }
    public bool Active { get; set; }
}
