/*
 * Saves a pack spec together with its operation types, its levels (each with materials) and its
 * products inside one database transaction, then raises a created or updated event. AddAsync and
 * UpdateAsync both go through _saveAsync. That method clears navigation properties, inserts or
 * updates the root depending on whether Id is null, and then passes the detached child lists to
 * the Sync methods. Each Sync method loads the rows stored for the parent, deletes those whose Id
 * is not among the incoming records, and saves the rest through the public Save methods, which set
 * foreign keys and clear navigations before calling their repository. Levels go one step further
 * and sync their own materials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBPackSpecService : DBBaseEntityService<PackSpec>, IPackSpecService
{
    private readonly IPackSpecLevelRepository _packSpecLevelRepository;

    private readonly IPackSpecMaterialRepository _packSpecMaterialRepository;

    private readonly IPackSpecOperationTypeRepository _packSpecOperationTypeRepository;

    private readonly IPackSpecProductRepository _packSpecProductRepository;

    private readonly IPackSpecRepository _packSpecRepository;

    /// <summary>
    /// packSpecRepository is passed to the base constructor and is also kept in a field, which
    /// FindByCodeAsync and _saveAsync call directly.
    /// </summary>
    public DBPackSpecService(AppDbContext dbContext, IPackSpecLevelRepository packSpecLevelRepository, IPackSpecMaterialRepository packSpecMaterialRepository, IPackSpecOperationTypeRepository packSpecOperationTypeRepository, IPackSpecProductRepository packSpecProductRepository, IPackSpecRepository packSpecRepository, IEntityEventStore entityEventStore) : base(dbContext, packSpecRepository, entityEventStore)
    {
        _packSpecLevelRepository = packSpecLevelRepository;
        _packSpecMaterialRepository = packSpecMaterialRepository;
        _packSpecOperationTypeRepository = packSpecOperationTypeRepository;
        _packSpecProductRepository = packSpecProductRepository;
        _packSpecRepository = packSpecRepository;
    }

    /// <summary>
    /// Delegates straight to the pack spec repository; includes is passed through unchanged and is
    /// null when omitted.
    /// </summary>
    public async Task<PackSpec> FindByCodeAsync(string code, string[]? includes = null)
    {
        return await _packSpecRepository.FindByCodeAsync(code, includes);
    }

    /// <summary>
    /// Overrides the base add so the whole child graph is saved in one transaction. The created
    /// event is raised only after _saveAsync returns, so a failed save throws before any event is
    /// stored.
    /// </summary>
    public override async Task<PackSpec> AddAsync(PackSpec packSpec)
    {
        var newPackSpec = await _saveAsync(packSpec);
        // Raise event
        var @event = new EntityCreatedEvent<PackSpec>(newPackSpec);
        // Insert local event store
        await _entityEventStore.Raise(@event);
        // Return new entity
        return newPackSpec;
    }

    /// <summary>
    /// Follows the same path as AddAsync. Whether the row is inserted or updated depends only on
    /// packSpec.Id inside _saveAsync; this method only chooses EntityUpdatedEvent instead of the
    /// created event.
    /// </summary>
    public override async Task<PackSpec> UpdateAsync(PackSpec packSpec)
    {
        var newPackSpec = await _saveAsync(packSpec);
        // Raise event
        var @event = new EntityUpdatedEvent<PackSpec>(newPackSpec);
        // Insert local event store
        await _entityEventStore.Raise(@event);
        // Return new entity
        return newPackSpec;
    }

    private async Task<PackSpec> _saveAsync(PackSpec packSpec)
    {
        // A null argument is rejected before any transaction is opened.
        if (packSpec == null)
        {
            throw new ArgumentNullException(nameof(packSpec));
        }
        // The transaction spans the root save and every child sync, so a failure in any nested
        // save also undoes the root write. The using declaration disposes the transaction on both
        // the success path and the failure path.
        using var transaction = await _dbContext.Database.BeginTransactionAsync();
        try
        {
            // Set FK and reset navigation
            if (packSpec.HandlingUnitType != null)
            {
                // Copies the referenced Id into the key column before the object is dropped, so
                // the link survives once the navigation is cleared. A null HandlingUnitType leaves
                // HandlingUnitTypeId as it was sent.
                packSpec.HandlingUnitTypeId = packSpec.HandlingUnitType.Id;
                packSpec.HandlingUnitType = null;
            }
            // Child collections are set aside and cleared before the root is saved, so the root is
            // written on its own and the children go through their own sync below. A null
            // collection becomes an empty list, which makes that sync delete every stored child.
            var operationTypes = packSpec.PackSpecOperationTypes ?? [];
            packSpec.PackSpecOperationTypes = null;
            // Set FK and reset navigation
            var levels = packSpec.PackSpecLevels ?? [];
            packSpec.PackSpecLevels = null;
            // Set FK and reset navigation
            var products = packSpec.PackSpecProducts ?? [];
            packSpec.PackSpecProducts = null;
            // A null Id means a new pack spec. The returned entity replaces the local variable, so
            // the Sync calls read the Id handed back by the repository.
            if (packSpec.Id == null)
            {
                // Insert
                packSpec = (await _packSpecRepository.AddAsync(packSpec))!;
            }
            else
            {
                // Update
                packSpec = (await _packSpecRepository.UpdateAsync(packSpec))!;
            }
            // Sync pack spec operation types
            await SyncPackSpecOperationTypes(packSpec, operationTypes);
            // Sync pack spec levels
            await SyncPackSpecLevels(packSpec, levels);
            // Sync pack spec product
            await SyncPackSpecProducts(packSpec, products);

            // Committing only after all three syncs finish makes the root and all its children a
            // single unit of work.
            await transaction.CommitAsync();

            return packSpec;
        }
        catch (Exception)
        {
            // Rolls back everything written so far and rethrows the original exception, so callers
            // see the real failure and AddAsync or UpdateAsync raises no event.
            await transaction.RollbackAsync();
            throw;
        }
    }

    /// <summary>
    /// Reconciles stored operation types with the received list by Id. Example: stored Ids 1, 2, 3
    /// and received {Id 2, one new record without Id} deletes 1 and 3, inserts the new record and
    /// updates 2. Any received record with an Id goes to the update path, whether or not that Id is
    /// stored.
    /// </summary>
    private async Task SyncPackSpecOperationTypes(PackSpec packSpec, List<PackSpecOperationType> packSpecOperationTypes)
    {
        // Id!.Value throws InvalidOperationException if the root save left Id null.
        var currentPackSpecOperationTypes = await _packSpecOperationTypeRepository.GetByPackSpecIdAsync(packSpec.Id!.Value);
        // Records to add: no ID yet
        var recordsToAdd = packSpecOperationTypes.Where(ps => ps.Id == null).ToList();
        // Records to update: with an ID
        var recordsToUpdate = packSpecOperationTypes.Where(ps => ps.Id != null).ToList();
        // Records to delete: currentIds not in received IDs
        var recordsToDelete = currentPackSpecOperationTypes.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();
        // Delete
        foreach (var packSpecOperationType in recordsToDelete)
        {
            // With an empty received list, every stored row for this pack spec ends up here and is
            // deleted, before any insert or update runs.
            await _packSpecOperationTypeRepository.DeleteAsync(packSpecOperationType);
        }
        // Save
        foreach (var packSpecOperationType in recordsToAdd)
        {
            // PackSpecId is overwritten on new and existing records alike, so a record sent with a
            // different PackSpecId is saved under this pack spec.
            packSpecOperationType.PackSpecId = packSpec.Id;
            await SavePackSpecOperationTypeAsync(packSpecOperationType);
        }
        foreach (var packSpecOperationType in recordsToUpdate)
        {
            packSpecOperationType.PackSpecId = packSpec.Id;
            await SavePackSpecOperationTypeAsync(packSpecOperationType);
        }
    }

    /// <summary>
    /// Public, and opens no transaction of its own. The caller must set PackSpecId beforehand,
    /// because only the PackSpec navigation is cleared here.
    /// </summary>
    public async Task SavePackSpecOperationTypeAsync(PackSpecOperationType packSpecOperationType)
    {
        // Reset navigation
        packSpecOperationType.PackSpec = null;
        if (packSpecOperationType.Id == null)
        {
            // Insert
            await _packSpecOperationTypeRepository.AddAsync(packSpecOperationType);
        }
        else
        {
            // Update
            await _packSpecOperationTypeRepository.UpdateAsync(packSpecOperationType);
        }
    }

    /// <summary>
    /// Same reconciliation as for operation types, but each saved level also syncs its own
    /// materials through SavePackSpecLevelAsync. This method issues no material deletes for the
    /// levels it removes.
    /// </summary>
    private async Task SyncPackSpecLevels(PackSpec packSpec, List<PackSpecLevel> packSpecLevels)
    {
        var currentPackSpecLevels = await _packSpecLevelRepository.GetByPackSpecIdAsync(packSpec.Id!.Value);
        // Records to add: no ID yet
        var recordsToAdd = packSpecLevels.Where(ps => ps.Id == null).ToList();
        // Records to update: with an ID
        var recordsToUpdate = packSpecLevels.Where(ps => ps.Id != null).ToList();
        // Records to delete: currentIds not in received IDs
        var recordsToDelete = currentPackSpecLevels.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();
        // Delete
        foreach (var packSpecLevel in recordsToDelete)
        {
            await _packSpecLevelRepository.DeleteAsync(packSpecLevel);
        }
        // Save
        foreach (var packSpecLevel in recordsToAdd)
        {
            packSpecLevel.PackSpecId = packSpec.Id;
            await SavePackSpecLevelAsync(packSpecLevel);
        }
        foreach (var packSpecLevel in recordsToUpdate)
        {
            packSpecLevel.PackSpecId = packSpec.Id;
            await SavePackSpecLevelAsync(packSpecLevel);
        }
    }

    public async Task SavePackSpecLevelAsync(PackSpecLevel packSpecLevel)
    {
        // Reset navigation
        packSpecLevel.PackSpec = null;
        // Set FK and reset navigation
        var materials = packSpecLevel.PackSpecMaterials ?? [];
        // Materials are set aside before the level is saved, as the root does with its children,
        // and are synced only once the level exists.
        packSpecLevel.PackSpecMaterials = null;
        if (packSpecLevel.Id == null)
        {
            // Insert
            await _packSpecLevelRepository.AddAsync(packSpecLevel);
        }
        else
        {
            // Update
            await _packSpecLevelRepository.UpdateAsync(packSpecLevel);
        }
        // Sync materials
        await SyncPackSpecMaterials(packSpecLevel, materials);
    }

    /// <summary>
    /// Reconciles the materials under one level in the same way, grouping and linking them by
    /// PackSpecLevelId rather than PackSpecId.
    /// </summary>
    private async Task SyncPackSpecMaterials(PackSpecLevel packSpecLevel, List<PackSpecMaterial> packSpecMaterials)
    {
        // Reads packSpecLevel.Id!.Value on the same instance that was just saved.
        // SavePackSpecLevelAsync ignores the repository's return value, so a new level must have
        // its Id filled in place or this line throws.
        var currentPackSpecMaterials = await _packSpecMaterialRepository.GetByPackSpecLevelIdAsync(packSpecLevel.Id!.Value);
        // Records to add: no ID yet
        var recordsToAdd = packSpecMaterials.Where(ps => ps.Id == null).ToList();
        // Records to update: with an ID
        var recordsToUpdate = packSpecMaterials.Where(ps => ps.Id != null).ToList();
        // Records to delete: currentIds not in received IDs
        var recordsToDelete = currentPackSpecMaterials.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();
        // Delete
        foreach (var packSpecMaterial in recordsToDelete)
        {
            await _packSpecMaterialRepository.DeleteAsync(packSpecMaterial);
        }
        // Save
        foreach (var packSpecMaterial in recordsToAdd)
        {
            packSpecMaterial.PackSpecLevelId = packSpecLevel.Id;
            await SavePackSpecMaterialAsync(packSpecMaterial);
        }
        foreach (var packSpecMaterial in recordsToUpdate)
        {
            packSpecMaterial.PackSpecLevelId = packSpecLevel.Id;
            await SavePackSpecMaterialAsync(packSpecMaterial);
        }
    }

    /// <summary>
    /// Each of the four optional references (product, UOM, separator product, separator UOM) copies
    /// its Id into the matching key column when present and is then cleared. A missing reference
    /// leaves its key as received.
    /// </summary>
    public async Task SavePackSpecMaterialAsync(PackSpecMaterial packSpecMaterial)
    {
        // Reset navigation
        packSpecMaterial.PackSpecLevel = null;
        if (packSpecMaterial.Product != null)
        {
            // Set FK and reset navigation
            packSpecMaterial.ProductId = packSpecMaterial.Product.Id;
            packSpecMaterial.Product = null;
        }
        if (packSpecMaterial.UOM != null)
        {
            // Set FK and reset navigation
            packSpecMaterial.UOMId = packSpecMaterial.UOM.Id;
            packSpecMaterial.UOM = null;
        }
        if (packSpecMaterial.SeparatorProduct != null)
        {
            // Set FK and reset navigation
            packSpecMaterial.SeparatorProductId = packSpecMaterial.SeparatorProduct.Id;
            packSpecMaterial.SeparatorProduct = null;
        }
        if (packSpecMaterial.SeparatorUOM != null)
        {
            // Set FK and reset navigation
            packSpecMaterial.SeparatorUOMId = packSpecMaterial.SeparatorUOM.Id;
            packSpecMaterial.SeparatorUOM = null;
        }

        // Insert or update is chosen only by Id, which matches the split made in
        // SyncPackSpecMaterials.
        if (packSpecMaterial.Id == null)
        {
            // Insert
            await _packSpecMaterialRepository.AddAsync(packSpecMaterial);
        }
        else
        {
            // Update
            await _packSpecMaterialRepository.UpdateAsync(packSpecMaterial);
        }
    }

    /// <summary>
    /// Reconciles the pack spec's products by Id, using the same delete, insert, update order as
    /// the other Sync methods.
    /// </summary>
    private async Task SyncPackSpecProducts(PackSpec packSpec, List<PackSpecProduct> packSpecProducts)
    {
        var currentPackSpecProducts = await _packSpecProductRepository.GetByPackSpecIdAsync(packSpec.Id!.Value);
        // Records to add: no ID yet
        var recordsToAdd = packSpecProducts.Where(ps => ps.Id == null).ToList();
        // Records to update: with an ID
        var recordsToUpdate = packSpecProducts.Where(ps => ps.Id != null).ToList();
        // Records to delete: currentIds not in received IDs
        var recordsToDelete = currentPackSpecProducts.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();
        // Delete
        foreach (var packSpecProduct in recordsToDelete)
        {
            await _packSpecProductRepository.DeleteAsync(packSpecProduct);
        }
        // Save
        foreach (var packSpecProduct in recordsToAdd)
        {
            packSpecProduct.PackSpecId = packSpec.Id;
            await SavePackSpecProductAsync(packSpecProduct);
        }
        foreach (var packSpecProduct in recordsToUpdate)
        {
            packSpecProduct.PackSpecId = packSpec.Id;
            await SavePackSpecProductAsync(packSpecProduct);
        }
    }

    /// <summary>
    /// Applies the same reference handling as SavePackSpecMaterialAsync to Product, QuantityUOM and
    /// TotalQuantityUOM. A reference that is present always overwrites the key sent with it.
    /// </summary>
    public async Task SavePackSpecProductAsync(PackSpecProduct packSpecProduct)
    {
        // Reset navigation
        packSpecProduct.PackSpec = null;
        if (packSpecProduct.Product != null)
        {
            // Set FK and reset navigation
            packSpecProduct.ProductId = packSpecProduct.Product.Id;
            packSpecProduct.Product = null;
        }
        if (packSpecProduct.QuantityUOM != null)
        {
            // Set FK and reset navigation
            packSpecProduct.QuantityUOMId = packSpecProduct.QuantityUOM.Id;
            packSpecProduct.QuantityUOM = null;
        }
        if (packSpecProduct.TotalQuantityUOM != null)
        {
            // Set FK and reset navigation
            packSpecProduct.TotalQuantityUOMId = packSpecProduct.TotalQuantityUOM.Id;
            packSpecProduct.TotalQuantityUOM = null;
        }
        if (packSpecProduct.Id == null)
        {
            // Insert
            await _packSpecProductRepository.AddAsync(packSpecProduct);
        }
        else
        {
            // Update
            await _packSpecProductRepository.UpdateAsync(packSpecProduct);
        }
    }
}
