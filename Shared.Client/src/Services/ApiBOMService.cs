/*
 * Gives the client bill-of-materials lookups and changes. Each method passes its arguments
 * unchanged to the matching BOM method on the injected API client's hub and returns the hub's
 * result as it is.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiBOMService : IBOMService
{
    private readonly IApiClient _apiClient;

    public ApiBOMService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    /// <summary>
    /// The result is null when the hub returns no BOM for the id. Includes is passed through, so a
    /// null array leaves the choice of related data to the hub.
    /// </summary>
    public async Task<BOM?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.BOM_FindByIdAsync(id, includes);
        
        return result;
    }

    public async Task<List<BOM>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.BOM_GetAllAsync(includes, includeDeleted);

        return result;
    }

    public async Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null)
    {
        var result = await _apiClient.Hub.BOM_GetByProductIdAsync(productId, includes);

        return result;
    }
            
    public async Task<BOM> AddAsync(BOM bom)
    {
        var result = await _apiClient.Hub.BOM_AddAsync(bom);

        return result;
    }

    public async Task<BOM> UpdateAsync(BOM bom)
    {
        var result = await _apiClient.Hub.BOM_UpdateAsync(bom);

        return result;
    }

    public async Task<bool> DeleteAsync(BOM bom)
    {
        var result = await _apiClient.Hub.BOM_DeleteAsync(bom);

        return result;
    }
}
