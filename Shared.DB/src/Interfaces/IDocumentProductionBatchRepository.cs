/*
 * Extends the base repository for DocumentProductionBatch with a list lookup by one document id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IDocumentProductionBatchRepository : IBaseEntityRepository<DocumentProductionBatch>
{
  Task<List<DocumentProductionBatch>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null);
}
