/*
 * Lists egg grader products, either all of them or those for one egg grader id, and saves one
 * product; there is no separate add, update or delete.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderProductService
{
    /// <summary>
    /// Returns all items.
    /// </summary>
    /// <returns></returns>
    public Task<List<EggGraderProduct>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    public Task<List<EggGraderProduct>> GetByEggGraderIdAsync(Guid eggGraderId, string[] includes = null);
    public Task<EggGraderProduct> SaveAsync(EggGraderProduct eggGraderProduct);
}
