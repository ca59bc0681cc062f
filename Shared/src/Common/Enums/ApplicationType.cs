namespace Shared.Common.Enums;
/// <summary>
/// Client application type.
/// </summary>
public enum ApplicationType {
    /// <summary>
    /// Members carry implicit values from zero, so inserting or reordering changes stored numeric
    /// values.
    /// </summary>
    Backoffice,
    BarnEntry,
    PrintServer,
    Server,
    ClientEggHouse,
    ClientFixed
}
