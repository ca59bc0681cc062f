using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggDefectService
{
    /// <summary>
    /// Returns all items.
    /// </summary>
    /// <returns></returns>
    public Task<List<EggDefect>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

}
