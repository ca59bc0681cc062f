/*
 * Extends the base repository for PackagingMaterialAllocation with GetByDocumentIdAsync, which
 * returns a list for one Guid argument.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackagingMaterialAllocationRepository : IBaseEntityRepository<PackagingMaterialAllocation>
{
  Task<List<PackagingMaterialAllocation>> GetByDocumentIdAsync(Guid documentLineId, string[]? includes = null);
}
