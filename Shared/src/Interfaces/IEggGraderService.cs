/*
 * Declares the async contract for EggGrader records: lookup by Guid or by code string, full and
 * paginated listings, listing by a DateTime cut-off, and add, update, save and delete operations
 * that each return a Task.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderService
{
    Task<EggGrader> FindByIdAsync(Guid id, string[] includes = null);
    Task<EggGrader> FindByCodeAsync(string code, string[] includes = null);
    Task<List<EggGrader>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<PaginatedResult<EggGrader>> GetPaginatedAsync(int pageNumber,int pageSize,string search=null,string[] includes = null);
    Task<List<EggGrader>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    Task<EggGrader> AddAsync(EggGrader eggGrader);
    Task<EggGrader> UpdateAsync(EggGrader eggGrader);
    Task<EggGrader> SaveAsync(EggGrader eggGrader);
    Task<bool> DeleteAsync(EggGrader eggGrader);
}
