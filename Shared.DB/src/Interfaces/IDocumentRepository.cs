/*
 * Extends the base repository for Document with queries scoped to a pair of document type and
 * series: counting, paging, navigation, the highest number and the latest date within a pair. It
 * also lists and counts documents under a DocumentFilter, and finds one document by barcode or by
 * a related document's id. Change-tracking reads can be narrowed by series and destination
 * location. The type and series ids are nullable on the count, paging and last-date methods but
 * required on GetMaxNumberAsync and the navigation overloads.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IDocumentRepository : IBaseEntityRepository<Document>
{
  Task<List<Document>> GetAllAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, string? search = null);
  Task<List<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null);
  Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null);
  Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null);
  Task<int> GetMaxNumberAsync(Guid typeId, Guid seriesId);
  Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId);
  /// <summary>
  /// This method and GetUpdatedSinceAsync take the same series, destination location and
  /// includeDeleted arguments, so a timestamp from one can be passed to the other over the same
  /// scope.
  /// </summary>
  Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false);
  Task<List<Document>> GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId = null, string[]? includes = null, bool includeDeleted = false);
  Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<Shared.Data.Common.OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
  Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<Shared.Data.Common.OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
  Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<Shared.Data.Common.OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
  Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<Shared.Data.Common.OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
}
