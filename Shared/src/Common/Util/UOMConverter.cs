/*
 * Converts a quantity from one unit to another using each unit's factor, with an optional overload
 * that rounds the result.
 */
namespace Shared.Common.Util;

public static class UOMConverter
{
    public static decimal Convert(decimal quantity, decimal sourceFactor, decimal targetFactor, int decimals = 2)
    {
        // With three arguments this call picks the unrounded overload, because C# prefers the
        // candidate that needs no default parameter, so it does not recurse. decimal.Round rounds
        // half to even, so 2.345 rounded to 2 decimals gives 2.34.
        return decimal.Round(Convert(quantity, sourceFactor, targetFactor), decimals);
    }

    public static decimal Convert(decimal quantity, decimal sourceFactor, decimal targetFactor)
    {
        // Example: 10 / 2 * 5 = 25. A zero sourceFactor throws DivideByZeroException.
        return quantity / sourceFactor * targetFactor;
    }
}
