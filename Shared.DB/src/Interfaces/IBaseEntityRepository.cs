/*
 * Declares the generic data-access contract for any entity type derived from BaseDBEntity. It
 * covers lookup by Guid, queries keyed on an update timestamp, counting and paging with an
 * optional search string, ordered first, last, next and previous navigation, and add, update, sync
 * and delete operations. Read methods take an optional includes array that defaults to null. The
 * entity-specific interfaces below extend it with lookups on their own fields or filters.
 */
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IBaseEntityRepository<TEntity> where TEntity : BaseDBEntity
{
  Task<TEntity?> FindByIdAsync(Guid id, string[]? includes = null);
  Task<List<TEntity>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
  Task<DateTime?> GetLastUpdatedAt();
  Task<List<TEntity>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
  Task<List<TEntity>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(string? search = null);
  Task<List<TEntity>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
  /// <summary>
  /// Takes the same paging inputs as GetPaginatedAsync, plus a list of OrderCriterion values of the
  /// same type that the navigation methods below accept.
  /// </summary>
  Task<List<TEntity>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
  Task<TEntity?> GetFirstAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
  Task<TEntity?> GetLastAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
  Task<TEntity?> GetNextAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
  Task<TEntity?> GetPreviousAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
  Task<List<TEntity>> AddManyAsync(List<TEntity> entities);
  Task<List<TEntity>> SyncAllAsync(List<TEntity> entities);
  Task<List<TEntity>> SyncManyAsync(List<TEntity> entities);
  Task<TEntity> SyncAsync(TEntity entity);
  Task<TEntity> AddAsync(TEntity entity);
  Task<TEntity> UpdateAsync(TEntity entity);
  Task<TEntity> AddOrUpdateAsync(TEntity entity);
  Task<bool> DeleteAsync(TEntity entity);
  Task<bool> DeleteAsync(Guid id);
  Task<bool> DeleteManyAsync(Guid[] ids);
}
