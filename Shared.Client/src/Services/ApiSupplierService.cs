/*
 * Serves Supplier entities through the API client's hub. Finding, listing with an optional
 * SupplierFilter, paging and ordered navigation are forwarded with their arguments unchanged.
 * Writes also go straight to the hub, and unlike the Series and Terminal services this one holds
 * no event store, so no entity events are raised. SaveAsync picks add or update by whether the Id
 * has a value.
 */
using System;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiSupplierService : ISupplierService
{
    private readonly IApiClient _apiClient;

    public ApiSupplierService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<Supplier?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_FindByIdAsync(id, includes);
    }

    public async Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_FindByCodeAsync(code, includes);
    }

    /// <summary>
    /// The SupplierFilter, includes and includeDeleted flag go to the server as given. A null
    /// filter is also sent as is.
    /// </summary>
    public async Task<List<Supplier>> GetAllAsync(SupplierFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Supplier_GetAllAsync(filter, includes, includeDeleted);
    }

        public async Task<List<Supplier>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Supplier_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    /// <summary>
    /// search and supplierFilter both go to the server, so the two can narrow the same page request
    /// together.
    /// </summary>
    public async Task<PaginatedResult<Supplier>?> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, SupplierFilter? supplierFilter = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_GetPaginatedAsync(pageNumber, pageSize, search, supplierFilter, includes);
    }

    public async Task<Supplier?> GetFirstAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Supplier?> GetLastAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_GetLastAsync(orderCriteria, includes);
    }

    public async Task<Supplier?> GetNextAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<Supplier?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Supplier_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<Supplier?> AddAsync(Supplier supplier)
    {
        return await _apiClient.Hub.Supplier_AddAsync(supplier);
    }

    public async Task<Supplier?> UpdateAsync(Supplier supplier)
    {
        return await _apiClient.Hub.Supplier_UpdateAsync(supplier);
    }

    /// <summary>
    /// A missing Id is treated as new. For example, Id null goes to AddAsync, and any value goes to
    /// UpdateAsync.
    /// </summary>
    public async Task<Supplier?> SaveAsync(Supplier supplier)
    {
        if (!supplier.Id.HasValue)
        {
            return await AddAsync(supplier);
        }
        else
        {
            return await UpdateAsync(supplier);
        }
    }

    public async Task<bool> DeleteAsync(Supplier supplier)
    {
        return await _apiClient.Hub.Supplier_DeleteAsync(supplier);
    }

    /// <summary>
    /// The whole list is sent in one hub call, and the pair of counts the hub returns is passed
    /// back unchanged.
    /// </summary>
    public async Task<(int, int)> SaveManyAsync(List<Supplier> suppliers)
    {
        return await _apiClient.Hub.Supplier_SaveManyAsync(suppliers);
    }
}
