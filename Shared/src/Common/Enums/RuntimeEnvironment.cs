namespace Shared.Common.Enums;
/// <summary>
/// Represents the current operating environment of the application
/// </summary>
public enum RuntimeEnvironment {
    /// <summary>
    /// Development is zero, so an unset RuntimeEnvironment field defaults to Development.
    /// </summary>
    Development,
    /// <summary>
    /// Represents the application's Production environment.
    /// </summary>
    Production
}
