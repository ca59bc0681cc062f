/*
 * Generic EF Core repository giving any BaseDBEntity type the same read, paging, navigation, sync
 * and soft-delete operations over one AppDbContext. Reads start from a no-tracking DbSet query,
 * then add string include paths, a LIKE search built from SearchFields and an ordering from
 * OrderCriterion lists, with DefaultOrder used when a caller passes none. Next and previous
 * navigation loads the current row by Id, turns its order-key values into a keyset predicate,
 * applies the same ordering and takes the first row, reversed for previous. Single-entity writes
 * go through AddAsync and UpdateAsync, which each save at once; the sync and delete methods are
 * built on them. Deletion sets IsDeleted instead of removing rows.
 */
using System.Linq.Expressions;
using Data.Entities.Interfaces;
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories;

public class DBBaseEntityRepository<TEntity>: IBaseEntityRepository<TEntity>
    where TEntity: BaseDBEntity
{
    /// <summary>
    /// Shared by every method here; each write ends with SaveChangesAsync on this context.
    /// </summary>
    protected readonly AppDbContext _dbContext;
    /// <summary>
    /// Resolved once in the constructor; all queries start from it.
    /// </summary>
    protected readonly DbSet<TEntity> _dbSet;

    /// <summary>
    /// Only the member name of each selector is used, by ApplySearch. Empty means search text is
    /// ignored.
    /// </summary>
    protected virtual Expression<Func<TEntity, object>>[] SearchFields { get; init; } = [];
    /// <summary>
    /// Used whenever a caller passes null criteria. GetAllAsync and GetPaginatedAsync always use
    /// it.
    /// </summary>
    protected List<OrderCriterion<TEntity>> DefaultOrder { get; init; } = [];

    public DBBaseEntityRepository(
        AppDbContext dbContext)
    {
        _dbContext = dbContext;
        _dbSet = _dbContext.Set<TEntity>();
    }

    /// <summary>
    /// Builds x =&gt; (object)x.Prop.Length from x =&gt; x.Prop. The selector body must be
    /// string-typed; a string returned as object needs no conversion node, so Length is read
    /// straight off the body and the same parameter is reused.
    /// </summary>
    public Expression<Func<TEntity, object>> GetLengthSelector(
        Expression<Func<TEntity, object>> stringSelector)
    {
        var parameter = stringSelector.Parameters[0];
        var member = Expression.Property(stringSelector.Body, nameof(string.Length));
        var converted = Expression.Convert(member, typeof(object));

        return Expression.Lambda<Func<TEntity, object>>(converted, parameter);
    }


    private bool IsStringProperty(
        Expression<Func<TEntity, object>> selector)
    {
        // Value-type selectors typed to object are wrapped in a Convert node, so it is stripped
        // before the type test.
        var body = selector.Body is UnaryExpression u ? u.Operand : selector.Body;
        return body.Type == typeof(string);
    }


    /// <summary>
    /// Adds one sort key. Succeeding at the IOrderedQueryable cast does not show that an ordering
    /// was applied, so isFirst forces OrderBy for the first key and later keys extend it with
    /// ThenBy.
    /// </summary>
    protected IOrderedQueryable<TEntity> OrderBy(
        IQueryable<TEntity> query,
        Expression<Func<TEntity, object>> keySelector,
        SortDirection direction,
        bool isFirst)
    {
        IOrderedQueryable<TEntity>? ordered = query as IOrderedQueryable<TEntity>;

        if (isFirst || ordered == null)
        {
            ordered = direction == SortDirection.Ascending
                ? query.OrderBy(keySelector)
                : query.OrderByDescending(keySelector);
        }
        else
        {
            ordered = direction == SortDirection.Ascending
                ? ordered.ThenBy(keySelector)
                : ordered.ThenByDescending(keySelector);
        }

        return ordered;
    }


    protected IQueryable<TEntity> ApplyOrderCriteria(
        IQueryable<TEntity> query,
        List<OrderCriterion<TEntity>> orderCriteria)
    {
        // An empty criteria list leaves the query unordered, so paging and First results then
        // follow whatever order the database returns.
        bool isFirst = true;

        foreach (var criterion in orderCriteria)
        {
            // Only the first criterion starts a fresh ordering; each later one becomes a secondary
            // key. For Name asc then CreatedAt desc this gives
            // OrderBy(Name).ThenByDescending(CreatedAt).
            query = OrderBy(query, criterion.KeySelector, criterion.Direction, isFirst);
            isFirst = false;
        }

        return query;
    }


    /// <summary>
    /// Returns the row with this Id, detached, or null. The predicate is built by hand against the
    /// Id property, typed as Guid? on both sides, so the equality has matching operand types.
    /// </summary>
    public async Task<TEntity?> FindByIdAsync(
        Guid id,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        var propertyAccess = Expression.Property(parameter, nameof(BaseDBEntity.Id));
        var baseValue = Expression.Convert(propertyAccess, typeof(Guid?));

        var constant = Expression.Constant(id, typeof(Guid?));
        var body = Expression.Equal(baseValue, constant);

        var lambda = Expression.Lambda<Func<TEntity, bool>>(body, parameter);
        query = query.Where(lambda);

        // Each include is an EF navigation path string such as "Owner" or "Owner.Address"; null
        // means no related data is loaded.
        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        TEntity? result = await query
            .FirstOrDefaultAsync();

        return result;
    }


    /// <summary>
    /// Returns every row whose Id is in ids, in database order; an empty ids gives an empty list
    /// and duplicate ids match once.
    /// </summary>
    public async Task<List<TEntity>> GetByIdsAsync(
        IEnumerable<Guid> ids,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        var propertyAccess = Expression.Property(parameter, nameof(BaseDBEntity.Id));
        var baseValue = Expression.Convert(propertyAccess, typeof(Guid?));

        // Picks the two-argument Enumerable.Contains<T>(IEnumerable<T>, T) by reflection,
        // excluding the comparer overload, then closes it over Guid, so the call becomes
        // ids.Contains(entity.Id.Value), which EF translates to an IN list.
        var containsMethod = typeof(Enumerable).GetMethods()
            .Single(m => m.Name == nameof(Enumerable.Contains)
                         && m.IsGenericMethodDefinition
                         && m.IsStatic
                         && m.GetGenericArguments().Length == 1
                         && m.GetParameters().Length == 2
                         && m.ReturnType == typeof(bool)
                         && m.GetParameters().Select(p => p.ParameterType)
                             .SequenceEqual(
                             [
                                 typeof(IEnumerable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                 m.GetGenericArguments()[0]
                             ]))
            .MakeGenericMethod(typeof(Guid));

        var callExpr = Expression.Call(
            method: containsMethod,
            instance: null,
            arguments:
            [
                Expression.Constant(ids),
                Expression.Property(baseValue, "Value")
            ]
        );
        var lambda = Expression.Lambda<Func<TEntity, bool>>(callExpr, parameter);
        query = query.Where(lambda);

        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        var result = await query.ToListAsync();

        return result;
    }


    /// <summary>
    /// Latest UpdatedAt across the set. Converting to DateTime? makes MaxAsync return null on an
    /// empty table rather than throw.
    /// </summary>
    public async Task<DateTime?> GetLastUpdatedAt()
    {
        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        var propertyAccess = Expression.Property(parameter, nameof(BaseDBEntity.UpdatedAt));
        var baseValue = Expression.Convert(propertyAccess, typeof(DateTime?));
        var lambda = Expression.Lambda<Func<TEntity, DateTime?>>(baseValue, parameter);

        return await _dbSet.MaxAsync(lambda);
    }


    /// <summary>
    /// Rows changed at or after dateTime. The test is inclusive, so a row stamped exactly at
    /// dateTime is returned; passing the value from GetLastUpdatedAt returns that latest row again.
    /// </summary>
    public async Task<List<TEntity>> GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        var parameter = Expression.Parameter(typeof(TEntity), "entity");
        var propertyAccess = Expression.Property(parameter, nameof(BaseDBEntity.UpdatedAt));
        var constant = Expression.Constant(dateTime, typeof(DateTime));
        var greaterThanOrEqual = Expression
            .GreaterThanOrEqual(propertyAccess, constant);
        var lambda = Expression.Lambda<Func<TEntity, bool>>(greaterThanOrEqual, parameter);
        query = query.Where(lambda);

        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        if (includeDeleted)
        {
            // IgnoreQueryFilters applies to the whole query, so soft-deleted rows are included
            // whatever the filter defines.
            query = query.IgnoreQueryFilters();
        }

        var result = await query.ToListAsync();

        return result;
    }


    public async Task<List<TEntity>> GetAllAsync(
        string[]? includes = null,
        bool includeDeleted = false)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        if (includeDeleted)
        {
            query = query.IgnoreQueryFilters();
        }

        // Apply default ordering
        query = ApplyOrderCriteria(query, DefaultOrder);

        var list = await query.ToListAsync();

        return list;
    }


    /// <summary>
    /// Applies the same search as the paging methods and no ordering, so the count matches the rows
    /// GetPaginatedAsync can page through.
    /// </summary>
    public async Task<int> GetCountAsync(
        string? search = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        if (!string.IsNullOrWhiteSpace(search))
        {
            query = ApplySearch(query, search);
        }

        int count = await query.CountAsync();

        return count;
    }


    public async Task<List<TEntity>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        if (!string.IsNullOrWhiteSpace(search))
        {
            query = ApplySearch(query, search);
        }

        // Apply default ordering
        query = ApplyOrderCriteria(query, DefaultOrder);

        // pageNumber is 1-based: page 3 with pageSize 20 skips 40 rows and takes the next 20.
        var result = await query
            .Skip((pageNumber - 1) * pageSize)
            .Take(pageSize)
            .ToListAsync();

        return result;
    }


    /// <summary>
    /// Like GetPaginatedAsync, but the caller can choose the order; null falls back to
    /// DefaultOrder.
    /// </summary>
    public async Task<List<TEntity>> GetPaginated2Async(
        int pageNumber,
        int pageSize,
        string? search = null,
        List<OrderCriterion<TEntity>>? orderCriteria = null,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        if (!string.IsNullOrWhiteSpace(search))
        {
            query = ApplySearch(query, search);
        }

        // Apply dynamic ordering
        query = ApplyOrderCriteria(query, orderCriteria ?? DefaultOrder);

        var result = await query
            .Skip((pageNumber - 1) * pageSize)
            .Take(pageSize)
            .ToListAsync();

        return result;
    }


    /// <summary>
    /// Returns the first row in the given or default order, or null when the set is empty.
    /// </summary>
    public async Task<TEntity?> GetFirstAsync(
        List<OrderCriterion<TEntity>>? orderCriteria = null,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();
        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Apply dynamic ordering
        query = ApplyOrderCriteria(query, orderCriteria ?? DefaultOrder);

        var result = await query.FirstOrDefaultAsync();

        return result;
    }


    public async Task<TEntity?> GetLastAsync(
        List<OrderCriterion<TEntity>>? orderCriteria = null,
        string[]? includes = null)
    {
        IQueryable<TEntity> query = _dbSet.AsNoTracking();
        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Apply dynamic ordering
        query = ApplyOrderCriteria(query, orderCriteria ?? DefaultOrder);

        // EF Core can only translate LastOrDefault when the query is ordered, so with no criteria
        // the rows are taken in creation order.
        if ((orderCriteria ?? DefaultOrder).Count == 0)
        {
            query = query.OrderBy(e => e.CreatedAt);
        }

        // The query is ordered at this point, so EF can translate LastOrDefault by inverting the
        // order and taking one row.
        var result = await query.LastOrDefaultAsync();

        return result;
    }


    /// <summary>
    /// Returns the row that directly follows currentId in the given order, or null when the current
    /// row is missing, no criterion gives a value on it, or nothing follows. Rows equal to the
    /// current one on every key are not counted as following it.
    /// </summary>
    public async Task<TEntity?> GetNextAsync(
        Guid currentId,
        List<OrderCriterion<TEntity>>? orderCriteria = null,
        string[]? includes = null)
    {
        // Get the current entity
        var currentEntity = await FindByIdAsync(currentId);
        if (currentEntity == null) return null;

        // Build the base query
        IQueryable<TEntity> query = _dbSet.AsNoTracking();

        // Apply ordering
        var orderCrit = orderCriteria ?? DefaultOrder;

        // Build comparison expression
        var comparisonExpression = BuildComparisonPredicate(currentEntity, orderCrit, next: true);
        if (comparisonExpression == null) return null;

        // Apply ordering criteria
        query = _dbSet.AsNoTracking()
            .Where(comparisonExpression);
        // The keyset filter keeps only rows beyond the current one, and the same ordering puts the
        // nearest of them first, so FirstOrDefault yields the neighbour. Example: order Name
        // ascending with current Name "B" gives the first row with Name after "B".
        query = ApplyOrderCriteria(query, orderCrit);

        // Apply includes
        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Take the first item
        var nextEntity = await query.FirstOrDefaultAsync();

        return nextEntity;
    }


    /// <summary>
    /// Mirror of GetNextAsync: the predicate keeps rows before the current one, and reversing the
    /// forward ordering puts the nearest of them first.
    /// </summary>
    public async Task<TEntity?> GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<TEntity>>? orderCriteria = null,
        string[]? includes = null)
    {
        // Get the current entity
        var currentEntity = await FindByIdAsync(currentId);
        if (currentEntity == null) return null;

        var orderCrit = orderCriteria ?? DefaultOrder;

        // Build comparison expression
        var comparisonExpression = BuildComparisonPredicate(currentEntity, orderCrit, next: false);
        if (comparisonExpression == null) return null;

        // Build the base query
        IQueryable<TEntity> query = _dbSet.AsNoTracking()
            .Where(comparisonExpression);

        // Apply ordering before Reverse()
        query = ApplyOrderCriteria(query, orderCrit);

        // Apply includes
        if (includes != null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // EF translates Reverse on an ordered query by flipping every sort direction. Example:
        // Name ascending with current "M" keeps names before "M", sorted descending, so the first
        // row is the largest name below "M".
        query = query.Reverse();

        // Take the first item
        var previousEntity = await query.FirstOrDefaultAsync();

        return previousEntity;
    }


    /// <summary>
    /// Inserts and saves at once. The same instance is returned, with any store-generated values EF
    /// writes back after saving.
    /// </summary>
    public async Task<TEntity> AddAsync(
        TEntity entity)
    {
        ArgumentNullException.ThrowIfNull(entity);

        await _dbSet.AddAsync(entity);
        await _dbContext.SaveChangesAsync();

        return entity;
    }


    /// <summary>
    /// All entities are added and then saved in one SaveChangesAsync call.
    /// </summary>
    public async Task<List<TEntity>> AddManyAsync(
        List<TEntity> entities)
    {
        _dbSet.AddRange(entities);
        await _dbContext.SaveChangesAsync();

        return entities;
    }


    public async Task<TEntity> AddOrUpdateAsync(
        TEntity entity)
    {
        // A null Id throws. A soft-deleted match counts as present and is updated.
        var current = await _dbSet.AsNoTracking()
            .IgnoreQueryFilters()
            .FirstOrDefaultAsync(e => e.Id == entity.Id!.Value);
        if (current != null)
        {
            // UpdateAsync reloads the row itself and copies values onto it.
            var updated = await UpdateAsync(entity);

            return updated;
        }
        else
        {
            var created = await AddAsync(entity);

            return created;
        }
    }


    public async Task<TEntity> SyncAsync(
        TEntity entity)
    {
        // The lookup ignores the query filters, so a soft-deleted stored row counts as present
        // and goes through the update branch. A null Id throws.
        var current = await _dbSet.AsNoTracking()
            .IgnoreQueryFilters()
            .FirstOrDefaultAsync(e => e.Id == entity.Id!.Value);
        if (current != null)
        {
            // Last-writer-wins: only a strictly newer UpdatedAt replaces the stored row. Equal
            // timestamps keep the stored version, which is returned.
            if (entity.UpdatedAt > current.UpdatedAt)
            {
                var updated = await UpdateAsync(entity);

                return updated;
            }

            return current;
        }
        else
        {
            // An incoming row that is absent and already marked deleted is not inserted; the
            // incoming object is returned unsaved.
            if (!entity.IsDeleted)
            {
                var created = await AddAsync(entity);

                return created;
            }
        }

        return entity;
    }


    /// <summary>
    /// Makes the table mirror recordsToSync by Id, soft-deleted rows included. Stored {1,2} and
    /// incoming {2,3} give: delete 1, add 3, update 2. Updates copy every value and do not compare
    /// UpdatedAt as SyncAsync does.
    /// </summary>
    public async Task<List<TEntity>> SyncAllAsync(
        List<TEntity> recordsToSync)
    {
        var currentRecords = await GetAllAsync(includeDeleted: true);
        var currentRecordIds = currentRecords
            .Select(r => r.Id)
            .ToHashSet();
        var recordsToSyncIds = recordsToSync
            .Select(r => r.Id)
            .ToHashSet();
        var recordsToAdd = recordsToSync
            .Where(sync => !currentRecordIds.Contains(sync.Id))
            .ToList();
        var recordsToUpdate = recordsToSync
            .Where(sync => currentRecordIds.Contains(sync.Id))
            .ToList();
        var recordsToRemove = currentRecords
            .Where(current => !recordsToSyncIds.Contains(current.Id))
            .ToList();

        // Delete all extra records
        foreach (var entity in recordsToRemove)
        {
            await DeleteAsync(entity);
        }

        // Add all new records
        foreach (var entity in recordsToAdd)
        {
            await AddAsync(entity);
        }

        // Update all existing records
        foreach (var entity in recordsToUpdate)
        {
            await UpdateAsync(entity);
        }

        // This list was loaded before any change, so it holds the state before the sync.
        return currentRecords;
    }


    /// <summary>
    /// Syncs each entity on its own, each with its own save. The returned list is the input, not
    /// what was stored.
    /// </summary>
    public async Task<List<TEntity>> SyncManyAsync(
        List<TEntity> entities)
    {
        foreach (var entity in entities)
        {
            await SyncAsync(entity);
        }

        return entities;
    }


    /// <summary>
    /// Loads the stored row tracked, filters ignored so soft-deleted rows can be updated, copies
    /// the incoming values onto it and saves. Throws when the Id is null or no row has it.
    /// </summary>
    public async Task<TEntity> UpdateAsync(
        TEntity entity)
    {
        ArgumentNullException.ThrowIfNull(entity);

        var identity = await _dbSet
            .Where(e => e.Id == entity.Id!.Value)
            .IgnoreQueryFilters()
            .FirstOrDefaultAsync()
            ?? throw new InvalidOperationException("Entity not found.");

        var entry = _dbContext.Entry(identity);

        // Copy the incoming values onto the tracked entity
        entry.CurrentValues.SetValues(entity);

        // Configure version property for optimistic concurrency
        if (identity is IHasVersion versionedEntity)
        {
            // Example: the caller sends Version 4; the original value becomes 4 and the new value
            // 5. When Version is a concurrency token, the UPDATE then matches only if the stored
            // row still holds 4, and SaveChangesAsync throws otherwise.
            var originalVersion = versionedEntity.Version;
            var versionProperty = entry.Property(nameof(IHasVersion.Version));
            versionProperty.OriginalValue = originalVersion;
            versionProperty.CurrentValue = originalVersion + 1;
            // Marking it modified makes the new version go into the UPDATE.
            versionProperty.IsModified = true;
        }

        await _dbContext.SaveChangesAsync();

        // Returns the tracked stored instance, not the incoming object.
        return identity;
    }


    public async Task<bool> DeleteAsync(
        TEntity entity)
    {
        // An entity with no Id cannot match a row, so false is returned without a query.
        if (entity.Id == null)
        {
            return false;
        }

        var result = await DeleteAsync(entity.Id.Value);

        return result;
    }


    /// <summary>
    /// Soft delete: sets IsDeleted and saves through UpdateAsync, so the version step there also
    /// applies. Returns false when FindByIdAsync finds no row.
    /// </summary>
    public async Task<bool> DeleteAsync(
        Guid id)
    {
        var entity = await FindByIdAsync(id);
        if (entity == null)
        {
            return false;
        }

        // FindByIdAsync returns a detached object; the flag reaches the database through the value
        // copy in UpdateAsync.
        entity.IsDeleted = true;

        await UpdateAsync(entity);
        await _dbContext.SaveChangesAsync();

        return true;
    }


    /// <summary>
    /// Marks every listed, not yet deleted row as deleted in one save. Returns false when none
    /// qualify, including for an empty ids array. The flag is changed only through change tracking,
    /// without the version step of UpdateAsync.
    /// </summary>
    public async Task<bool> DeleteManyAsync(
        Guid[] ids)
    {
        // This query tracks its results, so setting IsDeleted below is picked up by
        // SaveChangesAsync.
        var entities = await _dbSet
            .Where(entity => ids.Contains(entity.Id!.Value) && !entity.IsDeleted)
            .ToListAsync();
        if (!entities.Any())
        {
            return false;
        }

        foreach (var entity in entities)
        {
            entity.IsDeleted = true;
        }

        int count = await _dbContext.SaveChangesAsync();

        return count > 0;
    }


    /// <summary>
    /// ORs one case-insensitive substring test per search field. Fields Name and Code with search
    /// "Ab" give e.Name.ToString().ToLower() LIKE '%ab%' OR e.Code.ToString().ToLower() LIKE
    /// '%ab%'.
    /// </summary>
    public IQueryable<T> ApplySearch<T>(
        IQueryable<T> query,
        string search)
    {
        if (SearchFields.Length == 0 || string.IsNullOrEmpty(search))
        {
            // No search fields means no filter, so the query is returned unchanged.
            return query;
        }

        // Both the term and each column are lowercased, which makes the match case-insensitive
        // whatever the database collation.
        search = search.ToLower();
        var parameter = Expression.Parameter(typeof(T), "e");
        Expression? body = null;

        foreach (var selector in SearchFields)
        {
            // Get the property name from the expression
            var propertyName = GetMemberName(selector.Body);

            // Access the property on the entity
            var property = Expression.PropertyOrField(parameter, propertyName);

            // Convert property to string
            var propertyAsString = Expression.Call(property, "ToString", Type.EmptyTypes);

            // Convert to lowercase
            var propertyLowercase = Expression.Call(propertyAsString, typeof(string)
                .GetMethod("ToLower", Type.EmptyTypes)!);

            // Define the LIKE method
            var like = typeof(DbFunctionsExtensions).GetMethod(
                nameof(DbFunctionsExtensions.Like),
                [typeof(DbFunctions), typeof(string), typeof(string)])!;

            // Prepare the Like expression
            var likeExpression = Expression.Call(
                null,
                like,
                Expression.Property(null, typeof(EF), nameof(EF.Functions)),
                propertyLowercase,
                Expression.Constant($"%{search}%")
            );

            // Combine with OR logic (using `null` as the initial condition)
            body = body == null
                ? likeExpression
                : Expression.OrElse(body, likeExpression);
        }

        // body is set here, because the early return covers empty SearchFields, so the loop ran at
        // least once.
        var lambda = Expression.Lambda<Func<T, bool>>(body!, parameter);
        return query.Where(lambda);
    }


    /// <summary>
    /// Returns the member name from a selector body, unwrapping Convert nodes such as the boxing of
    /// a value type to object; throws for anything not a plain member access.
    /// </summary>
    private string GetMemberName(
        Expression expression)
    {
        if (expression is MemberExpression memberExpression)
        {
            return memberExpression.Member.Name;
        }

        if (expression is UnaryExpression unaryExpression)
        {
            return GetMemberName(unaryExpression.Operand);
        }

        var valueString = expression.ToString();
        var expressionType = expression.GetType().Name;
        throw new InvalidOperationException(
            $"Expression does not refer to a member. Expression type: {expressionType}. Details: {valueString}");
    }


    /// <summary>
    /// Builds the keyset filter for "rows after (or before) the current one" in the given order.
    /// Each later criterion is OR-ed in as "equal on every earlier key and beyond on this one". For
    /// criteria A, B this gives A &gt; a OR (A == a AND B &gt; b). The equality tests every earlier
    /// key that gave a value. Returns null when no criterion gives a value, and callers then return
    /// null.
    /// </summary>
    protected Expression<Func<TEntity, bool>>? BuildComparisonPredicate(
        TEntity currentEntity,
        List<OrderCriterion<TEntity>> criteria,
        bool next)
    {
        // One shared parameter, so every criterion's member access belongs to the same predicate
        // lambda.
        var parameter = Expression.Parameter(typeof(TEntity), "e");
        Expression? predicate = null;
        Expression? earlierEqual = null;

        foreach (var criterion in criteria)
        {
            var memberExpr = RemoveConvert(criterion.KeySelector.Body);
            // The selector body is rebound from its own parameter to the shared one; Convert nodes
            // are stripped so comparisons use the member's real type.
            var currentMemberExpression = RemoveConvert(ReplaceParameter(memberExpr, parameter));

            // Compiling the selector and running it on the loaded entity gives the current key
            // value, which becomes a constant in the query.
            var currentValue = criterion.KeySelector.Compile().Invoke(currentEntity);
            // A null key value gives neither a comparison nor an equality term, so that criterion
            // does not constrain the result at all.
            if (currentValue == null)
                continue;

            var currentConstant = Expression.Constant(currentValue, currentMemberExpression.Type);
            Expression comparison;

            // C# string has no > operator for expression trees, so strings are compared as
            // string.Compare(e.Field, value) against zero, which EF translates to a SQL
            // comparison.
            if (currentMemberExpression.Type == typeof(string))
            {
                var compareToMethod = typeof(string)
                    .GetMethod(nameof(string.Compare), [typeof(string), typeof(string)])!;

                var compareCallExpr = Expression.Call(compareToMethod, currentMemberExpression, currentConstant);
                var zero = Expression.Constant(0);

                if (criterion.Direction == SortDirection.Ascending && next || criterion.Direction == SortDirection.Descending && !next)
                {
                    comparison = Expression.GreaterThan(compareCallExpr, zero);
                }
                else
                {
                    comparison = Expression.LessThan(compareCallExpr, zero);
                }
            }
            else
            {
                // Moving forward in ascending order or backward in descending order means a larger
                // value. Example: CreatedAt descending with next gives e.CreatedAt < current
                // value.
                if (criterion.Direction == SortDirection.Ascending && next || criterion.Direction == SortDirection.Descending && !next)
                {
                    comparison = Expression.GreaterThan(currentMemberExpression, currentConstant);
                }
                else
                {
                    comparison = Expression.LessThan(currentMemberExpression, currentConstant);
                }
            }

            if (predicate == null)
            {
                predicate = comparison;
            }
            else
            {
                predicate = Expression.OrElse(predicate, Expression.AndAlso(earlierEqual!, comparison));
            }

            // Kept for later criteria, which apply only where all earlier keys tie with the
            // current row.
            var equal = Expression.Equal(currentMemberExpression, currentConstant);
            earlierEqual = earlierEqual == null ? equal : Expression.AndAlso(earlierEqual, equal);
        }

        if (predicate == null)
        {
            return null;
        }

        return Expression.Lambda<Func<TEntity, bool>>(predicate, parameter);
    }


    /// <summary>
    /// Strips nested conversions, such as (object)(long?)x.Count, down to the member access.
    /// </summary>
    private Expression RemoveConvert(
        Expression expression)
    {
        while (expression.NodeType is ExpressionType.Convert or ExpressionType.ConvertChecked)
        {
            expression = ((UnaryExpression)expression).Operand;
        }

        return expression;
    }

    private Expression ReplaceParameter(
        Expression expression,
        ParameterExpression newParameter)
    {
        return new ParameterReplacerVisitor(newParameter)
            .Visit(expression);
    }

    /// <summary>
    /// Replaces every parameter node with the given one; key selectors have a single parameter, so
    /// this rebinds the body onto the shared parameter.
    /// </summary>
    private class ParameterReplacerVisitor(
        ParameterExpression parameter) : ExpressionVisitor
    {
        private readonly ParameterExpression _parameter = parameter;

        protected override Expression VisitParameter(ParameterExpression node)
        {
            // Replace any existing parameter with our new parameter
            return _parameter;
        }
    }
}
