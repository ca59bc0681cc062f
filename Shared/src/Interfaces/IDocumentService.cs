/*
 * Defines document access: lookups by id, related document id or barcode, filtered lists and
 * counts, paging, and navigation within a document type and series. The navigation methods require
 * both a document type id and a series id and order the documents by the given criteria. The date
 * queries and the typed paging call take nullable ids, so either id can be left out. Writes cover
 * a status change by code, saving a single document and syncing a batch, each returning the
 * resulting documents.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Common;

namespace Shared.Interfaces
{
    public interface IDocumentService
    {
        /// <summary>
        /// Returns one item.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public Task<Document> FindByIdAsync(Guid id, string[] includes = null);
        public Task<Document> FindByRelatedDocumentIdAsync(Guid id, string[] includes = null);
        public Task<Document> FindByBarcodeAsync(string barcode, string[] includes = null);

        public Task<List<Document>> GetAllAsync(DocumentFilter filter= null, string[] includes = null, bool includeDeleted = false);

        /// <summary>
        /// Takes the same filter, includes and includeDeleted flag as GetAllAsync but returns only
        /// the number of matching documents.
        /// </summary>
        public Task<int> GetCountAsync(DocumentFilter filter = null, string[] includes = null, bool includeDeleted = false);

        /// <summary>
        /// Returns a list for one document id, whereas FindByRelatedDocumentIdAsync returns a
        /// single document.
        /// </summary>
        public Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[] includes = null); 

        /// <summary>
        /// seriesId has no default value, so callers must pass it explicitly, even as null;
        /// destinationLocationId can be omitted.
        /// </summary>
        public Task<List<Document>> GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId=null, string[] includes = null, bool includeDeleted = false);

        public Task<Document> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>> orderCriteria = null, string[] includes = null);
        public Task<Document> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>> orderCriteria = null, string[] includes = null);
        public Task<Document> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>> orderCriteria = null, string[] includes = null);
        public Task<Document> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>> orderCriteria = null, string[] includes = null);

        /// <summary>
        /// Returns the date of the last created document.
        /// </summary>
        public Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId);


        /// <summary>
        /// Returns the date of the last updated document.
        /// </summary>
        public Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId=null, bool includeDeleted = false);


        /// <summary>
        /// Returns the paginated items.
        /// </summary>
        public Task<PaginatedResult<Document>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null);
        /// <summary>
        /// Both ids are nullable here, unlike in GetFirstAsync and the other navigation methods,
        /// where they are required.
        /// </summary>
        public Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId,Guid? seriesId, int pageNumber, int pageSize, string search = null, string[] includes = null);

        /// <summary>
        /// Sets a new document status on an existing document
        /// </summary>
        public Task<Document> SetDocumentStatusAsync(Guid documentId, string documentStatusCode);

        /// <summary>
        /// Takes and returns a whole Document, while SetDocumentStatusAsync works from an id and a
        /// status code.
        /// </summary>
        public Task<Document> SaveDocumentAsync(Document document);

        /// <summary>
        /// Syncs multiple documents.
        /// </summary>
        /// <param name="documents"></param>
        /// <returns></returns>
        public Task<List<Document>> SyncManyAsync(List<Document> documents);
    }
}
