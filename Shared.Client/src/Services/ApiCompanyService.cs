/*
 * Reads and updates the single company record through the API client's hub. GetAsync takes no id,
 * and both methods return the hub's result with no change and no event.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiCompanyService : ICompanyService
{
    private readonly IApiClient _apiClient;

    public ApiCompanyService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<Company> GetAsync()
    {
        var result = await _apiClient.Hub.Company_GetAsync();

        return result;
    }
        
    public async Task<Company> UpdateAsync(Company company)
    {
        var result = await _apiClient.Hub.Company_UpdateAsync(company);

        return result;
    }
}
