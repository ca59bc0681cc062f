/*
 * Repository for TerminalTemplate entities that relies on the base repository for all queries. The
 * constructor makes Name the only search field and sorts results by Name ascending by default.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBTerminalTemplateRepository : DBBaseEntityRepository<TerminalTemplate>, ITerminalTemplateRepository
    {
        protected sealed override Expression<Func<TerminalTemplate, object>>[] SearchFields { get; init; }

        public DBTerminalTemplateRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Name
            ];
            DefaultOrder = [new OrderCriterion<TerminalTemplate>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
