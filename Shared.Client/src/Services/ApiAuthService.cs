/*
 * Handles client login by forwarding either a username and password or a PIN code to the API
 * client's hub; each call returns the hub's nullable user-and-string pair as it is.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiAuthService : IAuthService
    {
        private readonly IApiClient _apiClient;

        public ApiAuthService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<(User, string)?> Login(string username, string password)
        {
            return await _apiClient.Hub.Auth_Login(username, password);
        }

        public async Task<(User, string)?> LoginWithPinCode(string pinCode)
        {
            return await _apiClient.Hub.Auth_LoginWithPinCode(pinCode);
        }
    }
}
