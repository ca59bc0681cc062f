/*
 * Fetches pack specification materials for client code by passing the includes and includeDeleted
 * arguments straight to the hub; nothing is cached and no events are raised.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiPackSpecMaterialService : IPackSpecMaterialService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        public ApiPackSpecMaterialService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        /// <summary>
        /// The hub's list is returned as is.
        /// </summary>
        public async Task<List<PackSpecMaterial>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.PackSpecMaterial_GetAllAsync(includes, includeDeleted);
        }
    }
}
