namespace Shared.Auth;
/// <summary>
/// Represents the login request model.
/// </summary>
public class LoginModel {
    public required string Username { get; set; }

    /// <summary>
    /// Required only at construction; the type does not check for empty or blank values.
    /// </summary>
    public required string Password { get; set; }
}
