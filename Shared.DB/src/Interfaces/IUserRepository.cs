/*
 * Extends the base repository for User with nullable lookups by username and by PIN code, plus a
 * true-or-false check on a PIN code that takes an optional user id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IUserRepository : IBaseEntityRepository<User>
{
  Task<User?> FindByUsernameAsync(string username, string[]? includes = null);
  Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null);
  Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId);
}
