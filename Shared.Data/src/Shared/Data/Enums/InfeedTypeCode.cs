/*
 * Lists infeed kinds used by production run supplies, numbered by position from Accumulator at 0.
 */
namespace Shared.Data.Enums;

public enum InfeedTypeCode
{
    Accumulator,
    Loader,
    Packing,
}
