/*
 * Serves DocumentType entities through DBBaseEntityService and stores the type repository as well
 * as passing it to the base constructor.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBDocumentTypeService : DBBaseEntityService<DocumentType>, IDocumentTypeService
{
  private readonly IDocumentTypeRepository _documentTypeRepository;

  public DBDocumentTypeService(
    AppDbContext dbContext,
    IDocumentTypeRepository documentTypeRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, documentTypeRepository, entityEventStore)
  {
    _documentTypeRepository = documentTypeRepository;
  }
}
