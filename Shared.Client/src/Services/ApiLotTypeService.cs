/*
 * Serves lot types to client code, forwarding lookups to the hub but caching GetAllAsync results
 * in static dictionaries shared by every instance in the process. The cache key is built from the
 * normalized includes and the includeDeleted flag. A per-key semaphore makes concurrent first
 * calls for one key wait, so only one hub request fills that entry, and later calls return the
 * cached list without a hub round trip.
 */
using System.Collections.Concurrent;
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiLotTypeService : ILotTypeService
    {
        /// <summary>
        /// Holds one list per key; callers receive this same list instance, so changes one caller
        /// makes to it are seen by later callers.
        /// </summary>
        static readonly ConcurrentDictionary<string, List<LotType>> _cache =
            new ConcurrentDictionary<string, List<LotType>>();

        /// <summary>
        /// One single-slot semaphore per key, created on first demand and kept.
        /// </summary>
        static readonly ConcurrentDictionary<string, SemaphoreSlim> _locks =
            new ConcurrentDictionary<string, SemaphoreSlim>();

        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        public ApiLotTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<LotType> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.LotType_FindByIdAsync(id, includes);
        }

        public async Task<List<LotType>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            var key = BuildCacheKey(includes, includeDeleted);

            // 1) Fast return if cached
            if (_cache.TryGetValue(key, out var cached) && cached != null)
                return cached;

            // 2) Per-key locking to avoid dup triggers
            var gate = _locks.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                // double-check after acquiring lock
                if (_cache.TryGetValue(key, out var cached2) && cached2 != null)
                    return cached2;

                var fresh = await _apiClient.Hub.LotType_GetAllAsync(includes, includeDeleted).ConfigureAwait(false);
                // A null reply is stored as an empty list, so the fast path, which skips null
                // entries, returns it next time instead of calling the hub again.
                _cache[key] = fresh ?? new List<LotType>();
                return _cache[key];
            }
            finally
            {
                gate.Release();
            }
        }

        private static string BuildCacheKey(string[] includes, bool includeDeleted)
        {
            // Normalize includes: trim, drop empty, lowercase, ordered
            var incPart = includes == null || includes.Length == 0
                ? "<none>"
                : string.Join("|", includes
                    .Select(s => s?.Trim())
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => s!.ToLowerInvariant())
                    .OrderBy(s => s));

            return $"includes={incPart};includeDeleted={includeDeleted}";
        }

        /// <summary>
        /// Not cached, unlike GetAllAsync.
        /// </summary>
        public async Task<List<LotType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.LotType_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
    }
}
