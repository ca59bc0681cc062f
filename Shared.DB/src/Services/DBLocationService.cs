/*
 * Location service over the location repository: reads and paging pass straight through, while
 * AddAsync and UpdateAsync both run _saveAsync before raising an entity event through the base
 * class's event store. _saveAsync turns Parent, Type and Country references into ids. It then
 * requires an existing location type, plus a CountryId for root types or a ParentId for all
 * others. Finally it adds or updates the row inside a database transaction.
 */
using Microsoft.EntityFrameworkCore;

using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Interfaces;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;



namespace Shared.DB.Services;

public class DBLocationService : DBBaseEntityService<Location>, ILocationService {
    private readonly ILocationRepository _locationRepository;

    /// <summary>
    /// Used only to load the LocationType whose IsRoot flag decides which parent id a location
    /// needs.
    /// </summary>
    private readonly ILocationTypeRepository _locationTypeRepository;

    public DBLocationService(AppDbContext dbContext, ILocationRepository locationRepository, ILocationTypeRepository locationTypeRepository, Events.Interfaces.IEntityEventStore entityEventStore) : base(dbContext, locationRepository, entityEventStore) {
        _locationRepository = locationRepository;
        _locationTypeRepository = locationTypeRepository;
    }

    public async Task<List<Location>> GetAllAsync(LocationFilter? filter = null, string[]? includes = null, bool includeDeleted = false) {
        var results = await _locationRepository.GetAllAsync(filter, includes, includeDeleted);
        return results;
    }


    /// <summary>
    /// Example: 45 items with size 20 gives 3 pages, so page -1 or 5 becomes 3 and page 0 becomes
    /// 1. With no items there is still 1 page, and CurrentPage is 1.
    /// </summary>
    public async Task<PaginatedResult<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, LocationFilter? filter = null, string[]? includes = null) {
        // Step 1: Get total item count for pagination
        int totalItemCount = await _locationRepository.GetCountAsync(search, filter);

        // Step 2: Calculate total pages
        int totalPages = (int)Math.Ceiling((double)totalItemCount / pageSize);
        if (totalPages <= 0) totalPages = 1;

        // Step 3: Determine actual page number (-1 = last page)
        if (pageNumber == -1) {
            pageNumber = totalPages;
        }

        // Step 4: Clamp page number and prevent negative skip
        pageNumber = Math.Min(pageNumber, totalPages);
        if (pageNumber < 1) pageNumber = 1;

        // Step 5: Fetch paginated items
        List<Location> items = new();

        // A failure while fetching the page is written to the console and swallowed, so the result
        // has an empty Items list while the counts still report rows.
        try {
            items = await _locationRepository.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        } catch (Exception ex) {
            Console.WriteLine(ex);
        }

        // Step 6: Return paginated result with metadata
        return new PaginatedResult<Location> {
            Items = items,
            TotalPages = totalPages,
            CurrentPage = pageNumber,
            PageSize = pageSize,
            TotalItems = totalItemCount
        };
    }


    /// <summary>
    /// The created event is raised only after _saveAsync commits. Because _saveAsync chooses add or
    /// update from Id, a location that already has an Id is updated yet still reported as created.
    /// </summary>
    public override async Task<Location> AddAsync(Location location) {
        var result = await _saveAsync(location);
        await _entityEventStore.Raise(new Events.EntityCreatedEvent<Location>(result));
        return result;
    }

    public override async Task<Location> UpdateAsync(Location location) {
        var result = await _saveAsync(location);
        await _entityEventStore.Raise(new Events.EntityUpdatedEvent<Location>(result));
        return result;
    }

    /// <summary>
    /// Mutates the passed object: each set navigation reference is replaced by its id and cleared,
    /// so the repository gets only foreign-key values. These ids also feed the TypeId, CountryId
    /// and ParentId checks below.
    /// </summary>
    private async Task<Location> _saveAsync(Location location) {
        if (location == null) {
            throw new ArgumentNullException(nameof(location));
        }

        if (location.Parent != null) {
            location.ParentId = location.Parent.Id;
            location.Parent = null;
        }

        if (location.Type != null) {
            location.TypeId = location.Type.Id;
            location.Type = null;
        }

        if (location.Country != null) {
            location.CountryId = location.Country.Id;
            location.Country = null;
        }

        // TypeId is required
        if (!location.TypeId.HasValue) {
            throw new ArgumentNullException(nameof(location.TypeId));
        }

        // Load the LocationType to check IsRoot
        var locationType = await _locationTypeRepository.FindByIdAsync(location.TypeId!.Value);
        if (locationType == null) {
            throw new ArgumentException($"Location type with ID {location.TypeId} does not exist.", nameof(location.TypeId));
        }

        // If type is root, CountryId is required; otherwise ParentId is required
        if (locationType.IsRoot) {
            if (!location.CountryId.HasValue) {
                throw new ArgumentNullException(nameof(location.CountryId));
            }
        } else {
            if (!location.ParentId.HasValue) {
                throw new ArgumentNullException(nameof(location.ParentId));
            }
        }

        // Execute within a transaction to ensure atomicity
        using var transaction = await _dbContext.Database
            .BeginTransactionAsync();

        // No Id means a new row; the instance the repository returns replaces the local reference.
        try {
            if (!location.Id.HasValue) {
                // Add new record
                location = await _locationRepository.AddAsync(location);
            } else {
                // Update existing record
                location = await _locationRepository.UpdateAsync(location);
            }

            // If successfull, commit.
            await transaction.CommitAsync();

            return location;
        } catch {
            // Rollback on error
            await transaction.RollbackAsync();
            // Rethrowing after the rollback passes the original exception to the caller, so the
            // public method raises no event.
            throw;
        }
    }
}
