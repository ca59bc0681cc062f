/*
 * Logs users in by username and password or by PIN code; both calls yield a nullable pair of a
 * user and a document series code.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IAuthService
    {
        public Task<(User user, string documentSerieCode)?> Login(string username, string password);
        public Task<(User user, string documentSerieCode)?> LoginWithPinCode(string pinCode);
    }
}
