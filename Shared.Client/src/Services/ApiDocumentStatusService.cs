/*
 * Client-side document status lookup that forwards calls to the API client's Hub and memoises
 * GetAllAsync results in static dictionaries shared by every instance. GetAllAsync turns its
 * arguments into a normalised key and returns any stored list at once. Otherwise it takes a
 * per-key semaphore so that one caller fetches while the others wait and then read the stored
 * list. FindByCodeAsync and GetUpdatedSinceAsync go to the Hub on every call and neither read nor
 * fill the cache.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;
using System.Collections.Concurrent;

namespace Shared.Client.Services
{
    public class ApiDocumentStatusService : IDocumentStatusService
    {
        private readonly IApiClient _apiClient;

        public ApiDocumentStatusService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        public async Task<DocumentStatus> FindByCodeAsync(string code, string[]? includes = null)
        {
            return await _apiClient.Hub.DocumentStatus_FindByCodeAsync(code, includes);
        }

        // The first fetch per key (the includes/includeDeleted combination)
        // is cached and served to every later GetAllAsync call.
        private static readonly ConcurrentDictionary<string, List<DocumentStatus>> _cache = new();
        /// <summary>
        /// Holds one single-slot semaphore per key, created on first use and kept. Callers with
        /// different keys never block each other.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> _locks = new();

        public async Task<List<DocumentStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            var key = BuildCacheKey(includes, includeDeleted);

            if (_cache.TryGetValue(key, out var cached) && cached is not null)
                return cached;

            var gate = _locks.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                // Checked again under the lock because a caller that waited here may find that the
                // caller holding the gate has already stored the list.
                if (_cache.TryGetValue(key, out cached) && cached is not null)
                    return cached;

                var result = await _apiClient.Hub.DocumentStatus_GetAllAsync(includes, includeDeleted).ConfigureAwait(false);
                // A null reply is stored as an empty list, so it counts as cached and is not
                // fetched again. If the Hub call throws, nothing is stored and the finally block
                // still frees the gate, so the next call retries.
                _cache[key] = result ?? new List<DocumentStatus>();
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

        public async Task<List<DocumentStatus>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.DocumentStatus_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
    }
}
