/*
 * Exposes ActivityStatus entities through DBBaseEntityService. It hands the database context, its
 * repository and the event store to the base constructor and adds nothing else.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBActivityStatusService : DBBaseEntityService<ActivityStatus>, IActivityStatusService
{
  public DBActivityStatusService(
    AppDbContext dbContext,
    IActivityStatusRepository activityStatusRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, activityStatusRepository, entityEventStore)
  {
  }
}
