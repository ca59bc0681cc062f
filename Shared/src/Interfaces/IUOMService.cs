/*
 * Declares the async contract for UOM records: lookup by Guid, full, since-date and paged lists, a
 * keyless fetch of the system base unit, ordered first/last/next/previous navigation, and add,
 * update, save and delete.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface IUOMService
{
    Task<UOM> FindByIdAsync(System.Guid uomId, string[] includes = null);

    Task<List<UOM>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<UOM>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<PaginatedResult<UOM>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null);

    /// <summary>
    /// Takes no key, only includes, so the service itself picks out the single base unit it
    /// returns.
    /// </summary>
    Task<UOM> GetSystemBaseUnitAsync(string[] includes = null);


    Task<UOM> GetFirstAsync(
        List<OrderCriterion<UOM>>? orderCriteria = null,
        string[] includes = null);

    Task<UOM> GetLastAsync(
        List<OrderCriterion<UOM>>? orderCriteria = null,
        string[] includes = null);

    Task<UOM> GetNextAsync(
        System.Guid currentId,
        List<OrderCriterion<UOM>>? orderCriteria = null,
        string[] includes = null);

    Task<UOM> GetPreviousAsync(
        System.Guid currentId,
        List<OrderCriterion<UOM>>? orderCriteria = null,
        string[] includes = null);



    Task<UOM> AddAsync(UOM uom);

    Task<UOM> UpdateAsync(UOM uom);

    Task<UOM> SaveAsync(UOM uom);

    Task<bool> DeleteAsync(UOM uom);
}
