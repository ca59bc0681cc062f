/*
 * Exposes a Terminal entity to data-bound views: each property reads straight from the wrapped
 * entity and writes through SetProperty, which compares old and new values, assigns through the
 * callback and raises PropertyChanged only on a real change. Setting a related object also sets
 * its matching Id through a private setter, so the navigation property and its foreign key stay in
 * step. Setting TerminalType additionally notifies the capability flags derived from its code.
 * IsConnected is the one value kept on the model rather than on the entity.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public partial class TerminalModel : ObservableValidator
{
    /// <summary>
    /// The wrapped entity; every property except IsConnected reads and writes it directly, so
    /// changes land on this instance rather than on a copy.
    /// </summary>
    private Terminal _terminal { get; set; }
    /// <summary>
    /// Returns the same entity the model edits, so the caller sees every change made through the
    /// setters.
    /// </summary>
    public Terminal GetTerminal()
    {
        return _terminal;
    }

    /// <summary>
    /// Starts from a new empty Terminal; the other constructor instead wraps an existing entity
    /// without copying it.
    /// </summary>
    public TerminalModel()
    {
        _terminal = new();
    }

    public TerminalModel(Terminal terminal)
    {
        _terminal = terminal;
    }

    /// <summary>
    /// Read-only: the Id comes from the entity and is never set through the model.
    /// </summary>
    public Guid? Id
    {
        get { return _terminal.Id; }
    }

    public string Name
    {
        get { return _terminal.Name; }
        set { SetProperty(_terminal.Name, value, _terminal, (t, n) => t.Name = n); }
    }

    public string Code {
        get { return _terminal.Code; }
        set { SetProperty(_terminal.Code, value, _terminal, (t, n) => t.Code = n); }
    }

    public string DocumentPrinter
    {
        get { return _terminal.DocumentPrinter; }
        set { SetProperty(_terminal.DocumentPrinter, value, _terminal, (t, n) => t.DocumentPrinter = n); }
    }

    /// <summary>
    /// The private setter is called only by DocumentPrinterTerminal, which keeps this Id matched to
    /// the chosen terminal.
    /// </summary>
    public Guid? DocumentPrinterTerminalId
    {
        get { return _terminal.DocumentPrinterTerminalId; }
        private set { SetProperty(_terminal.DocumentPrinterTerminalId, value, _terminal, (t, n) => t.DocumentPrinterTerminalId = n); }
    }

    public string DocumentReport
    {
        get { return _terminal.DocumentReport; }
        set { SetProperty(_terminal.DocumentReport, value, _terminal, (t, n) => t.DocumentReport = n); }
    }

    /// <summary>
    /// The getter clamps to at least 1 while the setter stores the raw value, so a stored 0 or
    /// negative count reads as 1. SetProperty compares against the raw stored value, so setting 1
    /// over a stored 0 still writes 1 and raises the change.
    /// </summary>
    public int DocumentNumCopies
    {
        get { return Math.Max(1, _terminal.DocumentNumCopies); }
        set { SetProperty(_terminal.DocumentNumCopies, value, _terminal, (t, n) => t.DocumentNumCopies = n); }
    }

    public string PalletLabelPrinter
    {
        get { return _terminal.PalletLabelPrinter; }
        set { SetProperty(_terminal.PalletLabelPrinter, value, _terminal, (t, n) => t.PalletLabelPrinter = n); }
    }

    public Guid? PalletLabelPrinterTerminalId
    {
        get { return _terminal.PalletLabelPrinterTerminalId; }
        private set { SetProperty(_terminal.PalletLabelPrinterTerminalId, value, _terminal, (t, n) => t.PalletLabelPrinterTerminalId = n); }
    }

    public string PalletLabelReport
    {
        get { return _terminal.PalletLabelReport; }
        set { SetProperty(_terminal.PalletLabelReport, value, _terminal, (t, n) => t.PalletLabelReport = n); }
    }

    /// <summary>
    /// Same clamping as DocumentNumCopies, so a stored -2 reads as 1.
    /// </summary>
    public int PalletLabelNumCopies
    {
        get { return Math.Max(1, _terminal.PalletLabelNumCopies); }
        set { SetProperty(_terminal.PalletLabelNumCopies, value, _terminal, (t, n) => t.PalletLabelNumCopies = n); }
    }


    public string PackagingLabelPrinter
    {
        get { return _terminal.PackagingLabelPrinter; }
        set { SetProperty(_terminal.PackagingLabelPrinter, value, _terminal, (t, n) => t.PackagingLabelPrinter = n); }
    }

    public Guid? PackagingLabelPrinterTerminalId
    {
        get { return _terminal.PackagingLabelPrinterTerminalId; }
        private set { SetProperty(_terminal.PackagingLabelPrinterTerminalId, value, _terminal, (t, n) => t.PackagingLabelPrinterTerminalId = n); }
    }

    public string PackagingLabelReport
    {
        get { return _terminal.PackagingLabelReport; }
        set { SetProperty(_terminal.PackagingLabelReport, value, _terminal, (t, n) => t.PackagingLabelReport = n); }
    }

    public int PackagingLabelNumCopies
    {
        get { return Math.Max(1, _terminal.PackagingLabelNumCopies); }
        set { SetProperty(_terminal.PackagingLabelNumCopies, value, _terminal, (t, n) => t.PackagingLabelNumCopies = n); }
    }

    /// <summary>
    /// Ids with private setters are written only by their navigation-property setters below and
    /// cannot be set on their own by callers.
    /// </summary>
    public Guid? LocationId
    {
        get { return _terminal.LocationId; }
        private set { SetProperty(_terminal.LocationId, value, _terminal, (t, n) => t.LocationId = n); }
    }

    public Guid? SeriesId
    {
        get { return _terminal.SeriesId; }
        private set { SetProperty(_terminal.SeriesId, value, _terminal, (t, n) => t.SeriesId = n); }
    }

    public Guid? EggGraderId
    {
        get { return _terminal.EggGraderId; }
        private set { SetProperty(_terminal.EggGraderId, value, _terminal, (t, n) => t.EggGraderId = n); }
    }

    public Guid? ComponentLocationId
    {
        get { return _terminal.ComponentLocationId; }
        private set { SetProperty(_terminal.ComponentLocationId, value, _terminal, (t, n) => t.ComponentLocationId = n); }
    }

    public Guid? FinishedProductLocationId
    {
        get { return _terminal.FinishedProductLocationId; }
        private set { SetProperty(_terminal.FinishedProductLocationId, value, _terminal, (t, n) => t.FinishedProductLocationId = n); }
    }

    public Guid? TerminalTemplateId
    {
        get { return _terminal.TerminalTemplateId; }
        private set { SetProperty(_terminal.TerminalTemplateId, value, _terminal, (t, n) => t.TerminalTemplateId = n); }
    }

    public Guid? TerminalTypeId
    {
        get { return _terminal.TerminalTypeId; }
        private set { SetProperty(_terminal.TerminalTypeId, value, _terminal, (t, n) => t.TerminalTypeId = n); }
    }

    public bool Active
    {
        get { return _terminal.Active; }
        set { SetProperty(_terminal.Active, value, _terminal, (t, n) => t.Active = n); }
    }

    /// <summary>
    /// Assigns the navigation object first, then copies its Id; assigning null clears LocationId as
    /// well, since value?.Id is null.
    /// </summary>
    public Location Location
    {
        get { return _terminal.Location; }
        set { SetProperty(_terminal.Location, value, _terminal, (u, n) => u.Location = n); LocationId = value?.Id; }
    }

    public Series Series
    {
        get { return _terminal.Series; }
        set { SetProperty(_terminal.Series, value, _terminal, (u, n) => u.Series = n); SeriesId = value?.Id; }
    }

    public EggGrader EggGrader
    {
        get { return _terminal.EggGrader; }
        set { SetProperty(_terminal.EggGrader, value, _terminal, (u, n) => u.EggGrader = n); EggGraderId = value?.Id; }
    }

    public Location ComponentLocation
    {
        get { return _terminal.ComponentLocation; }
        set { SetProperty(_terminal.ComponentLocation, value, _terminal, (u, n) => u.ComponentLocation = n); ComponentLocationId = value?.Id; }
    }

    public Location FinishedProductLocation
    {
        get { return _terminal.FinishedProductLocation; }
        set { SetProperty(_terminal.FinishedProductLocation, value, _terminal, (u, n) => u.FinishedProductLocation = n); FinishedProductLocationId = value?.Id; }
    }

    public Terminal DocumentPrinterTerminal
    {
        get { return _terminal.DocumentPrinterTerminal; }
        set { SetProperty(_terminal.DocumentPrinterTerminal, value, _terminal, (u, n) => u.DocumentPrinterTerminal = n); DocumentPrinterTerminalId = value?.Id; }
    }

    public Terminal PalletLabelPrinterTerminal
    {
        get { return _terminal.PalletLabelPrinterTerminal; }
        set { SetProperty(_terminal.PalletLabelPrinterTerminal, value, _terminal, (u, n) => u.PalletLabelPrinterTerminal = n); PalletLabelPrinterTerminalId = value?.Id; }
    }

    public Terminal PackagingLabelPrinterTerminal
    {
        get { return _terminal.PackagingLabelPrinterTerminal; }
        set { SetProperty(_terminal.PackagingLabelPrinterTerminal, value, _terminal, (u, n) => u.PackagingLabelPrinterTerminal = n); PackagingLabelPrinterTerminalId = value?.Id; }
    }

    public TerminalTemplate TerminalTemplate
    {
        get { return _terminal.TerminalTemplate; }
        set { SetProperty(_terminal.TerminalTemplate, value, _terminal, (u, n) => u.TerminalTemplate = n); TerminalTemplateId = value?.Id; }
    }

    public TerminalType TerminalType
    {
        get { return _terminal.TerminalType; }
        // RequiresLocation and the other flags are computed from TerminalType.Code and have no
        // setters, so their change notifications are raised by hand here. A new flag derived from
        // the type must be added to this list, or bound views will not refresh.
        set { SetProperty(_terminal.TerminalType, value, _terminal, (u, n) => u.TerminalType = n); TerminalTypeId = value?.Id; OnPropertyChanged(nameof(RequiresLocation)); OnPropertyChanged(nameof(SupportsTerminalTemplates)); OnPropertyChanged(nameof(RequiresSeries)); OnPropertyChanged(nameof(SupportsTouchInterface)); OnPropertyChanged(nameof(IsHandheld)); }
    }

    /// <summary>
    /// With no TerminalType set, the null-conditional yields null and the flag is false; only the
    /// codes fixed and eggHouse make it true.
    /// </summary>
    public bool RequiresLocation
    {
        get { return TerminalType?.Code == "fixed" || TerminalType?.Code == "eggHouse"; }
    }

    public bool SupportsTerminalTemplates
    {
        get { return TerminalType?.Code == "fixed" || TerminalType?.Code == "eggHouse"; }
    }

    /// <summary>
    /// Unlike the other flags, this one is true when TerminalType is null, because null !=
    /// "printServer"; only a printServer type turns it off.
    /// </summary>
    public bool RequiresSeries
    {
        get { return TerminalType?.Code != "printServer"; }
    }

    public bool SupportsTouchInterface
    {
        get { return TerminalType?.Code == "fixed" || TerminalType?.Code == "eggHouse"; }
    }

    public bool IsHandheld
    {
        get { return TerminalType?.Code == "handheld"; }
    }

    /// <summary>
    /// The toolkit generates an IsConnected property from this field; the value lives only on the
    /// model and is not written to the Terminal entity.
    /// </summary>
    [ObservableProperty]
    public bool isConnected;
}
