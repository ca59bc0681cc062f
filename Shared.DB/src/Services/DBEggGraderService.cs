/*
 * Persists an egg grader together with its laying-house links and product mappings as one unit.
 * AddAsync and UpdateAsync both go through _saveAsync. It reduces navigation references to
 * foreign-key ids, detaches the two child lists, and inserts or updates the grader by whether its
 * Id is null. It then reconciles each child list against the rows already stored for that grader,
 * all inside one transaction. The created or updated event is raised only after the commit and
 * carries the entity the repository returned.
 */
using Microsoft.EntityFrameworkCore;

using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBEggGraderService : DBBaseEntityService<EggGrader>, IEggGraderService
{
    private readonly IEggGraderRepository _eggGraderRepository;
    /// <summary>
    /// These child repositories are used only during the sync steps; the grader itself goes through
    /// _eggGraderRepository, which the base class also holds.
    /// </summary>
    private readonly IEggGraderLayingHouseRepository _eggGraderLayingHouseRepository;
    private readonly IEggGraderProductMappingRepository _eggGraderProductMappingRepository;

    public DBEggGraderService(
        AppDbContext dbContext,
        IEggGraderRepository eggGraderRepository,
        IEggGraderLayingHouseRepository eggGraderLayingHouseRepository,
        IEggGraderProductMappingRepository eggGraderProductMappingRepository,
        IEntityEventStore entityEventStore
    )
        : base(dbContext, eggGraderRepository, entityEventStore)
    {
        _eggGraderRepository = eggGraderRepository;
        _eggGraderLayingHouseRepository = eggGraderLayingHouseRepository;
        _eggGraderProductMappingRepository = eggGraderProductMappingRepository;
    }

    public async Task<EggGrader> FindByCodeAsync(string code, string[]? includes = null)
    {
        var eggGrader = await _eggGraderRepository.FindByCodeAsync(code, includes);
        return eggGrader;
    }

    /// <summary>
    /// Does not call the base implementation. An eggGrader passed here with a non-null Id is
    /// updated, not inserted, because _saveAsync chooses by Id.
    /// </summary>
    public override async Task<EggGrader> AddAsync(EggGrader eggGrader)
    {
        var newEggGrader = await _saveAsync(eggGrader);
        await _entityEventStore.Raise(new EntityCreatedEvent<EggGrader>(newEggGrader));
        return newEggGrader;
    }

    public override async Task<EggGrader> UpdateAsync(EggGrader eggGrader)
    {
        var updatedEggGrader = await _saveAsync(eggGrader);
        await _entityEventStore.Raise(new EntityUpdatedEvent<EggGrader>(updatedEggGrader));
        return updatedEggGrader;
    }

    /// <summary>
    /// Throws ArgumentNullException for null. Navigation objects are reduced to their Id fields and
    /// then cleared, so only the foreign-key values travel to the repository.
    /// </summary>
    private async Task<EggGrader> _saveAsync(EggGrader eggGrader)
    {
        if (eggGrader == null)
        {
            throw new ArgumentNullException(nameof(eggGrader));
        }
        // Populate the shadow properties
        if (eggGrader.EggGraderType != null)
        {
            eggGrader.EggGraderTypeId = eggGrader.EggGraderType.Id;
            eggGrader.EggGraderType = null;
        }
        if (eggGrader.PackingCenterLocation != null)
        {
            eggGrader.PackingCenterLocationId = eggGrader.PackingCenterLocation.Id;
            eggGrader.PackingCenterLocation = null;
        }

        // Grader and child writes share this transaction. A failure at any step, including a
        // duplicate check in the sync methods, also rolls back the grader insert or update.
        using var transaction = await _dbContext.Database.BeginTransactionAsync();
        try
        {
            // Child lists are taken off the grader before it is saved, so the grader is written
            // without them. A null list becomes empty, which makes the sync delete every stored
            // child row of this grader.
            var eggGraderLayingHouses = eggGrader.LayingHouses ?? new List<EggGraderLayingHouse>();
            eggGrader.LayingHouses = null;
            var eggGraderProductMappings = eggGrader.EggGraderProductMappings ?? new List<EggGraderProductMapping>();
            eggGrader.EggGraderProductMappings = null;
            // if the Id is null, create a new entity
            if (eggGrader.Id == null)
            {
                eggGrader = await _eggGraderRepository.AddAsync(eggGrader);
            }
            // if the Id is not null, update the existing entity
            else
            {
                eggGrader = await _eggGraderRepository.UpdateAsync(eggGrader);
            }
            // Runs after the grader save, so eggGrader.Id is set even for a new grader. The sync
            // methods read Id!.Value and stamp it onto each child.
            await SyncEggGraderLayingHouses(eggGrader, eggGraderLayingHouses);
            await SyncEggGraderProductMappings(eggGrader, eggGraderProductMappings);
            await transaction.CommitAsync();
            return eggGrader;
        }
        catch
        {
            await transaction.RollbackAsync();
            throw;
        }
    }

    /// <summary>
    /// Mutates the input objects, setting their EggGraderId.
    /// </summary>    
    private async Task SyncEggGraderLayingHouses(EggGrader eggGrader, List<EggGraderLayingHouse> eggGraderLayingHouses)
    {
        // check for duplicates
        if (eggGraderLayingHouses.GroupBy(ps => ps.LocationId).Any(g => g.Count() > 1))
        {
            // Rejects two incoming rows with the same LocationId before any child row is read or
            // written. The caller's rollback then undoes the grader save.
            throw new InvalidOperationException("Cannot have duplicate LocationId values for the same EggGrader.");
        }
        // Fetch existing EggGraderLayingHouse
        var existingRecords = await _eggGraderLayingHouseRepository.GetByEggGraderIdAsync(eggGrader.Id!.Value);
        // CreateList
        var recordsToAdd = eggGraderLayingHouses.Where(ps => ps.Id == null).ToList();
        // UpdateList
        var recordsToUpdate = eggGraderLayingHouses.Where(ps => ps.Id != null).ToList();
        // DeleteList
        var recordsToDelete = existingRecords.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();

        // Delete"DeleteList"
        foreach (var recordToDelete in recordsToDelete)
        {
            // A stored row is deleted when its Id is not among the incoming rows that carry an Id.
            // Incoming rows without an Id are inserted and those with one are updated. Example:
            // stored {A, B} and incoming {B, new} delete A, update B and insert new.
            await _eggGraderLayingHouseRepository.DeleteAsync(recordToDelete);
        }
        // Create"CreateList"
        foreach (var recordToAdd in recordsToAdd)
        {
            // EggGraderId is overwritten on every incoming row, so a row sent with another
            // grader's id is attached to this one.
            recordToAdd.EggGraderId = eggGrader.Id;
            await SaveEggGraderLayingHouseAsync(recordToAdd);
        }
        // Update"UpdateList"
        foreach (var recordToUpdate in recordsToUpdate)
        {
            recordToUpdate.EggGraderId = eggGrader.Id;
            await SaveEggGraderLayingHouseAsync(recordToUpdate);
        }
    }

    /// <summary>
    /// Clears Location and EggGrader so only the row's own fields and foreign keys are written.
    /// Insert or update again follows whether Id is null.
    /// </summary>
    private async Task SaveEggGraderLayingHouseAsync(EggGraderLayingHouse eggGraderLayingHouse)
    {
        eggGraderLayingHouse.Location = null;
        eggGraderLayingHouse.EggGrader = null;
        if (eggGraderLayingHouse.Id == null)
        {
            await _eggGraderLayingHouseRepository.AddAsync(eggGraderLayingHouse);
        }
        else
        {
            await _eggGraderLayingHouseRepository.UpdateAsync(eggGraderLayingHouse);
        }
    }

    /// <summary>
    /// Mutates the input objects, setting their EggGraderId.
    /// </summary>    
    private async Task SyncEggGraderProductMappings(EggGrader eggGrader, List<EggGraderProductMapping> eggGraderProductMappings)
    {
        // check for duplicates
        if (eggGraderProductMappings.GroupBy(ps => ps.Product != null ? ps.Product.Id : ps.ProductId).Any(g => g.Count() > 1))
        {
            // The key is Product.Id when a Product object is attached, otherwise ProductId. A
            // mapping given only as an object and one given only as an id therefore collide when
            // they name the same product.
            throw new InvalidOperationException("Cannot have duplicate ProductId values for the same EggGrader.");
        }
        // Fetch existing EggGraderProductMapping
        var existingRecords = await _eggGraderProductMappingRepository.GetByEggGraderIdAsync(eggGrader.Id!.Value);
        // CreateList
        var recordsToAdd = eggGraderProductMappings.Where(ps => ps.Id == null).ToList();
        // UpdateList
        var recordsToUpdate = eggGraderProductMappings.Where(ps => ps.Id != null).ToList();
        // DeleteList
        var recordsToDelete = existingRecords.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();

        // Delete"DeleteList"
        foreach (var recordToDelete in recordsToDelete)
        {
            // This is the same reconciliation as for laying houses. Stored mappings whose Id is
            // absent from the incoming rows are deleted, then new ones are inserted and the rest
            // updated.
            await _eggGraderProductMappingRepository.DeleteAsync(recordToDelete);
        }
        // Create"CreateList"
        foreach (var recordToAdd in recordsToAdd)
        {
            recordToAdd.EggGraderId = eggGrader.Id;
            await SaveEggGraderProductMappingAsync(recordToAdd);
        }
        // Update"UpdateList"
        foreach (var recordToUpdate in recordsToUpdate)
        {
            recordToUpdate.EggGraderId = eggGrader.Id;
            await SaveEggGraderProductMappingAsync(recordToUpdate);
        }
    }

    /// <summary>
    /// An attached EggGraderProduct or Product is folded into its id field before being cleared, so
    /// the object's Id overrides any id already set.
    /// </summary>
    private async Task SaveEggGraderProductMappingAsync(EggGraderProductMapping eggGraderProductMapping)
    {
        eggGraderProductMapping.EggGrader = null;
        if (eggGraderProductMapping.EggGraderProduct != null)
        {
            eggGraderProductMapping.EggGraderProductId = eggGraderProductMapping.EggGraderProduct.Id;
            eggGraderProductMapping.EggGraderProduct = null;
        }
        if (eggGraderProductMapping.Product != null)
        {
            eggGraderProductMapping.ProductId = eggGraderProductMapping.Product.Id;
            eggGraderProductMapping.Product = null;
        }
        if (eggGraderProductMapping.Id == null)
        {
            await _eggGraderProductMappingRepository.AddAsync(eggGraderProductMapping);
        }
        else
        {
            await _eggGraderProductMappingRepository.UpdateAsync(eggGraderProductMapping);
        }
    }
}
