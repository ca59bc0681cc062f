using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGradeService
{
    /// <summary>
    /// Returns all items.
    /// </summary>
    /// <returns></returns>
    public Task<List<EggGrade>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

}
