/*
 * Reads and writes EggGraderProductionSystemMapping records: a lookup by id, lists of all records,
 * of the records for one egg grader and of the records changed since a given time, plus separate
 * add, update and delete. Add and update return the mapping, while delete returns a bool.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderProductionSystemMappingService
{
    Task<EggGraderProductionSystemMapping> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<EggGraderProductionSystemMapping>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[] includes = null);
    Task<List<EggGraderProductionSystemMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    Task<EggGraderProductionSystemMapping> AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    Task<EggGraderProductionSystemMapping> UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    Task<bool> DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
}
