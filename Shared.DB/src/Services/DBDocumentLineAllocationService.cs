/*
 * Serves DocumentLineAllocation entities through DBBaseEntityService. It keeps its own repository
 * reference so it can offer a lookup of allocations by document line.
 */
using Shared.DB.Interfaces;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.Interfaces;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBDocumentLineAllocationService :
  DBBaseEntityService<DocumentLineAllocation>,
  IDocumentLineAllocationService
{

  private readonly IDocumentLineAllocationRepository _documentLineAllocationRepository;

  public DBDocumentLineAllocationService(
    AppDbContext dbContext,
    IDocumentLineAllocationRepository documentLineAllocationRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, documentLineAllocationRepository, entityEventStore)
  {
    _documentLineAllocationRepository = documentLineAllocationRepository;
  }
  /// <summary>
  /// Returns the repository's allocations for the given document line and passes the include paths
  /// through unchanged.
  /// </summary>
  public async Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null) =>
    await _documentLineAllocationRepository.GetByDocumentLineIdAsync(documentLineId, includes);

}
