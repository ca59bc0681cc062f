using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IDocumentTypeService
    {
        /// <summary>
        /// Returns all items.
        /// </summary>
        /// <returns></returns>
        public Task<List<DocumentType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);


        /// <summary>
        /// Returns a list of documentTypes that were created or modified after a certain date/time
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public Task<List<DocumentType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    }
}
