/*
 * Repository for terminals that adds two lookups to the inherited data access: a single terminal
 * by its code, and all terminals of a terminal type given by that type's code. Both build
 * untracked queries from _dbSet, add any include paths and filter with an exact match. Search uses
 * Code and Name, and the default order is Name ascending.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shared.DB.Repositories
{
    public class DBTerminalRepository : DBBaseEntityRepository<Terminal>, ITerminalRepository
    {
        protected sealed override Expression<Func<Terminal, object>>[] SearchFields { get; init; }

        public DBTerminalRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Code,
                c => c.Name,
            ];
            DefaultOrder = [new OrderCriterion<Terminal>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Returns the first untracked terminal with this Code, or null when none matches.
        /// </summary>
        public async Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.Code == code);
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
        /// Returns every terminal whose TerminalType code equals the argument, or an empty list
        /// when none does. No order is applied here, so the rows come back in whatever order the
        /// database returns them.
        /// </summary>
        public async Task<List<Terminal>> GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            // Terminals without a TerminalType never match, even when terminalTypeCode is null.
            query = query.Where(entity => entity.TerminalType != null && entity.TerminalType.Code == terminalTypeCode);
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            var entities = await query.ToListAsync();
            return entities;
        }
    }
}
