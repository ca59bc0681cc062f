/*
 * Provides the egg grader product service on top of the shared entity service base. Lookups by egg
 * grader go straight to the repository. Adds and updates both pass through one private save step,
 * which wraps the repository write in its own database transaction. An event is raised only after
 * that transaction commits. If the write throws, the transaction is rolled back, the exception
 * propagates and no event is raised.
 */
using Microsoft.EntityFrameworkCore.Storage;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBEggGraderProductService : DBBaseEntityService<EggGraderProduct>, IEggGraderProductService
{
    /// <summary>
    /// Holds the same repository instance that is handed to the base constructor, kept under its
    /// specific interface so the egg grader lookup can be called.
    /// </summary>
    private readonly IEggGraderProductRepository _eggGraderProductRepository;

    public DBEggGraderProductService(
        Data.DbContexts.AppDbContext dbContext,
        IEggGraderProductRepository productRepository,
        IEntityEventStore entityEventStore) : base(dbContext, productRepository, entityEventStore)
    {
        _eggGraderProductRepository = productRepository;
    }

    public async Task<List<EggGraderProduct>> GetByEggGraderIdAsync(
        Guid eggGraderId,
        string[]? includes = null)
    {
        List<EggGraderProduct> eggGraderProducts = await _eggGraderProductRepository.GetByEggGraderIdAsync(eggGraderId, includes);

        return eggGraderProducts;
    }
    
    
    // Override Base Add
    public override async Task<EggGraderProduct> AddAsync(EggGraderProduct eggGraderProduct)
    {
        var result = await _saveAsync(eggGraderProduct);
        
        // Raise events
        await _entityEventStore.Raise(new EntityCreatedEvent<EggGraderProduct>(result));
        
        return result;
    }

    
    // Override Base Update
    public override async Task<EggGraderProduct> UpdateAsync(EggGraderProduct eggGraderProduct)
    {
        var result = await _saveAsync(eggGraderProduct);
        
        // Raise events
        await _entityEventStore.Raise(new EntityUpdatedEvent<EggGraderProduct>(result));
        
        return result;
    }
    
    
    // _saveAsync
    private async Task<EggGraderProduct> _saveAsync(EggGraderProduct eggGraderProduct)
    {
        // Use single transaction for all database operations
        using IDbContextTransaction transaction = await _dbContext.Database.BeginTransactionAsync();

        try
        {
            // Add or Update
            if (!eggGraderProduct.Id.HasValue)
            {
                // A missing Id means a new row. The entity returned by the repository replaces the
                // argument, so callers get that instance back.
                eggGraderProduct = await _eggGraderProductRepository.AddAsync(eggGraderProduct);
            }
            else
            {
                eggGraderProduct = await _eggGraderProductRepository.UpdateAsync(eggGraderProduct);
            }
            
            // Committing before returning means the event raised by the public method refers to
            // data that is already saved.
            await transaction.CommitAsync();

            return eggGraderProduct;
        }
        catch
        {
            await transaction.RollbackAsync();
            // Rethrowing keeps the original exception and its stack trace, and skips the event
            // raising in AddAsync and UpdateAsync.
            throw;
        }
    }
    
    

}
