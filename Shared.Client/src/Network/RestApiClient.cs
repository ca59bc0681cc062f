/*
 * Wraps an injected HttpClient and fixes its base address to a remote REST API.
 */
namespace Shared.Client.Network;


public class RestApiClient
{
    public RestApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
        _httpClient.BaseAddress = new Uri("https://swapi.dev/api/");
    }

    private readonly HttpClient _httpClient;
}
