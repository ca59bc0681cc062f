/*
 * Gives client code the employee operations of IEmployeeService by forwarding each call to the
 * matching Employee_ method on the API client's hub. Reads return whatever the hub returns. Add,
 * update, delete and bulk save also raise an entity event on the shared event store after the hub
 * call has returned, so if the hub call throws, no event is raised. SaveAsync chooses between the
 * add and update paths.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Common;

namespace Shared.Client.Services
{
    public class ApiEmployeeService : IEmployeeService
    {
        /// <summary>
        /// Source of the hub proxy; each method reads _apiClient.Hub at call time rather than
        /// keeping its own reference.
        /// </summary>
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Receives change notifications after writes; the read methods never touch it.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;

        public ApiEmployeeService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<Employee> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_FindByIdAsync(id, includes);
        }

        public async Task<Employee> FindByCodeAsync(string code, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_FindByCodeAsync(code, includes);
        }

        public async Task<List<Employee>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Employee_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<List<Employee>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Employee_GetAllAsync(includes, includeDeleted);
        }

        public async Task<PaginatedResult<Employee>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        public async Task<Employee> GetFirstAsync(List<OrderCriterion<Employee>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<Employee> GetLastAsync(List<OrderCriterion<Employee>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_GetLastAsync(orderCriteria, includes);
        }

        public async Task<Employee> GetNextAsync(Guid currentId, List<OrderCriterion<Employee>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<Employee> GetPreviousAsync(Guid currentId, List<OrderCriterion<Employee>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Employee_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<Employee> AddAsync(Employee employee)
        {
            var result = await _apiClient.Hub.Employee_AddAsync(employee);
            // The event wraps the employee that was passed in, not the result returned by the hub.
            _entityEventStore.Raise(new EntityCreatedEvent<Employee>(employee));
            return result;
        }

        public async Task<Employee> UpdateAsync(Employee employee)
        {
            var result = await _apiClient.Hub.Employee_UpdateAsync(employee);
            _entityEventStore.Raise(new EntityUpdatedEvent<Employee>(employee));
            return result;
        }

        public async Task<Employee> SaveAsync(Employee employee)
        {
            // A null Id sends the employee through AddAsync and so raises a created event; any Id,
            // even one the hub does not know, goes through UpdateAsync and raises an updated
            // event.
            if (employee.Id == null)
            {
                return await AddAsync(employee);
            }

            return await UpdateAsync(employee);
        }

        public async Task<bool> DeleteAsync(Employee employee)
        {
            var result = await _apiClient.Hub.Employee_DeleteAsync(employee);
            // Raised whatever bool the hub returns, so a false result still produces a deleted
            // event.
            _entityEventStore.Raise(new EntityDeletedEvent<Employee>(employee));
            return result;
        }

        public async Task<(int, int)> SaveManyAsync(List<Employee> employees)
        {
            var result = await _apiClient.Hub.Employee_SaveManyAsync(employees);
            // One aggregate event stands in for per-entity events; it carries the two values of
            // the tuple the hub returned plus a zero third argument, and that tuple is returned
            // unchanged.
            _entityEventStore.Raise(new EntitiesChangedEvent<Employee>(result.Item1, result.Item2, 0));
            return result;
        }
    }
}
