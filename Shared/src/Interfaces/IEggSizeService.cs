/*
 * Declares async access to EggSize records: lookup by Guid, a full listing and save. First, last,
 * next and previous navigation is driven by an optional list of OrderCriterion<EggSize>.
 */
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IEggSizeService
    {
        Task<EggSize> FindByIdAsync(Guid eggSizeId, string[] includes = null);
        Task<List<EggSize>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
        Task<EggSize> GetFirstAsync(List<OrderCriterion<EggSize>> orderCriteria = null, string[] includes = null);
        Task<EggSize> GetLastAsync(List<OrderCriterion<EggSize>> orderCriteria = null, string[] includes = null);
        /// <summary>
        /// Next and previous are found relative to the record with currentId, under the ordering
        /// criteria passed in.
        /// </summary>
        Task<EggSize> GetNextAsync(Guid currentId, List<OrderCriterion<EggSize>> orderCriteria = null, string[] includes = null);
        Task<EggSize> GetPreviousAsync(Guid currentId, List<OrderCriterion<EggSize>> orderCriteria = null, string[] includes = null);
        Task<EggSize> SaveAsync(EggSize eggSize);
    }
}
