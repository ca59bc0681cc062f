/*
 * Serves DocumentStatus entities through DBBaseEntityService. It adds one lookup by code that goes
 * straight to the status repository.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBDocumentStatusService : DBBaseEntityService<DocumentStatus>, IDocumentStatusService
{
  private readonly IDocumentStatusRepository _documentStatusRepository;

  public DBDocumentStatusService(
    AppDbContext dbContext,
    IDocumentStatusRepository documentStatusRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, documentStatusRepository, entityEventStore)
  {
    _documentStatusRepository = documentStatusRepository;
  }

  /// <summary>
  /// Returns the repository's match for the code, which is nullable when none is found.
  /// </summary>
  public async Task<DocumentStatus?> FindByCodeAsync(string code, string[]? includes = null) =>
    await _documentStatusRepository.FindByCodeAsync(code, includes);
}
