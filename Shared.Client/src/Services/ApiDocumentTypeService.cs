/*
 * Client-side document type lookup that forwards calls to the API client's Hub. GetAllAsync
 * results are memoised per normalised includes and includeDeleted key, in static dictionaries
 * shared by every instance. GetUpdatedSinceAsync bypasses the cache and calls the Hub every time.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;
using System.Collections.Concurrent;

namespace Shared.Client.Services
{
    public class ApiDocumentTypeService : IDocumentTypeService
    {
        private readonly IApiClient _apiClient;

        public ApiDocumentTypeService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        // The first fetch per key (the includes/includeDeleted combination)
        // is cached and served to every later GetAllAsync call.
        private static readonly ConcurrentDictionary<string, List<DocumentType>> _cache = new();
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> _locks = new();

        public async Task<List<DocumentType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            var key = BuildCacheKey(includes, includeDeleted);

            if (_cache.TryGetValue(key, out var cached) && cached is not null)
                return cached;

            // A gate is created once per key and kept. The first caller fetches, and later callers
            // with the same key wait, then find the stored list on the second check.
            var gate = _locks.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                if (_cache.TryGetValue(key, out cached) && cached is not null)
                    return cached;

                var result = await _apiClient.Hub.DocumentType_GetAllAsync(includes, includeDeleted).ConfigureAwait(false);
                _cache[key] = result ?? new List<DocumentType>();
                // Every caller with this key gets the same list instance. A null reply is kept as
                // an empty list and is not fetched again.
                return _cache[key];
            }
            finally
            {
                gate.Release();
            }
        }

        // Normalises the (trimmed, lower-cased, sorted) includes array into
        // one canonical cache key string so calls with the same set of
        // includes in different order/whitespace/casing hit the same entry.
        private static string BuildCacheKey(string[]? includes, bool includeDeleted)
        {
            var includesPart = includes is null || includes.Length == 0
                ? "<none>"
                : string.Join("|", includes
                    .Select(s => s?.Trim())
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => s!.ToLowerInvariant())
                    .Order());

            return $"includes={includesPart};includeDeleted={includeDeleted}";
        }
        public async Task<List<DocumentType>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.DocumentType_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
    }
}
