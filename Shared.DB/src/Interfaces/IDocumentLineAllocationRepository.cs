/*
 * Extends the base repository for DocumentLineAllocation with the list of allocations for one
 * document line id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IDocumentLineAllocationRepository : IBaseEntityRepository<DocumentLineAllocation>
{
  Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null);
}
