using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for vehicles; searches match on the license plate and the model.
    /// </summary>
    public class DBVehicleRepository : DBBaseEntityRepository<Vehicle>, IVehicleRepository
    {
        protected sealed override Expression<Func<Vehicle, object>>[] SearchFields { get; init; }

        public DBVehicleRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c=>c.LicensePlate,
                c=>c.Model
            ];
            DefaultOrder = [new OrderCriterion<Vehicle>(c => c.LicensePlate, SortDirection.Ascending)];
        }

        /// <summary>
        /// Returns the first vehicle with this exact license plate, or null. The result is not
        /// tracked, so changes to it need to be attached before saving.
        /// </summary>
        public async Task<Vehicle?> FindByLicensePlateAsync(string licensePlate, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.LicensePlate == licensePlate);
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            var entity = await query.FirstOrDefaultAsync();
            return entity;
        }
    }
}
