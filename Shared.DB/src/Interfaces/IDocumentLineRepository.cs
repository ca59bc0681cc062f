/*
 * Extends the base repository for DocumentLine with the list of lines for one document id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IDocumentLineRepository : IBaseEntityRepository<DocumentLine>
{
  Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null);
}
