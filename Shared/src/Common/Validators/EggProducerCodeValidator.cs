/*
 * Checks the shape of an egg producer code and returns a bool instead of a ValidationResult.
 */
namespace Shared.Common.Validators;

public class EggProducerCodeValidator
{
    public bool Validate(string eggProducerCode)
    {
        if (string.IsNullOrWhiteSpace(eggProducerCode))
            return false;

        // The code must have at least six characters: a first digit from 0 to 4, then uppercase
        // second and third characters. Later characters are not checked, so "1AB234" passes and
        // "5AB234" fails.
        if (eggProducerCode.Length < 6)
            return false;

        if (!Char.IsDigit(eggProducerCode[0]))
            return false;

        if (!int.TryParse(eggProducerCode.AsSpan(0, 1), out var number))
            return false;

        if (number < 0 || number > 4)
            return false;

        if (!char.IsUpper(eggProducerCode[1]) || !char.IsUpper(eggProducerCode[2]))
            return false;

        return true;
    }
}
