/*
 * Repository for users that adds lookups by username and by PIN code, and a check for PIN code
 * clashes. Every method builds a fresh untracked query from _dbSet, so the returned entities are
 * not tracked by the context. Search uses Username, Name and Email, and the default order is Name
 * ascending.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shared.DB.Repositories
{
    public class DBUserRepository : DBBaseEntityRepository<User>, IUserRepository
    {
        protected sealed override Expression<Func<User, object>>[] SearchFields { get; init; }

        public DBUserRepository(AppDbContext appDbContext) : base(appDbContext)
        {
            SearchFields = [
                c => c.Username,
                c => c.Name,
                c => c.Email,
            ];
            DefaultOrder = [new OrderCriterion<User>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Returns the first user whose Username equals the argument, or null. Whether the match is
        /// case-sensitive depends on the database column's collation.
        /// </summary>
        public async Task<User?> FindByUsernameAsync(string username, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.Username == username);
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

        /// <summary>
        /// Returns the first user whose PinCode equals the argument, or null. If several users
        /// share a PIN, which one comes back is not defined.
        /// </summary>
        public async Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.PinCode == pinCode);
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

        /// <summary>
        /// Tells whether any user other than userId already has this PIN. For example, when user X
        /// keeps its own PIN "1234", passing X's id ignores X's row and returns false unless
        /// another user has "1234". Without userId, every user is checked.
        /// </summary>
        public async Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.PinCode == pinCode);
            if (userId.HasValue)
            {
                query = query.Where(entity => entity.Id != userId.Value);
            }
            return await query.AnyAsync();
        }
    }
}
