/*
 * Repository for TerminalPrinter rows that gives the base class Name as its single search field.
 * GetByTerminalIdAsync returns the printers of one terminal, with optional includes, as untracked
 * entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBTerminalPrinterRepository : DBBaseEntityRepository<TerminalPrinter>, ITerminalPrinterRepository
{
    protected sealed override Expression<Func<TerminalPrinter, object>>[] SearchFields { get; init; }

    public DBTerminalPrinterRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = new Expression<Func<TerminalPrinter, object>>[]
        {
            c => c.Name,
        };
    }

    public async Task<List<TerminalPrinter>> GetByTerminalIdAsync(Guid terminalId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Filters on TerminalId only; a terminal with no printers gives an empty list.
        return await query.Where(d => d.TerminalId == terminalId).ToListAsync();

    }
}
