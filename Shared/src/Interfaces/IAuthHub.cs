/*
 * Hub contract for logging in with a username and password and for listing terminals.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IAuthHub
    {
        public Task<string> Login(string username, string password);

        public Task<List<Terminal>> Terminal_GetAllAsync(string[] includes = null);
    }
}
