/*
 * Repository for Employee rows that searches on Code and Name, orders by Name by default, and adds
 * a lookup of one employee by exact code. The lookup runs untracked and can load related data from
 * navigation paths given as strings.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using System.Linq.Expressions;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBEmployeeRepository : DBBaseEntityRepository<Employee>, IEmployeeRepository
    {
        protected sealed override Expression<Func<Employee, object>>[] SearchFields { get; init; }

        public DBEmployeeRepository(AppDbContext dbContext) : base(dbContext)
        {
            // Code and Name are the two columns handed to the inherited search logic.
            SearchFields = new Expression<Func<Employee, object>>[]
            {
                c => c.Code, c => c.Name
            };

            // Default ordering is alphabetical by Name, ascending.
            DefaultOrder = new List<OrderCriterion<Employee>>
            {
                new(c => c.Name, SortDirection.Ascending)
            };
        }

        /// <summary>
        /// Code must match exactly; case handling follows the database collation.
        /// FirstOrDefaultAsync yields null when no employee has the code, and with no ordering
        /// applied, which row comes back when several share a code is not fixed.
        /// </summary>
        public async Task<Employee> FindByCodeAsync(string code, string[]? includes = null)
        {
            IQueryable<Employee> query = _dbSet.AsQueryable().AsNoTracking();

            // Adiciona o filtro para a entidade desejada
            query = query.Where(entity => entity.Code == code);

            // Adiciona os includes baseados na chave
            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Retorna os dados filtrados e incluídos
            return await query.FirstOrDefaultAsync();
        }
    }
}
