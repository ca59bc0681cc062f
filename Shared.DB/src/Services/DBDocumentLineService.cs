/*
 * Serves DocumentLine entities through DBBaseEntityService. It keeps the line repository so it can
 * list the lines that belong to one document.
 */
using Shared.DB.Interfaces;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.Interfaces;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBDocumentLineService :
  DBBaseEntityService<DocumentLine>,
  IDocumentLineService
{

  private readonly IDocumentLineRepository _documentLineRepository;

  public DBDocumentLineService(
    AppDbContext dbContext,
    IDocumentLineRepository documentLineRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, documentLineRepository, entityEventStore)
  {
    _documentLineRepository = documentLineRepository;
  }
  /// <summary>
  /// Delegates to the repository with the document Id and the include paths unchanged.
  /// </summary>
  public async Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null) =>
    await _documentLineRepository.GetByDocumentIdAsync(documentId, includes);

}
