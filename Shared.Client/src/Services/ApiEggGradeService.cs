/*
 * Read-only client that forwards GetAllAsync for egg grades to the Hub, with no caching and no
 * events.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggGradeService : IEggGradeService
    {
        private readonly IApiClient _apiClient;

        public ApiEggGradeService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        /// <summary>
        /// The Hub applies includes and includeDeleted, and the list is returned as received.
        /// </summary>
        public async Task<List<EggGrade>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGrade_GetAllAsync(includes, includeDeleted);
        }
    }

}
