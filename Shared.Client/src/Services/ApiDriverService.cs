/*
 * Client for drivers that passes reads, paging and ordered navigation to the Hub, and pairs each
 * single-entity write with an entity event in the shared event store. Add, update and delete call
 * the Hub first and raise their created, updated or deleted event only after that call returns, so
 * a call that throws raises nothing. SaveAsync picks add or update from whether the driver has an
 * Id. SaveManyAsync sends the whole list in one Hub call.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiDriverService : IDriverService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;
        public ApiDriverService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<Driver?> FindByIdAsync(Guid seriesId, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_FindByIdAsync(seriesId, includes);
        }
        public async Task<List<Driver>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Driver_GetAllAsync(includes, includeDeleted);
        }
        /// <summary>
        /// Page number, page size and the optional search text are forwarded unchanged, and the
        /// paging is applied by the Hub.
        /// </summary>
        public async Task<PaginatedResult<Driver>> GetPaginatedAsync(int pageNumber, int pageSize,
            string? search = null, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }
        public async Task<List<Driver>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Driver_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
        public async Task<Driver?> GetFirstAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<Driver?> GetLastAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_GetLastAsync(orderCriteria, includes);
        }

        public async Task<Driver?> GetNextAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<Driver?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.Driver_GetPreviousAsync(currentId, orderCriteria, includes);
        }
        public async Task<Driver?> AddAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_AddAsync(driver);
            // The event carries the driver object that was passed in, not the result returned by
            // the Hub.
            _entityEventStore.Raise(new EntityCreatedEvent<Driver>(driver));
            return result;
        }

        public async Task<Driver?> UpdateAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_UpdateAsync(driver);
            _entityEventStore.Raise(new EntityUpdatedEvent<Driver>(driver));
            return result;
        }

        public async Task<Driver?> SaveAsync(Driver driver)
        {
            // A null Id routes to AddAsync and a created event, and any set Id routes to
            // UpdateAsync and an updated event.
            if (driver.Id == null)
            {
                return await AddAsync(driver);
            }
            else
            {
                return await UpdateAsync(driver);
            }
        }

        public async Task<bool> DeleteAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_DeleteAsync(driver);
            // Raised whatever bool the Hub returns, so a false result still produces a deleted
            // event.
            _entityEventStore.Raise(new EntityDeletedEvent<Driver>(driver));
            return result;
        }

        /// <summary>
        /// The two counts come straight from the Hub, and no created, updated or changed event is
        /// raised for the batch.
        /// </summary>
        public async Task<(int, int)> SaveManyAsync(List<Driver> drivers)
        {
            return await _apiClient.Hub.Driver_SaveManyAsync(drivers);
        }
    }

}
