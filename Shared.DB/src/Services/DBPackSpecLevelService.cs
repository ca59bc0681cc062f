/*
 * Serves pack spec levels through the shared entity service base, adding only a lookup of the
 * levels that belong to one pack spec.
 */
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;


namespace Shared.DB.Services;

public class DBPackSpecLevelService : DBBaseEntityService<PackSpecLevel>, IPackSpecLevelService
{
    /// <summary>
    /// Casts the base's repository on each access instead of storing a second field, relying on the
    /// constructor only accepting an IPackSpecLevelRepository.
    /// </summary>
    private IPackSpecLevelRepository _packSpecLevelRepository => (IPackSpecLevelRepository)_repository;
    
    public DBPackSpecLevelService(
        Data.DbContexts.AppDbContext dbContext,
        IPackSpecLevelRepository packSpecLevelRepository,
        IEntityEventStore entityEventStore) : base(dbContext, packSpecLevelRepository, entityEventStore)
    {
    }
    
    
    public async Task<List<PackSpecLevel>> GetByPackSpecIdAsync(
        Guid packSpecId,
        string[]? includes = null)
    {
        var levels = await _packSpecLevelRepository.GetByPackSpecIdAsync(packSpecId, includes);
    
        return levels;
    }

}
