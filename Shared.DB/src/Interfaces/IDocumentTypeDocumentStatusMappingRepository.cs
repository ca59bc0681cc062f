/*
 * Extends the base repository for DocumentTypeDocumentStatusMapping with the list of mappings that
 * belong to one document type id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IDocumentTypeDocumentStatusMappingRepository : IBaseEntityRepository<DocumentTypeDocumentStatusMapping>
{
  Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null);
}
