using Shared.DB.Interfaces;
using Shared.Interfaces;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Service for the mappings between document types and document statuses; adds a lookup by
/// document type.
/// </summary>
public class DBDocumentTypeDocumentStatusMappingService :
  DBBaseEntityService<DocumentTypeDocumentStatusMapping>,
  IDocumentTypeDocumentStatusMappingService
{

  private readonly IDocumentTypeDocumentStatusMappingRepository _documentTypeDocumentStatusMappingRepository;

  public DBDocumentTypeDocumentStatusMappingService(
    AppDbContext dbContext,
    IDocumentTypeDocumentStatusMappingRepository documentTypeDocumentStatusMappingRepository,
    IEntityEventStore entityEventStore
      ) : base(dbContext, documentTypeDocumentStatusMappingRepository, entityEventStore)
  {
    _documentTypeDocumentStatusMappingRepository = documentTypeDocumentStatusMappingRepository;
  }
  /// <summary>
  /// Returns all mappings of one document type, with optional related data.
  /// </summary>
  public async Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null) =>
    await _documentTypeDocumentStatusMappingRepository.GetByDocumentTypeIdAsync(documentTypeId, includes);

}
