using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IDocumentStatusService
    {
        /// <summary>
        /// Searches for a specific item by code
        /// </summary>
        /// <param name="code"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public Task<DocumentStatus> FindByCodeAsync(string code, string[] includes = null);
        /// <summary>
        /// Returns every status; mappings decide which ones apply to a document type.
        /// </summary>
        public Task<List<DocumentStatus>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

        /// <summary>
        /// Returns a list of documentStatuses that were created or modified after a certain date/time
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public Task<List<DocumentStatus>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    }
}
