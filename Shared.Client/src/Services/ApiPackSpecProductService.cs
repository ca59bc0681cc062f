/*
 * Reads pack-spec-to-product links through the client's hub by passing each argument to the
 * matching remote call and returning its list unchanged. Nothing here writes, so no entity event
 * is raised, although an event store is handed in.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Events.Interfaces;

namespace Shared.Client.Services
{
    public class ApiPackSpecProductService : IPackSpecProductService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiPackSpecProductService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;

        }

        /************************************************************************/
        public async Task<List<PackSpecProduct>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.PackSpecProduct_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Returns the links for one product id. The includes value names related data for the hub
        /// to load with each entry, and null is forwarded as null.
        /// </summary>
        public async Task<List<PackSpecProduct>> GetByProductIdAsync(Guid productId, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpecProduct_GetByProductIdAsync(productId, includes);
        }
    }
}
