/*
 * Reads Product entities through EF Core as untracked queries, on top of an inherited base
 * repository that supplies the entity set, the search and ordering helpers and the SearchFields
 * and DefaultOrder settings. Each public method builds a query in the same order: start from the
 * set without change tracking, add any string include paths, narrow by its own criteria or a
 * ProductFilter, then run it. Lookups return the first match or null, and list methods return
 * every match or one page of them. Listing and paging both sort by reference, and the count
 * applies the same search and filter as paging.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Common;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories;

public class DBProductRepository :
	DBBaseEntityRepository<Product>, IProductRepository
{


	public DBProductRepository(AppDbContext dbContext) : base(dbContext)
	{
		// Name, GTIN and Reference are the properties handed to the inherited search as
		// SearchFields.
		SearchFields = [
			c => c.Name,
			c => c.GTIN,
			c => c.Reference,
		];

		// Sorting by Reference ascending gives GetAllAsync and GetPaginatedAsync the same order on
		// every call, so Skip/Take pages do not shift between requests.
		DefaultOrder = [new(p => p.Reference, SortDirection.Ascending)];
	}

	public async Task<List<Product>> GetOfTypeAsync(
		Guid                productTypeId, 
		string[]            includes = null)
	{

		// Entities come back untracked, so changes made to them are not saved unless the caller
		// attaches them to a context.
		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();
		query = query
			.Where(entity => entity.ProductTypeId == productTypeId);

		// Each string is a navigation path for EF Core's string-based Include; a null array loads
		// no related data.
		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		List<Product> result = await query.ToListAsync();
		return result;

	}

	public async Task<Product> FindByReferenceAsync(
		string              reference,
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();
		query = query
			.Where(entity => entity.Reference == reference);

		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		// There is no ordering here, so when several products share a reference, which one is
		// returned is not fixed; no match gives null.
		Product returnedEntity = await query.FirstOrDefaultAsync();
		return returnedEntity;

	}

	public async Task<Product> FindByBarcodeAsync(
		string              barcode,
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();
		query = query
			.Where(entity => entity.Barcode == barcode);

		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		Product returnedEntity = await query.FirstOrDefaultAsync();
		return returnedEntity;

	}

	public async Task<Product> FindBySupplierReferenceAsync(
		Guid                supplierId,
		string              reference,
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();
		// A product matches only when one supplier link carries both this supplier id and this
		// reference on the same row.
		query = query
			.Where(entity => 
				entity.ProductSuppliers != null &&
				entity.ProductSuppliers.Any(ps => ps.SupplierId == supplierId && ps.SupplierReference == reference));

		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		Product returnedEntity = await query.FirstOrDefaultAsync();
		return returnedEntity;

	}

	public async Task<Product> FindBySupplierGTINAsync(
		Guid                supplierId,
		string              gtin,
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();

		// Both GTINs are brought to 14 digits before comparing: stored "12345678" becomes zeros14
		// + "12345678" (22 characters), and taking the last 14 gives "00000012345678", the same as
		// the input padded with PadLeft. A stored value longer than 14 keeps only its last 14
		// characters.
		var zeros14 = new string('0', 14);
		query = query
			.Where(entity => 
				entity.ProductSuppliers != null &&
				entity.ProductSuppliers.Any(ps => ps.SupplierId == supplierId && 
					(zeros14 + ps.GTIN).Substring((zeros14 + ps.GTIN).Length - 14, 14) == gtin.PadLeft(14, '0')));

		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		Product returnedEntity = await query.FirstOrDefaultAsync();
		return returnedEntity;

	}

	public async Task<Product> FindByPackagingGTINAsync(
		string              gtin,
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();
		// Unlike the supplier lookup, packaging GTINs are compared exactly, with no zero padding.
		query = query
			.Where(entity => 
				entity.ProductPackagings != null &&
				entity.ProductPackagings.Any(ps => ps.GTIN == gtin));

		if(includes != null)
			foreach(string include in includes)
				query = query.Include(include);

		Product returnedEntity = await query.FirstOrDefaultAsync();
		return returnedEntity;

	}

	/// <summary>
	/// Every criterion that is set adds one more Where, so they combine with AND. A non-null but
	/// empty Ids or ProductTypeIds list matches nothing, while an empty ExcludedIds list is
	/// skipped.
	/// </summary>
	private IQueryable<Product> ApplyFilters(
		IQueryable<Product>     query, 
		ProductFilter           filter)
	{
		if(filter is null)
			return query;
		if(filter.Ids is not null)
			query = query.Where(p => p.Id != null && filter.Ids.Contains(p.Id.Value));
		if(filter.ActivityStatusId is not null)
			query = query.Where(p => p.ActivityStatusId == filter.ActivityStatusId);
		if(filter.EggGradeId is not null)
			query = query.Where(p => p.EggGradeId == filter.EggGradeId);
		if(filter.EggProductionSystemId is not null)
			query = query.Where(p => p.EggProductionSystemId == filter.EggProductionSystemId);
		if(filter.ProductTypeIds is not null)
			query = query.Where(p => p.ProductTypeId != null && filter.ProductTypeIds.Contains(p.ProductTypeId.Value));
		if(filter.UOMId is not null)
			query = query.Where(p => p.UOMId == filter.UOMId);
		// HasBOM, HasProductPackaging and HasGtin each have three states: null leaves the query
		// unchanged, true requires at least one item or value, and false requires none.
		if(filter.HasBOM.HasValue)
		{
			if(filter.HasBOM.Value)
				query = query.Where(p => p.BOMs != null && p.BOMs.Any());
			else
				query = query.Where(p => p.BOMs == null || !p.BOMs.Any());
		}
		if(filter.HasProductPackaging.HasValue)
		{
			if(filter.HasProductPackaging.Value)
				query = query.Where(p => p.ProductPackagings != null && p.ProductPackagings.Any());
			else
				query = query.Where(p => p.ProductPackagings == null || !p.ProductPackagings.Any());
		}
		if(filter.HasGtin.HasValue)
		{
			// A GTIN that is only whitespace counts as missing.
			if(filter.HasGtin.Value)
				query = query.Where(p => !string.IsNullOrWhiteSpace(p.GTIN));
			else
				query = query.Where(p => string.IsNullOrWhiteSpace(p.GTIN));
		}
		if(filter.ExcludedIds != null && filter.ExcludedIds.Any())
			query = query.Where(p => p.Id != null && !filter.ExcludedIds.Contains(p.Id.Value));
		return query;
	}

	public async Task<List<Product>> GetAllAsync(
		ProductFilter       filter = null, 
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();

		if (includes != null) 
			foreach (string include in includes)
				query = query.Include(include);

		if (filter != null)
			query = ApplyFilters(query, filter);

		// Ordering is applied after filtering, so the sort covers only the rows that remain.
		query = ApplyOrderCriteria(query, DefaultOrder);

		List<Product> result = await query.ToListAsync();
		return result;

	}

	public async Task<int> GetCountAsync(
		string              search = null, 
		ProductFilter       filter = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();

		// The same search and filters as GetPaginatedAsync, so the count matches its pages.
		if(!String.IsNullOrWhiteSpace(search))
			query = ApplySearch(query, search);

		if (filter != null)
			query = ApplyFilters(query, filter);

		// Includes and ordering are left out because they do not change the number of rows.
		return await query.CountAsync();

	}

	public async Task<List<Product>> GetPaginatedAsync(
		int                 pageNumber, 
		int                 pageSize, 
		string              search = null, 
		ProductFilter       filter = null, 
		string[]            includes = null)
	{

		IQueryable<Product> query = _dbSet.AsNoTracking()
			.AsQueryable();

		if (includes != null) 
			foreach (string include in includes)
				query = query.Include(include);

		if(!String.IsNullOrWhiteSpace(search))
			query = ApplySearch(query, search);

		if (filter != null)
			query = ApplyFilters(query, filter);

		query = ApplyOrderCriteria(query, DefaultOrder);

		// pageNumber starts at 1: page 3 with size 20 skips 40 rows and takes the next 20, and
		// page 1 skips none.
		List<Product> result = await query.Skip((pageNumber - 1) * pageSize)
			.Take(pageSize)
			.ToListAsync();
		return result;

	}

}
