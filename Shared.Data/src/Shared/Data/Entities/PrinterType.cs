/*
 * Lists the three printer roles, matching the document, pallet label and packaging label printer
 * groups on Terminal.
 */
namespace Shared.Data.Entities;

public enum PrinterType
{
    Document,
    PalletLabel,
    PackagingLabel,
}
