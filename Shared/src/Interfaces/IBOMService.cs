/*
 * Finds, lists, adds, updates and deletes BOM records, and also lists the BOMs for one product id;
 * deletion reports its outcome as a bool.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IBOMService
{
    Task<BOM> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<BOM>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<BOM>> GetByProductIdAsync(Guid productId, string[] includes = null);
    Task<BOM> AddAsync(BOM bom);
    Task<BOM> UpdateAsync(BOM bom);
    Task<bool> DeleteAsync(BOM bom);


}
