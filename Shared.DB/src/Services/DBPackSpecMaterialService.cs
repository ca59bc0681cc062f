/*
 * Serves pack spec material entities by passing the database context, the pack spec material
 * repository and the event store to the shared entity service base, with no behavior of its own.
 */
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;

namespace Shared.DB.Services;

public class DBPackSpecMaterialService : DBBaseEntityService<PackSpecMaterial>, IPackSpecMaterialService
{
    public DBPackSpecMaterialService(
        Data.DbContexts.AppDbContext dbContext,
        IPackSpecMaterialRepository packSpecMaterialRepository,
        IEntityEventStore entityEventStore)
        : base(dbContext, packSpecMaterialRepository, entityEventStore)
    {
    }
}
