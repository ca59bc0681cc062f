/*
 * Forwards user reads and writes to the API client's hub, including lookups by username and PIN
 * code and a PIN-existence check, and raises entity events after writes. The created, updated and
 * deleted events carry the caller's user object rather than the instance the hub returns.
 * SaveAsync chooses add or update from whether the Id is null, and each event follows a hub call
 * that completed without throwing.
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

public class ApiUserService : IUserService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiUserService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<User>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.User_GetAllAsync(includes, includeDeleted);
    }

    public async Task<List<User>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.User_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    public async Task<User> FindByIdAsync(Guid id, string[] includes = null)
    {
        return await _apiClient.Hub.User_FindByIdAsync(id, includes);
    }

    /// <summary>
    /// The username and PIN code lookups forward the string as given, with no trimming or null
    /// check on this side.
    /// </summary>
    public async Task<User> FindByUsernameAsync(string username, string[] includes = null)
    {
        return await _apiClient.Hub.User_FindByUsernameAsync(username, includes);
    }

    public async Task<User> FindByPinCodeAsync(string pinCode, string[] includes = null)
    {
        return await _apiClient.Hub.User_FindByPinCodeAsync(pinCode, includes);
    }

    /// <summary>
    /// userId defaults to null and is forwarded as is, so the hub receives null when the caller
    /// names no user.
    /// </summary>
    public async Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId = null)
    {
        return await _apiClient.Hub.User_PinCodeExistsAsync(pinCode, userId);
    }

    /// <summary>
    /// Page number, page size and search text reach the hub unchecked.
    /// </summary>
    public async Task<PaginatedResult<User>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
    {
        return await _apiClient.Hub.User_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<User> GetFirstAsync(List<OrderCriterion<User>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.User_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<User> GetLastAsync(List<OrderCriterion<User>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.User_GetLastAsync(orderCriteria, includes);
    }

    public async Task<User> GetNextAsync(Guid currentId, List<OrderCriterion<User>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.User_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<User> GetPreviousAsync(Guid currentId, List<OrderCriterion<User>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.User_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<User> AddAsync(User user)
    {
        var result = await _apiClient.Hub.User_AddAsync(user);

        // The event is built from the argument user, while result is what the method returns to
        // the caller.
        _entityEventStore.Raise(new EntityCreatedEvent<User>(user));

        return result;
    }

    public async Task<User> UpdateAsync(User user)
    {
        var result = await _apiClient.Hub.User_UpdateAsync(user);
    
        _entityEventStore.Raise(new EntityUpdatedEvent<User>(user));

        return result;
    }

    public async Task<User> SaveAsync(User user)
    {
        // Example: a user built with no Id goes to AddAsync and raises a created event; a user
        // with an Id goes to UpdateAsync and raises an updated one.
        if (user.Id == null)
            return await AddAsync(user);
        else
            return await UpdateAsync(user);
    }

    public async Task<bool> DeleteAsync(User user)
    {
        var result = await _apiClient.Hub.User_DeleteAsync(user);

        // Raised after the hub call whether it returned true or false, using the caller's
        // instance.
        _entityEventStore.Raise(new EntityDeletedEvent<User>(user));

        return result;
    }
}
