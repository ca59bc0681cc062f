using Shared.DB.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.DB.Services;

/// <summary>
/// Logs users in by username/password or by PIN code; null when nothing matches.
/// </summary>
public class DBAuthService(IUserRepository userRepository) : IAuthService
{
  public async Task<(User user, string documentSerieCode)?> Login(string username, string password)
  {
    var user = await userRepository.FindByUsernameAsync(username);
    return user == null || user.Password != password ? null : (user, string.Empty);
  }

  public async Task<(User user, string documentSerieCode)?> LoginWithPinCode(string pinCode)
  {
    if (string.IsNullOrEmpty(pinCode)) return null;
    var user = await userRepository.FindByPinCodeAsync(pinCode);
    // User has no document series yet, so the code is empty.
    return user == null ? null : (user, string.Empty);
  }
}
