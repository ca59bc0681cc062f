namespace Shared.Common.Validators;

/// <summary>
/// Outcome of a validator: valid, or invalid with the reason shown to the user.
/// </summary>
public class ValidationResult
{
    public bool IsValid { get; init; }
    public string Reason { get; init; } = string.Empty;

    public static ValidationResult Success() => new() { IsValid = true };

    public static ValidationResult Fail(string reason) => new() { IsValid = false, Reason = reason };
}
