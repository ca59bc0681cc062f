using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface ICountryService
    {
        public Task<List<Country>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
        /// <summary>
        /// Looks up a country by its two-letter code.
        /// </summary>
        public Task<Country> FindByIso2Async(string iso2, string[] includes = null);
    }
}
