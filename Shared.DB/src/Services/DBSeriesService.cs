/*
 * Series service built on DBBaseEntityService that adds a lookup by code, delegating it to the
 * same repository instance handed to the base constructor.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBSeriesService : DBBaseEntityService<Series>, ISeriesService
    {
        /// <summary>
        /// Kept with its ISeriesRepository type so that series-specific calls such as
        /// FindByCodeAsync are available.
        /// </summary>
        private readonly ISeriesRepository _seriesRepository;

        public DBSeriesService(
            AppDbContext dbContext,
            ISeriesRepository seriesRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, seriesRepository, entityEventStore)
        {
            _seriesRepository = seriesRepository;
        }

        /// <summary>
        /// Whatever the repository returns, including a no-match result, is passed back unchanged.
        /// </summary>
        public async Task<Series> FindByCodeAsync(string code, string[] includes = null)
        {
            return await _seriesRepository.FindByCodeAsync(code, includes);
        }
    }
}
