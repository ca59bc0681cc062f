/*
 * Client for egg graders that forwards reads, paging and code lookup to the Hub, and raises an
 * entity event after each single-entity write. SaveAsync routes to AddAsync or UpdateAsync by
 * whether the grader has an Id. Those methods, like DeleteAsync, await the Hub call before
 * awaiting the created, updated or deleted event.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggGraderService : IEggGraderService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;
        public ApiEggGraderService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<List<EggGrader>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGrader_GetAllAsync(includes, includeDeleted);
        }
        /// <summary>
        /// Page number, page size and the optional search text are forwarded unchanged for the Hub
        /// to apply.
        /// </summary>
        public async Task<PaginatedResult<EggGrader>> GetPaginatedAsync(int pageNumber, int pageSize,
            string? search = null, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGrader_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }
        public async Task<List<EggGrader>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGrader_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
        public async Task<EggGrader?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGrader_FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Same shape as FindByIdAsync but keyed by code, and both may return null.
        /// </summary>
        public async Task<EggGrader?> FindByCodeAsync(string code, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGrader_FindByCodeAsync(code, includes);
        }

        public async Task<EggGrader?> AddAsync(EggGrader eggGrader)
        {
            var result = await _apiClient.Hub.EggGrader_AddAsync(eggGrader);
            await _entityEventStore.Raise(new EntityCreatedEvent<EggGrader>(eggGrader));
            return result;
        }

        public async Task<EggGrader?> UpdateAsync(EggGrader eggGrader)
        {
            var result = await _apiClient.Hub.EggGrader_UpdateAsync(eggGrader);
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggGrader>(eggGrader));
            return result;
        }

        public async Task<EggGrader?> SaveAsync(EggGrader eggGrader)
        {
            // Example: a grader with a null Id goes to AddAsync and yields a created event, while
            // one with any Id goes to UpdateAsync and yields an updated event.
            if (eggGrader.Id == null)
            {
                return await AddAsync(eggGrader);
            }
            else
            {
                return await UpdateAsync(eggGrader);
            }
        }

        public async Task<bool> DeleteAsync(EggGrader eggGrader)
        {
            var result = await _apiClient.Hub.EggGrader_DeleteAsync(eggGrader);
            // Raised after the Hub call regardless of its bool result, and with the grader passed
            // in rather than anything returned.
            await _entityEventStore.Raise(new EntityDeletedEvent<EggGrader>(eggGrader));
            return result;
        }
    }

}
