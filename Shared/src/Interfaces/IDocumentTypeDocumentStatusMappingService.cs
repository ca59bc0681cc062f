using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IDocumentTypeDocumentStatusMappingService
    {
        public Task<DocumentTypeDocumentStatusMapping> FindByIdAsync(Guid id, string[] includes = null);
        public Task<List<DocumentTypeDocumentStatusMapping>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
        /// <summary>
        /// Lists the statuses allowed for one document type.
        /// </summary>
        public Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[] includes = null);

        /// <summary>
        /// Returns a list of DocumentTypeDocumentStatusMapping that were created or modified after a certain date/time
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public Task<List<DocumentTypeDocumentStatusMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    }
}
