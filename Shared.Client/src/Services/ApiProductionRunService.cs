/*
 * Reads and writes production runs through the hub, returning each answer unchanged. Unlike the
 * other writing services beside it, its saves and deletes raise no entity events. Listeners on the
 * event store therefore hear nothing of changes made through this class.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductionRunService : IProductionRunService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductionRunService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<ProductionRun> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.ProductionRun_FindByIdAsync(id, includes);
        }
        /// <summary>
        /// Finds the unfinished run for one egg grader id. It calls the hub method
        /// ProductionRun_FindUnfinishedAsync, whose name differs from this one.
        /// </summary>
        public async Task<ProductionRun> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[] includes = null)
        {
            return await _apiClient.Hub.ProductionRun_FindUnfinishedAsync(eggGraderId, includes);
        }

        public async Task<List<ProductionRun>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductionRun_GetAllAsync(includes, includeDeleted);
        }

        public async Task<List<ProductionRun>> GetUnfinishedAsync(string[] includes = null)
        {
            return await _apiClient.Hub.ProductionRun_GetUnfinishedAsync(includes);
        }

         public async Task<ProductionRun> SaveAsync(ProductionRun productionRun)
        {
            return await _apiClient.Hub.ProductionRun_SaveAsync(productionRun);
        }

        public async Task<bool> DeleteAsync(ProductionRun productionRun)
        {
            return await _apiClient.Hub.ProductionRun_DeleteAsync(productionRun);
        }

        /// <summary>
        /// Sends eggGraderId and gtin to the hub and returns the run the hub sends back. No
        /// counting happens on the client.
        /// </summary>
        public async Task<ProductionRun> IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin)
        {
            return await _apiClient.Hub.ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(eggGraderId, gtin);
        }


    }
}
