/*
 * Checks a report file name: it must be non-blank, start with a letter or digit, and contain only
 * letters, digits, hyphens and underscores.
 */
namespace Shared.Common.Validators;

public class ReportFileValidator
{
    public ValidationResult Validate(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return ValidationResult.Fail("Nome inválido ou vazio");

        if (!char.IsLetterOrDigit(name[0]))
            return ValidationResult.Fail("Nome tem que começar com uma letra/numero");

        // não inclui "." para que não se consigam criar ficheiros ocultos do sistema
        foreach (char c in name)
        {
            // char.IsLetterOrDigit accepts any Unicode letter, so "relatório_1" passes while "a.b"
            // fails.
            if (!char.IsLetterOrDigit(c) && c != '-' && c != '_')
                return ValidationResult.Fail("Nome só pode conter letras, números, '-' e '_'");
        }

        return ValidationResult.Success();
    }
}
