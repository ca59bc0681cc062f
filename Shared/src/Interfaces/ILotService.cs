/*
 * Declares async access to Lot records: lookup by one Guid or a set of Guids, filtered and
 * changed-since listings, and a latest-update timestamp. It also declares paginated search, a
 * single save, and a bulk sync of a Lot list.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface ILotService
{
    Task<Lot> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<Lot>> GetByIdsAsync(IEnumerable<Guid> ids, string[] includes = null);
    Task<List<Lot>> GetAllAsync(LotFilter filter  = null, string[] includes = null);
    Task<DateTime?> GetLastUpdatedAtAsync(LotFilter filter = null, bool includeDeleted = false);
    Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter filter = null, string[] includes = null, bool includeDeleted = false);


    Task<PaginatedResult<Lot>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null);
    Task<Lot> SaveAsync(Lot lot);
    Task<List<Lot>> SyncManyAsync(List<Lot> lots);

}
