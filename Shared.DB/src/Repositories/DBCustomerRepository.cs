/*
 * Customer repository that reads customers without change tracking: all at once, one page at a
 * time, or one by code or VAT number. GetCountAsync and GetPaginatedAsync apply the same optional
 * text search and the same ApplyFilters, so a count matches the rows being paged; GetAllAsync uses
 * the filters but no search. ApplyFilters narrows by Active and by whether the customer has
 * pending EC documents, checked through a subquery on the context's Documents. Lists come back in
 * the default order, name ascending.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Shared.Data.Common;
using Shared.Data.Filters;

namespace Shared.DB.Repositories
{
    public class DBCustomerRepository : DBBaseEntityRepository<Customer>, ICustomerRepository
    {
        protected sealed override System.Linq.Expressions.Expression<Func<Customer, object>>[] SearchFields { get; init; }

        public DBCustomerRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = new Expression<Func<Customer, object>>[]
            {
                c => c.Code,
                c => c.VatNumber!,
                c => c.Name
            };

            DefaultOrder = new List<OrderCriterion<Customer>>
            {
                new OrderCriterion<Customer>(c => c.Name, SortDirection.Ascending),
            };
        }

        /// <summary>
        /// Each filter property left null is skipped, so a filter with nothing set returns the
        /// query unchanged.
        /// </summary>
        private IQueryable<Customer> ApplyFilters(IQueryable<Customer> query, CustomerFilter? filter)
        {
            // Apply filter logic if filter is not null

            if (filter != null)
            {
                if (filter.Active.HasValue)
                {
                    query = query.Where(p => p.Active == filter.Active);
                }

                if (filter.HasPendingOrders.HasValue)
                {
                    // A document counts as pending only when its type is ECId and its status is
                    // OpenId or ConfirmedId.
                    var validStatusId = new[] { DocumentStatus.OpenId, DocumentStatus.ConfirmedId };

                    // True keeps customers with at least one such document for their Id; false
                    // keeps those with none, including customers with no documents at all.
                    if(filter.HasPendingOrders.Value)
                        query = query.Where(c => _dbContext.Documents.Any(d => d.DocumentTypeId == DocumentType.ECId && validStatusId.Contains(d.DocumentStatusId!.Value) && d.CustomerId == c.Id));
                    else
                        query = query.Where(c => !_dbContext.Documents.Any(d => d.DocumentTypeId == DocumentType.ECId && validStatusId.Contains(d.DocumentStatusId!.Value) && d.CustomerId == c.Id));
                }
            }
            return query;
        }

        public async Task<List<Customer>> GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
                
            }

            // IgnoreQueryFilters turns off the model's global query filters, so rows they would
            // hide come back; the Where clauses added by ApplyFilters still apply.
            if (includeDeleted)
            {
                query = query.IgnoreQueryFilters();
            }

            // DefaultOrder is set in the constructor to name ascending.
            query = ApplyOrderCriteria(query, DefaultOrder);

            var result = await query.ToListAsync();

            return result;
        }

        /// <summary>
        /// Counts the rows GetPaginatedAsync pages through, with the same search and filter.
        /// </summary>
        public async Task<int> GetCountAsync(string? search = null, CustomerFilter? filter = null)
        {
            // No includes and no ordering, since neither changes the count; there is no
            // includeDeleted here, so the model's global query filters stay on.
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (!string.IsNullOrWhiteSpace(search))
            {
                query = ApplySearch(query, search);
            }

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            return await query.CountAsync();
        }

        /// <summary>
        /// pageNumber is 1-based: the query skips (pageNumber - 1) * pageSize rows and takes
        /// pageSize, so page 3 with size 20 returns rows 41 to 60 in name order; ordering comes
        /// before Skip so every page cuts the same sorted sequence.
        /// </summary>
        public async Task<List<Customer>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = null, string[]? includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            if (!string.IsNullOrWhiteSpace(search))
            {
                query = ApplySearch(query, search);
            }

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            // Apply default order
            query = ApplyOrderCriteria(query, DefaultOrder);

            // Apply pagination
            var result = await query.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync();

            return result;
        }

        /// <summary>
        /// Returns null when no customer has this code; with several matches, the unordered query
        /// does not fix which one comes back.
        /// </summary>
        public async Task<Customer?> FindByCodeAsync(string code, string[]? includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            query = query.Where(entity => entity.Code == code);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            var result = await query.FirstOrDefaultAsync();

            return result;
        }

        /// <summary>
        /// Same shape as FindByCodeAsync, matching VatNumber instead, and also null when nothing
        /// matches.
        /// </summary>
        public async Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            query = query.Where(entity => entity.VatNumber == vatNumber);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            var result = await query.FirstOrDefaultAsync();

            return result;
        }

    }
}
