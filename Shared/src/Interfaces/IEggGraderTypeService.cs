/*
 * Declares read-only async access to EggGraderType records: one by Guid, all of them, or those
 * past a DateTime cut-off. No writes are declared.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderTypeService
{
    Task<EggGraderType> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<EggGraderType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<EggGraderType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
}
