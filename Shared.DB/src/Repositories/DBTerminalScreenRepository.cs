/*
 * Repository for TerminalScreen entities that adds nothing to the inherited data access beyond its
 * search fields, Id and Name. It sets no default order in the constructor.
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
    public class DBTerminalScreenRepository : DBBaseEntityRepository<TerminalScreen>, ITerminalScreenRepository
    {
        protected sealed override Expression<Func<TerminalScreen, object>>[] SearchFields { get; init; }

        public DBTerminalScreenRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Id,
                c => c.Name,
            ];
        }
    }
}
