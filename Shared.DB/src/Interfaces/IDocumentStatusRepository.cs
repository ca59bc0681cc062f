/*
 * Extends the base repository for DocumentStatus with a single, nullable lookup by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IDocumentStatusRepository : IBaseEntityRepository<DocumentStatus>
{
  Task<DocumentStatus?> FindByCodeAsync(string barcode, string[]? includes = null);
}
