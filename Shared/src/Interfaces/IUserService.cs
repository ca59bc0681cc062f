/*
 * Declares the async contract for User records, grouped into key lookups, general queries, ordered
 * navigation and CRUD. Besides lookup by Guid, it finds users by username or PIN code and can test
 * whether a PIN is already present.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IUserService
{

    #region Key index (Id | External key | Alt Key)

    Task<User> FindByIdAsync(System.Guid userId, string[] includes = null);


    Task<User> FindByUsernameAsync(string username, string[] includes = null);

    Task<User> FindByPinCodeAsync(string pinCode, string[] includes = null);

    /// <summary>
    /// userId is nullable, so the check can be made with no user at hand by passing null.
    /// </summary>
    Task<bool> PinCodeExistsAsync(string pinCode, System.Guid? userId);

    #endregion

    #region General purpose queries

    Task<List<User>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<List<User>> GetAllAsync(
        string[] includes = null,
        bool includeDeleted = false);

    /// <summary>
    /// Include names go in includeProperties here, not includes, which matters when the argument is
    /// passed by name.
    /// </summary>
    Task<PaginatedResult<User>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string search = null,
        string[] includeProperties = null);

    #endregion


    #region UI navigation

    Task<User> GetFirstAsync(
        List<OrderCriterion<User>>? orderCriteria = null,
        string[] includes = null);

    Task<User> GetLastAsync(
        List<OrderCriterion<User>>? orderCriteria = null,
        string[] includes = null);

    /// <summary>
    /// Next and previous step from currentId in the order set by orderCriteria, so the same
    /// criteria should be reused across the navigation calls.
    /// </summary>
    Task<User> GetNextAsync(
        System.Guid currentId,
        List<OrderCriterion<User>>? orderCriteria = null,
        string[] includes = null);

    Task<User> GetPreviousAsync(
        System.Guid currentId,
        List<OrderCriterion<User>>? orderCriteria = null,
        string[] includes = null);

    #endregion


    #region CRUD

    Task<User> AddAsync(User user);

    Task<User> UpdateAsync(User user);

    Task<User> SaveAsync(User user);

    Task<bool> DeleteAsync(User user);

    #endregion
}
