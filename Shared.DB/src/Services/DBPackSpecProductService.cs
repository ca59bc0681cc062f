/*
 * Serves pack spec products through the shared entity service base. It adds a lookup of the pack
 * spec products that reference one product, which is passed straight to the repository with the
 * caller's includes.
 */
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBPackSpecProductService : DBBaseEntityService<PackSpecProduct>, IPackSpecProductService
{
    /// <summary>
    /// Holds the same repository the base receives, kept with its specific type for the product
    /// lookup.
    /// </summary>
    private IPackSpecProductRepository _packSpecProductRepository;
    
    public DBPackSpecProductService(
        Data.DbContexts.AppDbContext dbContext,
        IPackSpecProductRepository packSpecProductRepository,
        IEntityEventStore entityEventStore) : base(dbContext, packSpecProductRepository, entityEventStore)
    {
        _packSpecProductRepository = packSpecProductRepository;
    }
    
    
    public async Task<List<PackSpecProduct>> GetByProductIdAsync(
        Guid productId,
        string[]? includes = null)
    {
        var result = await _packSpecProductRepository.GetByProductIdAsync(productId, includes);
    
        return result;
    }

}
