/*
 * Generic service layer over a per-entity repository. Read methods pass their arguments straight
 * to IBaseEntityRepository. Write methods add transaction handling and raise entity events through
 * IEntityEventStore. Add, Update and Delete persist first and then raise a created, updated or
 * deleted event, and SaveAsync chooses Add or Update by whether Id is null. SyncManyAsync and
 * SaveManyAsync run their repository work inside a transaction on the shared AppDbContext. The
 * pagination methods clamp the requested page against a count taken before the page itself is
 * fetched.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.DB.Services;

/// <summary>
/// TEntity must derive from BaseDBEntity, whose nullable Id decides between insert and update.
/// AddAsync, UpdateAsync, SaveAsync and SyncManyAsync are virtual so derived services can replace
/// the persistence steps.
/// </summary>
public class DBBaseEntityService<TEntity> where TEntity : BaseDBEntity
{
    /// <summary>
    /// Used only for its Database facade, to begin transactions and to check CurrentTransaction.
    /// </summary>
    protected readonly AppDbContext _dbContext;
    protected readonly IBaseEntityRepository<TEntity> _repository;
    protected readonly IEntityEventStore _entityEventStore;

    public DBBaseEntityService(
        AppDbContext dbContext,
        IBaseEntityRepository<TEntity> repository,
        IEntityEventStore entityEventStore
        )
    {
        _dbContext = dbContext;
        _repository = repository;
        _entityEventStore = entityEventStore;
    }

    public async Task<TEntity?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        var entity = await _repository.FindByIdAsync(id, includes);
        return entity;
    }

    public async Task<List<TEntity>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
    {
        var entity = await _repository.GetByIdsAsync(ids, includes);
        return entity;
    }

    public async Task<List<TEntity>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        var entity = await _repository.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        return entity;
    }

    public async Task<List<TEntity>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        var entity = await _repository.GetAllAsync(includes, includeDeleted);
        return entity;
    }

    public async Task<int> GetCountAsync(string? search = null)
    {
        var count = await _repository.GetCountAsync(search);
        return count;
    }

    /// <summary>
    /// The count runs first, so the totals reflect the search filter. Page -1 selects the last
    /// page, pages above the last are lowered to it, and pages below 1 become 1. Example: 45
    /// matches at pageSize 20 give Ceiling(2.25) = 3 pages, so a request for page 7 returns page 3.
    /// With 0 matches totalPages is forced to 1, and page 1 comes back empty.
    /// </summary>
    public async Task<PaginatedResult<TEntity>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        var totalItemCount = await _repository.GetCountAsync(search);
        var totalPages = (int)Math.Ceiling(totalItemCount / (double)pageSize);
        if (totalPages <= 0)
        {
            totalPages = 1;
        }
        // e.g. is user requests Page = -1 => Return the last page
        if (pageNumber == -1)
        {
            pageNumber = totalPages;
        }
        // if requested page beyond totalPages, just return last page
        pageNumber = Math.Min(pageNumber, totalPages);
        // if requested page is below lower bound (1), just return first page
        if (pageNumber < 1)
        {
            pageNumber = 1;
        }
        // Starts empty so a failing page query still yields a result. The exception is printed to
        // the console and not rethrown, and the caller gets no Items but the computed totals.
        var items = new List<TEntity>();
        try
        {
            items = await _repository.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }
        return new PaginatedResult<TEntity>
        {
            Items = items,
            TotalPages = totalPages,
            CurrentPage = pageNumber,
            PageSize = pageSize,
            TotalItems = totalItemCount
        };
    }

    /// <summary>
    /// Uses the same page clamping as GetPaginatedAsync and passes orderCriteria to the repository
    /// for sorting. The count ignores ordering, so the totals match GetPaginatedAsync for the same
    /// search.
    /// </summary>
    public async Task<PaginatedResult<TEntity>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null)
    {
        var totalItemCount = await _repository.GetCountAsync(search);
        var totalPages = (int)Math.Ceiling(totalItemCount / (double)pageSize);
        if (totalPages <= 0)
        {
            totalPages = 1;
        }
        // e.g. is user requests Page = -1 => Return the last page
        if (pageNumber == -1)
        {
            pageNumber = totalPages;
        }
        // if requested page beyond totalPages, just return last page
        pageNumber = Math.Min(pageNumber, totalPages);
        // if requested page is below lower bound (1), just return first page
        if (pageNumber < 1)
        {
            pageNumber = 1;
        }
        var items = new List<TEntity>();
        try
        {
            items = await _repository.GetPaginated2Async(pageNumber, pageSize, search, orderCriteria, includes);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }
        return new PaginatedResult<TEntity>
        {
            Items = items,
            TotalPages = totalPages,
            CurrentPage = pageNumber,
            PageSize = pageSize,
            TotalItems = totalItemCount
        };
    }

    public async Task<TEntity?> GetFirstAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null)
    {
        var entity = await _repository.GetFirstAsync(orderCriteria, includes);
        return entity;
    }

    public async Task<TEntity?> GetLastAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null)
    {
        var entity = await _repository.GetLastAsync(orderCriteria, includes);
        return entity;
    }

    /// <summary>
    /// Finding the neighbour of currentId under the given ordering is left to the repository, here
    /// and in GetPreviousAsync.
    /// </summary>
    public async Task<TEntity?> GetNextAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null)
    {
        var entity = await _repository.GetNextAsync(currentId, orderCriteria, includes);
        return entity;
    }

    public async Task<TEntity?> GetPreviousAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null)
    {
        var entity = await _repository.GetPreviousAsync(currentId, orderCriteria, includes);
        return entity;
    }

    /// <summary>
    /// The caller is responsible for handling events.
    /// </summary>
    public virtual async Task<List<TEntity>> SyncManyAsync(List<TEntity> entities)
    {
        // Start a transaction only if none is active.
        using var transaction = _dbContext.Database.CurrentTransaction is null
            ? await _dbContext.Database.BeginTransactionAsync()
            : null;
        // The using declaration disposes a transaction begun here when the method exits. When an
        // outer transaction is active, the variable is null and the outer owner commits or rolls
        // back.
        try
        {
            var result = await _repository.SyncManyAsync(entities);

            // Only commit if this service started the transaction.
            if (transaction is not null)
            {
                await transaction.CommitAsync();
            }
            return result;
        }
        catch
        {
            // Roll back only if this service started the transaction.
            if (transaction is not null)
            {
                await transaction.RollbackAsync();
            }
            throw;
        }
    }

    /// <summary>
    /// The created event is built from the argument entity, while the caller receives the
    /// repository's return value.
    /// </summary>
    public virtual async Task<TEntity> AddAsync(TEntity entity)
    {
        var newEntity = await _repository.AddAsync(entity);
        await _entityEventStore.Raise(new EntityCreatedEvent<TEntity>(entity));
        return newEntity;
    }

    public virtual async Task<TEntity> UpdateAsync(TEntity entity)
    {
        var updatedEntity = await _repository.UpdateAsync(entity);
        await _entityEventStore.Raise(new EntityUpdatedEvent<TEntity>(entity));
        return updatedEntity;
    }

    /// <summary>
    /// An entity with a null Id is treated as new. Because AddAsync and UpdateAsync are virtual, a
    /// derived override runs here too.
    /// </summary>
    public virtual async Task<TEntity> SaveAsync(TEntity entity)
    {
        return entity.Id == null
                ? await AddAsync(entity)
                : await UpdateAsync(entity);
    }

    /// <summary>
    /// Returns the (created, updated) counts. Each entity goes to the repository directly, so no
    /// per-entity events are raised. A single EntitiesChangedEvent with both counts and 0 deletions
    /// follows the commit. Example: three entities, one with a null Id, return (1, 2).
    /// </summary>
    public async Task<(int, int)> SaveManyAsync(List<TEntity> entities)
    {
        // Always ensure this method works in a transaction.
        using var transaction = await _dbContext.Database.BeginTransactionAsync();
        try
        {
            int createdCount = 0;
            int updatedCount = 0;

            foreach (var entity in entities)
            {
                if (entity.Id == null)
                {
                    await _repository.AddAsync(entity);
                    createdCount++;
                }
                else
                {
                    await _repository.UpdateAsync(entity);
                    updatedCount++;
                }
            }
            await transaction.CommitAsync();
            // Raise the events after the transaction commits
            await _entityEventStore.Raise(new EntitiesChangedEvent<TEntity>(createdCount, updatedCount, 0));
            return (createdCount, updatedCount);
        }
        catch
        {
            // A failure on any entity undoes the writes of all earlier ones before the exception
            // is rethrown, and no changed event is raised.
            await transaction.RollbackAsync();
            throw;
        }
    }

    /// <summary>
    /// The repository's bool is returned as is, and the deleted event is raised whether it is true
    /// or false.
    /// </summary>
    public async Task<bool> DeleteAsync(TEntity entity)
    {
        var entry = await _repository.DeleteAsync(entity);
        await _entityEventStore.Raise(new EntityDeletedEvent<TEntity>(entity));
        return entry;
    }

}
