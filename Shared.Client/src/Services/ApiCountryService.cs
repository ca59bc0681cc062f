/*
 * Reads all countries, or one country by two-letter ISO code, by forwarding each call and its
 * arguments to the API client's hub.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiCountryService : ICountryService
{
    private readonly IApiClient _apiClient;

    public ApiCountryService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<Country>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        var countries = await _apiClient.Hub.Country_GetAllAsync(includes, includeDeleted);

        return countries;
    }

    /// <summary>
    /// The code is sent exactly as given, so any case handling or validation is left to the hub.
    /// </summary>
    public async Task<Country?> FindByIso2Async(string iso2, string[]? includes = null)
    {
        var country = await _apiClient.Hub.Country_FindByIso2Async(iso2, includes);

        return country;
    }
}
