/*
 * Repository for CustomerAddress rows, exposed as the customer shipping address repository, that
 * sets no search fields and adds one untracked query: every address whose CustomerId matches.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBCustomerShippingAddressRepository : DBBaseEntityRepository<CustomerAddress>, ICustomerShippingAddressRepository {

    public DBCustomerShippingAddressRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [ ];
    }

    /// <summary>
    /// Includes are applied before the filter; a null array loads no related data and an unknown id
    /// gives an empty list.
    /// </summary>
    public async Task<List<CustomerAddress>> GetByCustomerIdAsync(Guid customerId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.CustomerId == customerId)
            .ToListAsync();
    }


}
