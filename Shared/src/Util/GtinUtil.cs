namespace Shared.Util;

/// <summary>
/// GS1 GTIN checks: 8, 12, 13 or 14 digits whose last digit is the GS1 check digit.
/// </summary>
public static class GtinUtil
{
    public static bool Validate(string? gtin)
    {
        if (string.IsNullOrEmpty(gtin) || gtin.Length is not (8 or 12 or 13 or 14) || !gtin.All(char.IsAsciiDigit))
            return false;

        // Weights 3 and 1 alternate from the digit next to the check digit, right to left.
        int sum = 0;
        for (int i = gtin.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
            sum += (gtin[i] - '0') * weight;

        return (10 - sum % 10) % 10 == gtin[^1] - '0';
    }
}
