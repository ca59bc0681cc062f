/*
 * Repository for TerminalTemplateScreen entities that inherits every query from the base
 * repository. It sets an empty array of search fields, so no property is listed for searching.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBTerminalTemplateScreenRepository : DBBaseEntityRepository<TerminalTemplateScreen>, ITerminalTemplateScreenRepository
    {
        protected sealed override Expression<Func<TerminalTemplateScreen, object>>[] SearchFields { get; init; }

        public DBTerminalTemplateScreenRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [];
        }
    }
}
