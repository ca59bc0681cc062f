using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IDocumentLineAllocationService
    {
        /// <summary>
        /// Returns all DocumentLineAllocation items.
        /// </summary>
        /// <param name="documentLineId"></param>
        /// <returns></returns>
        public Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[] includes = null);

    }
}
