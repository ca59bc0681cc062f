/*
 * Unit-of-measure service on the generic base service, adding a lookup of the system base unit.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;

namespace Shared.DB.Services
{
    public class DBUOMService(AppDbContext dbContext, IUOMRepository uomRepository, IEntityEventStore entityEventStore) : DBBaseEntityService<UOM>(dbContext, uomRepository, entityEventStore), Shared.Interfaces.IUOMService
    {
        public async Task<UOM?> GetSystemBaseUnitAsync(string[]? includes = null)
        {
            // Loads all units and returns the first flagged one; First throws
            // InvalidOperationException when none is flagged.
            var uoms = await GetAllAsync();
            return uoms.First(u => u.IsSystemBaseUnit);
        }
    }
}
