/*
 * Binds the LotType entity to the generic base entity service, passing the shared database
 * context, the lot type repository and the entity event store to the base constructor.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBLotTypeService : DBBaseEntityService<LotType>, ILotTypeService
{

    private readonly ILotTypeRepository _lotTypeRepository;

    public DBLotTypeService(AppDbContext dbContext, ILotTypeRepository lotTypeRepository, IEntityEventStore entityEventStore) : base(dbContext, lotTypeRepository, entityEventStore)
    {
        _lotTypeRepository = lotTypeRepository;
    }
}
