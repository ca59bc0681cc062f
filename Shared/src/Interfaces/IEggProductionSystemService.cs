/*
 * Declares read-only async listings of EggProductionSystem records: either all of them or those
 * past a DateTime cut-off.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggProductionSystemService
{
    Task<List<EggProductionSystem>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<EggProductionSystem>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
}
