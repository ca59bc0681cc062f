/*
 * Holds a user's username, name, email, a pin code string and an optional password string.
 */
namespace Shared.Data.Entities;

public class User : BaseDBEntity
{
    public string Username { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string PinCode { get; set; } = string.Empty;
    public string? Password { get; set; }
}
