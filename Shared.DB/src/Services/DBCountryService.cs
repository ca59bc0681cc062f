using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    /// <summary>
    /// Countries add a lookup by two-letter ISO code to the shared base service.
    /// </summary>
    public class DBCountryService : DBBaseEntityService<Country>, ICountryService
    {
        private readonly ICountryRepository _countryRepository;

        public DBCountryService(
            AppDbContext dbContext,
            ICountryRepository countryRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, countryRepository, entityEventStore)
        {
            _countryRepository = countryRepository;
        }

        /// <summary>
        /// Result and include handling come from the repository; null when no country has the code.
        /// </summary>
        public async Task<Country?> FindByIso2Async(string iso2, string[]? includes = null)
        {
            return await _countryRepository.FindByIso2Async(iso2, includes);
        }
    }
}
