/*
 * Lists document line kinds by position from Detail at 0, so inserting a member shifts the values
 * after it.
 */
namespace Shared.Data.Enums;

public enum DocumentLineType
{
    Detail,
    Component,
    EggInputComponent,
    FinishedProduct,
    ProductAndPackaging,
    BorderLine,
    Summary,
    Info,
    Text,
    InitialCarrier,
    FinalCarrier,
}
