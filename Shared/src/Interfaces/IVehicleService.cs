/*
 * Declares the async contract for Vehicle records: lookup by Guid or license plate, full, paged
 * and since-date lists, ordered first/last/next/previous navigation, and add, update, save, delete
 * and bulk save.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IVehicleService
{
    Task<Vehicle> FindByIdAsync(System.Guid id, string[] includes = null);

    /// <summary>
    /// Vehicles are looked up by their plate string, where the other entity services use a code.
    /// </summary>
    Task<Vehicle> FindByLicensePlateAsync(string licensePlate, string[] includes = null);

    Task<List<Vehicle>> GetAllAsync(
        string[] includes = null,
        bool includeDeleted = false);

    Task<PaginatedResult<Vehicle>> GetPaginatedAsync(
       int pageNumber,
       int pageSize,
       string search = null,
       string[] includeProperties = null);

    Task<List<Vehicle>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<Vehicle> GetFirstAsync(List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null);

    Task<Vehicle> GetLastAsync(List<OrderCriterion<Vehicle>> orderCriteria = null, string[] includes = null);

    Task<Vehicle> GetNextAsync(System.Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[] includes = null);

    Task<Vehicle> GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[] includes = null);

    #region CRUD

    Task<Vehicle> AddAsync(Vehicle vehicle);

    Task<Vehicle> UpdateAsync(Vehicle vehicle);

    Task<Vehicle> SaveAsync(Vehicle vehicle);

    Task<bool> DeleteAsync(Vehicle vehicle);

    /// <summary>
    /// Bulk counterpart of SaveAsync that reports, as a named tuple, how many vehicles were
    /// inserted and how many were updated.
    /// </summary>
    Task<(int Inserted, int Updated)> SaveManyAsync(List<Vehicle> vehicles);

    #endregion


}
