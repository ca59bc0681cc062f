/*
 * Forwards vehicle reads and writes to the API client's hub and awaits the entity event store's
 * Raise after every write, so each write's task completes only after the task Raise returns has
 * completed. Created, updated and deleted events carry the caller's vehicle. SaveAsync routes by a
 * null Id, and SaveManyAsync reports a whole batch with a single event.
 */
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiVehicleService : IVehicleService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiVehicleService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<Vehicle>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Vehicle_GetAllAsync(includes, includeDeleted);
    }

    public async Task<List<Vehicle>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Vehicle_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    /// <summary>
    /// includeProperties fills the hub's includes position; only the parameter name differs from
    /// the other read methods.
    /// </summary>
    public async Task<PaginatedResult<Vehicle>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null)
    {
        return await _apiClient.Hub.Vehicle_GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
    }

    public async Task<Vehicle> FindByIdAsync(Guid id, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_FindByIdAsync(id, includes);
    }

    /// <summary>
    /// The license plate is forwarded unchanged, with no normalisation on this side.
    /// </summary>
    public async Task<Vehicle> FindByLicensePlateAsync(string licensePlate, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_FindByLicensePlateAsync(licensePlate, includes);
    }

    public async Task<Vehicle> GetFirstAsync(List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Vehicle> GetLastAsync(List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_GetLastAsync(orderCriteria, includes);
    }

    public async Task<Vehicle> GetNextAsync(Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<Vehicle> GetPreviousAsync(Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.Vehicle_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<Vehicle> AddAsync(Vehicle vehicle)
    {
        var result = await _apiClient.Hub.Vehicle_AddAsync(vehicle);

        // Awaited, so an exception from Raise reaches the caller even though the hub has already
        // completed the add; the same holds for update and delete.
        await _entityEventStore.Raise(new EntityCreatedEvent<Vehicle>(vehicle));

        return result;
    }

    public async Task<Vehicle> UpdateAsync(Vehicle vehicle)
    {
        var result = await _apiClient.Hub.Vehicle_UpdateAsync(vehicle);

        await _entityEventStore.Raise(new EntityUpdatedEvent<Vehicle>(vehicle));

        return result;
    }

    public async Task<Vehicle> SaveAsync(Vehicle vehicle)
    {
        if (vehicle.Id == null)
            return await AddAsync(vehicle);
        else
            return await UpdateAsync(vehicle);
    }

    public async Task<bool> DeleteAsync(Vehicle vehicle)
    {
        var result = await _apiClient.Hub.Vehicle_DeleteAsync(vehicle);

        // The deleted event carries the caller's vehicle and is raised for a false result as well
        // as a true one.
        await _entityEventStore.Raise(new EntityDeletedEvent<Vehicle>(vehicle));

        return result;
    }

    /// <summary>
    /// Returns the hub's unnamed pair of integers unchanged.
    /// </summary>
    public async Task<(int, int)> SaveManyAsync(List<Vehicle> vehicles)
    {
        var result = await _apiClient.Hub.Vehicle_SaveManyAsync(vehicles);

        // One event covers the whole batch: the hub's two integers become the event's first two
        // arguments and the third is the literal 0, and no per-vehicle created or updated events
        // are raised.
        await _entityEventStore.Raise(new EntitiesChangedEvent<Vehicle>(result.Item1, result.Item2, 0));

        return result;
    }
}
