/*
 * Declares the asynchronous calls a client uses to read and write the shared business entities,
 * with one region per entity. Most regions reuse a few shapes. Find calls return one nullable
 * entity, GetAll and GetUpdatedSince calls return lists, and GetPaginated calls return a
 * PaginatedResult. First, Last, Next and Previous calls step through records, and Add, Update,
 * Delete, Save, SaveMany or SyncMany calls write data. The interface declares no properties, so
 * paging and stepping context travels in the arguments of each call. The GetLastUpdatedAt and
 * GetUpdatedSince pairs let a caller read a timestamp and then ask only for rows changed after it.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;

namespace Shared.Interfaces;

/// <summary>
/// Every member returns a Task and is named with its entity as a prefix, so no two members share a
/// name. Keep names unique and avoid overloads when adding calls, because callers pick a member by
/// name alone.
/// </summary>
public interface IApiHub
{
    #region Release Management

    /// <summary>
    /// Both version calls return a non-nullable SemanticVersion, so neither can express "no
    /// version" through its return type.
    /// </summary>
    Task<NuGet.Versioning.SemanticVersion> Release_GetServerVersionAsync();
    /// <summary>
    /// The result has the same type as Release_GetServerVersionAsync, so a caller can compare the
    /// two to decide whether to call Release_ApplyServerUpdateAsync.
    /// </summary>
    Task<NuGet.Versioning.SemanticVersion> Release_CheckForServerUpdatesAsync();
    /// <summary>
    /// The bool result is the only success signal the signature offers; callers must check it
    /// rather than assume the update ran.
    /// </summary>
    Task<bool> Release_ApplyServerUpdateAsync(NuGet.Versioning.SemanticVersion version);

    #endregion

    #region Hub

    /// <summary>
    /// Returns terminal ids as Guids, the same key type that Terminal_FindByIdAsync and the print
    /// calls take.
    /// </summary>
    Task<List<Guid>> Hub_GetConnectedTerminalIdsAsync();

    #endregion

    #region Auth

    /// <summary>
    /// The result is a nullable tuple, so a failed login can come back as null instead of a User.
    /// Callers must null-check before reading either tuple item.
    /// </summary>
    Task<(User, string)?> Auth_Login(string username, string password);

    /// <summary>
    /// Same result shape as Auth_Login, so both login paths can share one caller-side handler.
    /// </summary>
    Task<(User, string)?> Auth_LoginWithPinCode(string pinCode);

    #endregion

    #region Address

    /// <summary>
    /// The includes and includeDeleted pattern recurs throughout. includes defaults to null, and
    /// includeDeleted defaults to false, so callers must pass true explicitly to ask for deleted
    /// rows.
    /// </summary>
    Task<List<Address>> Address_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region Activity Status

    /// <summary>
    /// Reference-data regions like this one expose only a GetAll call, with no key lookup and no
    /// paging. A caller that needs one item searches the returned list itself, and an empty list is
    /// a valid answer.
    /// </summary>
    Task<List<ActivityStatus>> ActivityStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region BOM

    /// <summary>
    /// Returns null when no BOM has the id. Like the other FindById calls, it has no includeDeleted
    /// flag, so the caller has no argument to ask for or exclude deleted rows in a key lookup.
    /// </summary>
    Task<BOM?> BOM_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<BOM>> BOM_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Narrows BOMs to one product and returns a list, which can be empty. Unlike BOM_GetAllAsync,
    /// it has no includeDeleted flag, so a caller that must see deleted BOMs for a product has to
    /// filter the GetAll result instead.
    /// </summary>
    Task<List<BOM>> BOM_GetByProductIdAsync(Guid productId, string[]? includes = null);
    /// <summary>
    /// Add and Update return the entity the call produced, or null. Callers keep the returned
    /// object rather than the one they passed, and read a null result as a write that produced
    /// nothing.
    /// </summary>
    Task<BOM?> BOM_AddAsync(BOM bom);
    Task<BOM?> BOM_UpdateAsync(BOM bom);
    /// <summary>
    /// Takes the whole BOM instead of its id, so a caller holding only an id must first load the
    /// BOM, for example with BOM_FindByIdAsync. The caller then checks the bool rather than assume
    /// the row is gone.
    /// </summary>
    Task<bool> BOM_DeleteAsync(BOM bom);

    #endregion

    #region Carrier

    /// <summary>
    /// A Carrier can be found by three keys: this Guid, a code string and a VAT number string. Each
    /// lookup returns at most one Carrier or null, so the code and VAT lookups cannot report
    /// several matches.
    /// </summary>
    Task<Carrier?> Carrier_FindByIdAsync(Guid id, string[]? includes = null);
    Task<Carrier?> Carrier_FindByCodeAsync(string code, string[]? includes = null);
    Task<Carrier?> Carrier_FindByVatNumberAsync(string vatNumber, string[]? includes = null);
    /// <summary>
    /// The Carrier region offers no last-updated call, so the caller must keep its own timestamp
    /// between pulls. Example: a pull finishing at 10:00 stores 10:00, and the next pull passes
    /// that value here to receive the carriers changed since then.
    /// </summary>
    Task<List<Carrier>> Carrier_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// filter is the first optional parameter. A positional caller that only wants includes or
    /// includeDeleted must pass null for filter first, or use named arguments.
    /// </summary>
    Task<List<Carrier>> Carrier_GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// pageNumber and pageSize have no defaults, and the signature does not fix whether pages count
    /// from 0 or 1. Example: with pageSize 20, a 1-based pageNumber 3 covers items 41 to 60, while
    /// a 0-based one covers 61 to 80.
    /// </summary>
    Task<PaginatedResult<Carrier>> Carrier_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = null, string[]? includes = null);
    /// <summary>
    /// Unlike the Get*First/Last/Next/Previous calls, this variant takes SerializableOrderCriterion
    /// rather than OrderCriterion&lt;Carrier&gt;. The two ordering types are not interchangeable at
    /// the call site.
    /// </summary>
    Task<PaginatedResult<Carrier>> Carrier_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<SerializableOrderCriterion>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Returns null when nothing matches, so callers stepping through records must treat null as
    /// the end of the sequence.
    /// </summary>
    Task<Carrier?> Carrier_GetFirstAsync(List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Pairs with Carrier_GetFirstAsync. Passing the same orderCriteria to both gives the two ends
    /// of one ordering, and passing different lists gives ends of two unrelated orderings.
    /// </summary>
    Task<Carrier?> Carrier_GetLastAsync(List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// currentId anchors the step. The same orderCriteria must be passed on each call, or "next" is
    /// measured against a different ordering.
    /// </summary>
    Task<Carrier?> Carrier_GetNextAsync(Guid currentId, List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Mirrors Carrier_GetNextAsync in the other direction, and a null result marks the start of
    /// the ordering. currentId should be a record that came back under the same orderCriteria, or
    /// the step has no defined anchor.
    /// </summary>
    Task<Carrier?> Carrier_GetPreviousAsync(Guid currentId, List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null);
    Task<Carrier?> Carrier_AddAsync(Carrier carrier);
    Task<Carrier?> Carrier_UpdateAsync(Carrier carrier);
    /// <summary>
    /// Delete returns only a bool and takes the full Carrier. A caller that holds just an id loads
    /// the entity through Carrier_FindByIdAsync before calling this.
    /// </summary>
    Task<bool> Carrier_DeleteAsync(Carrier carrier);
    /// <summary>
    /// Returns an unnamed pair of ints. Keep the item order when changing it, because callers read
    /// the items by position.
    /// </summary>
    Task<(int, int)> Carrier_SaveManyAsync(List<Carrier> carriers);

    #endregion

    #region Company

    /// <summary>
    /// Takes no key, so it returns a single record or null.
    /// </summary>
    Task<Company?> Company_GetAsync();
    /// <summary>
    /// The Company region has only this call and Company_GetAsync. An edit reads the record with
    /// Company_GetAsync, changes it and sends it here, and a null result leaves the caller without
    /// an updated copy.
    /// </summary>
    Task<Company?> Company_UpdateAsync(Company company);

    #endregion

    #region Country

    /// <summary>
    /// Countries are looked up by the iso2 string rather than a Guid, and this is the region's only
    /// single-record lookup. A null result means no country matched that string.
    /// </summary>
    Task<Country?> Country_FindByIso2Async(string iso2, string[]? includes = null);
    Task<List<Country>> Country_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region Customer

    /// <summary>
    /// The Customer region matches the Carrier region call for call, in the same parameter order,
    /// with CustomerFilter in place of CarrierFilter, so callers can drive both through the same
    /// handling.
    /// </summary>
    Task<Customer?> Customer_FindByIdAsync(Guid id, string[]? includes = null);
    Task<Customer?> Customer_FindByCodeAsync(string code, string[]? includes = null);
    Task<Customer?> Customer_FindByVatNumberAsync(string vatNumber, string[]? includes = null);
    /// <summary>
    /// As with Carrier, there is no last-updated call for Customer. The caller keeps the timestamp
    /// of its previous pull and passes it here to fetch only customers changed since.
    /// </summary>
    Task<List<Customer>> Customer_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<List<Customer>> Customer_GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes both a free-text search and a CustomerFilter, so the two narrowing arguments apply in
    /// the same call. Passing null for both leaves both unset, and only the page arguments shape
    /// the result.
    /// </summary>
    Task<PaginatedResult<Customer>> Customer_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = null, string[]? includes = null);
    /// <summary>
    /// Has the same ordering-type distinction as Carrier_GetPaginated2Async.
    /// </summary>
    Task<PaginatedResult<Customer>> Customer_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<SerializableOrderCriterion>? orderCriteria = null, string[]? includes = null);
    Task<Customer?> Customer_GetFirstAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null);
    Task<Customer?> Customer_GetLastAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null);
    Task<Customer?> Customer_GetNextAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null);
    Task<Customer?> Customer_GetPreviousAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null);
    Task<Customer?> Customer_AddAsync(Customer customer);
    Task<Customer?> Customer_UpdateAsync(Customer customer);
    Task<bool> Customer_DeleteAsync(Customer customer);
    /// <summary>
    /// Sends a whole list in one call and gets back only the unnamed pair of ints, so the result
    /// cannot say which individual customers were affected.
    /// </summary>
    Task<(int, int)> Customer_SaveManyAsync(List<Customer> customers);

    #endregion

    #region Document

    /// <summary>
    /// Returns the full matching list with no paging. The paginated Document calls return one page
    /// at a time when only part of a large set is needed.
    /// </summary>
    Task<List<Document>> Document_GetAllAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes the same filter and includeDeleted as Document_GetAllAsync, so a count and a list
    /// fetched with identical arguments describe the same set.
    /// </summary>
    Task<int> Document_GetCountAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes one document id yet returns a List, so a caller wanting one document must pick it from
    /// the list and handle an empty list. The result type does not mark which entry, if any,
    /// carries the id passed.
    /// </summary>
    Task<List<Document>> Document_GetDocumentWithRelatedList(Guid id, string[]? includes = null);
    /// <summary>
    /// Takes and returns a list. Callers should use the returned documents instead of the ones they
    /// sent.
    /// </summary>
    Task<List<Document>> Document_SyncManyAsync(List<Document> documents);
    /// <summary>
    /// Both ids are nullable here, while Document_GetFirstAsync and its siblings require them.
    /// </summary>
    Task<DateTime?> Document_GetLastDateAsync(Guid? documentTypeId, Guid? seriesId);
    /// <summary>
    /// The result is nullable, but Document_GetUpdatedSinceAsync takes a non-nullable DateTime.
    /// Callers must handle null before chaining the two.
    /// </summary>
    Task<DateTime?> Document_GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false);
    /// <summary>
    /// seriesId has no default, so every caller must pass it, even if the value is null.
    /// </summary>
    Task<List<Document>> Document_GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId = null, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Names its key documentId, while most FindById calls name it id. This matters only to callers
    /// that use named arguments.
    /// </summary>
    Task<Document?> Document_FindByIdAsync(Guid documentId, string[]? includes = null);
    /// <summary>
    /// Looks up by a barcode string and returns at most one Document, or null when nothing matches.
    /// Product_FindByBarcodeAsync takes the same kind of string, so a scanned code can be tried
    /// against both.
    /// </summary>
    Task<Document?> Document_FindByBarcodeAsync(string barcode, string[]? includes = null);
    /// <summary>
    /// Returns a single Document or null for a related document's id, whereas
    /// Document_GetDocumentWithRelatedList returns a list for an id. Pick the call by whether one
    /// or many results are expected.
    /// </summary>
    Task<Document?> Document_FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Has no type or series arguments, so its pages cannot be narrowed that way.
    /// Document_GetPaginatedOfTypeAndSeriesAsync is the variant that takes both ids.
    /// </summary>
    Task<PaginatedResult<Document>> Document_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    /// <summary>
    /// This call names its include list includeProperties, while most other calls use includes.
    /// Named-argument callers must use the right name.
    /// </summary>
    Task<PaginatedResult<Document>> Document_GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

    /// <summary>
    /// documentTypeId and seriesId are required Guids here, which scopes navigation to one type and
    /// series. Contrast Document_GetPaginatedOfTypeAndSeriesAsync, where both are nullable.
    /// </summary>
    Task<Document?> Document_GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Together with Document_GetFirstAsync, this gives the two ends of the documents of one type
    /// and series. A null from either means no document of that type and series matched.
    /// </summary>
    Task<Document?> Document_GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Example: to step forward through series S of type T, pass T, S and the id of the current
    /// document on every call. Changing T or S between calls steps within a different set, and a
    /// null result marks the end.
    /// </summary>
    Task<Document?> Document_GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// Same rules as Document_GetNextAsync in reverse, and a null result marks the first document
    /// of that type and series.
    /// </summary>
    Task<Document?> Document_GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);

    /// <summary>
    /// The status is passed as a string code, not an id, and matches the key of
    /// DocumentStatus_FindByCodeAsync.
    /// </summary>
    Task<Document?> Document_SetDocumentStatusAsync(Guid documentId, string documentStatusCode);
    /// <summary>
    /// The Document region has no Add or Update call. A single document is written through this
    /// call, and many at once through Document_SyncManyAsync. The caller keeps the returned
    /// Document and reads null as a save that produced nothing.
    /// </summary>
    Task<Document?> Document_SaveDocumentAsync(Document document);

    #endregion

    #region DocumentLine

    /// <summary>
    /// Lines are read only through their parent document's id, and an empty list is a valid result.
    /// Writes go one line at a time through DocumentLine_AddAsync and DocumentLine_UpdateAsync.
    /// </summary>
    Task<List<DocumentLine>> DocumentLine_GetByDocumentIdAsync(Guid documentId, string[]? includes = null);
    Task<DocumentLine?> DocumentLine_AddAsync(DocumentLine documentLine);
    /// <summary>
    /// Takes the whole DocumentLine. To change a line, fetch it with
    /// DocumentLine_GetByDocumentIdAsync, edit it, pass it here and keep the returned line, which
    /// can be null.
    /// </summary>
    Task<DocumentLine?> DocumentLine_UpdateAsync(DocumentLine documentLine);

    #endregion

    #region DocumentLineAllocation
    
    /// <summary>
    /// Allocations are reached only through a document line id. A caller walks from the document to
    /// its lines with DocumentLine_GetByDocumentIdAsync, then to each line's allocations. This
    /// region has no write call.
    /// </summary>
    Task<List<DocumentLineAllocation>> DocumentLineAllocation_GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null);
    
    #endregion

    #region DocumentType

    /// <summary>
    /// DocumentType offers only list reads. A cached list is loaded once here, then refreshed by
    /// passing the last pull time to DocumentType_GetUpdatedSinceAsync and merging the changed
    /// rows.
    /// </summary>
    Task<List<DocumentType>> DocumentType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<DocumentType>> DocumentType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region DocumentStatus

    /// <summary>
    /// Returns null for an unknown code. A caller can check a code here before passing the same
    /// string to Document_SetDocumentStatusAsync.
    /// </summary>
    Task<DocumentStatus?> DocumentStatus_FindByCodeAsync(string code, string[]? includes = null);
    Task<List<DocumentStatus>> DocumentStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region DocumentTypeDocumentStatusMapping

    Task<DocumentTypeDocumentStatusMapping?> DocumentTypeDocumentStatusMapping_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Returns the mappings of one document type as a list, which can be empty. It has no
    /// includeDeleted flag, unlike DocumentTypeDocumentStatusMapping_GetAllAsync.
    /// </summary>
    Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null);
    Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region Driver

    Task<Driver?> Driver_FindByIdAsync(Guid seriesId, string[]? includes = null);
    Task<List<Driver>> Driver_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<Driver>> Driver_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Driver paging names its include list includeProperties. Example: Driver_GetPaginatedAsync(1,
    /// 20, includes: x) does not compile, and the argument must be written as includeProperties: x.
    /// </summary>
    Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
    Task<Driver?> Driver_GetFirstAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null);
    Task<Driver?> Driver_GetLastAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null);
    Task<Driver?> Driver_GetNextAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null);
    Task<Driver?> Driver_GetPreviousAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null);
    Task<Driver?> Driver_AddAsync(Driver driver);
    Task<Driver?> Driver_UpdateAsync(Driver driver);
    Task<bool> Driver_DeleteAsync(Driver driver);
    /// <summary>
    /// Like the other SaveMany calls, it takes a whole list and returns the unnamed pair of ints.
    /// The caller cannot tell from the result which drivers were affected.
    /// </summary>
    Task<(int, int)> Driver_SaveManyAsync(List<Driver> drivers);

    #endregion

    #region EggGraderType

    Task<List<EggGraderType>> EggGraderType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<EggGraderType>> EggGraderType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Returns one EggGraderType or null. It sits beside two list reads, and the region has no
    /// write call.
    /// </summary>
    Task<EggGraderType?> EggGraderType_FindByIdAsync(Guid id, string[]? includes = null);

    #endregion

    #region EggGraderProductionSystemMapping

    Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Returns a list, so an egg grader can come back with several production system mappings or
    /// none. Each mapping in the list can be passed to the Update or Delete calls below it.
    /// </summary>
    Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(Guid id, string[]? includes = null);
    Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    /// <summary>
    /// Takes the whole mapping rather than an id. A caller deleting from a list returned by
    /// EggGraderProductionSystemMapping_GetByEggGraderIdAsync passes the list item directly.
    /// </summary>
    Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);


    #endregion

    #region EggGrader

    Task<List<EggGrader>> EggGrader_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<EggGrader>> EggGrader_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// EggGrader paging uses includeProperties for its include list, while EggGrader_FindByIdAsync
    /// and the GetAll calls use includes.
    /// </summary>
    Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
    Task<EggGrader?> EggGrader_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Looks up by a code string and returns at most one EggGrader, or null.
    /// </summary>
    Task<EggGrader?> EggGrader_FindByCodeAsync(string code, string[]? includes = null);
    Task<EggGrader?> EggGrader_AddAsync(EggGrader eggGrader);
    Task<EggGrader?> EggGrader_UpdateAsync(EggGrader eggGrader);
    /// <summary>
    /// Takes the full EggGrader. Whether rows that refer to it, such as mappings or runs keyed by
    /// egg grader id, are touched is not visible from the signature.
    /// </summary>
    Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader);

    #endregion

    #region EggGraderProduct

    Task<List<EggGraderProduct>> EggGraderProduct_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<EggGraderProduct>> EggGraderProduct_GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
    /// <summary>
    /// The only write in this region. One Save call stands in for separate Add and Update calls and
    /// returns the saved EggGraderProduct or null.
    /// </summary>
    Task<EggGraderProduct?> EggGraderProduct_SaveAsync(EggGraderProduct eggGraderProduct);

    #endregion

    #region EggDefect

    Task<List<EggDefect>> EggDefect_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region EggGrade

    Task<List<EggGrade>> EggGrade_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region EggProductionSystem

    /// <summary>
    /// Pairs with EggProductionSystem_GetUpdatedSinceAsync. A full read here seeds a local list,
    /// and later reads pass the last pull time to the UpdatedSince call.
    /// </summary>
    Task<List<EggProductionSystem>> EggProductionSystem_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion    

    #region EggSize

    /// <summary>
    /// EggSize offers key lookup, list, and First, Last, Next and Previous stepping. The stepping
    /// calls follow the same orderCriteria and currentId rules as the Carrier ones.
    /// </summary>
    Task<EggSize?> EggSize_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<EggSize>> EggSize_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<EggSize?> EggSize_GetFirstAsync(List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null);
    Task<EggSize?> EggSize_GetLastAsync(List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null);
    Task<EggSize?> EggSize_GetNextAsync(Guid currentId, List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null);
    Task<EggSize?> EggSize_GetPreviousAsync(Guid currentId, List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null);
    /// <summary>
    /// EggSize writes go through this single Save call instead of Add and Update. The caller keeps
    /// the returned EggSize and reads null as a save that produced nothing.
    /// </summary>
    Task<EggSize?> EggSize_SaveAsync(EggSize eggSize);

    #endregion

    #region Employee

    Task<Employee?> Employee_FindByIdAsync(Guid id, string[]? includes = null);

    /// <summary>
    /// Looks up by a code string and returns at most one Employee, or null.
    /// </summary>
    Task<Employee?> Employee_FindByCodeAsync(string code, string[]? includes = null);

    Task<List<Employee>> Employee_GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false);

    Task<List<Employee>> Employee_GetAllAsync(
        string[]? includes = null,
        bool includeDeleted = false);

    /// <summary>
    /// Unlike User, Driver and several other paging calls, Employee paging names its include list
    /// includes, not includeProperties.
    /// </summary>
    Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includes = null);

    Task<Employee?> Employee_GetFirstAsync(
        List<OrderCriterion<Employee>>? orderCriteria = null,
        string[]? includes = null);

    Task<Employee?> Employee_GetLastAsync(
        List<OrderCriterion<Employee>>? orderCriteria = null,
        string[]? includes = null);

    Task<Employee?> Employee_GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Employee>>? orderCriteria = null,
        string[]? includes = null);

    Task<Employee?> Employee_GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Employee>>? orderCriteria = null,
        string[]? includes = null);

    /// <summary>
    /// Add and Update each take one Employee and return it or null. Employee_SaveManyAsync takes a
    /// list and returns only the unnamed pair of ints.
    /// </summary>
    Task<Employee?> Employee_AddAsync(
        Employee employee);

    Task<Employee?> Employee_UpdateAsync(
        Employee employee);

    Task<bool> Employee_DeleteAsync(
        Employee employee);

    Task<(int, int)> Employee_SaveManyAsync(
        List<Employee> employee);

    #endregion

    #region HandlingUnit

    /// <summary>
    /// Looks up by a label code string rather than a Guid and returns at most one HandlingUnit, or
    /// null.
    /// </summary>
    Task<HandlingUnit?> HandlingUnit_FindByLabelCodeAsync(string labelCode, string[]? includes = null);

    /// <summary>
    /// filter comes first among the optional parameters. A caller that wants only deleted rows
    /// included must pass null for filter and includes, or name includeDeleted.
    /// </summary>
    Task<List<HandlingUnit>> HandlingUnit_GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false);

    /// <summary>
    /// Like Document_GetLastUpdatedAtAsync, this can return null, and
    /// HandlingUnit_GetUpdatedSinceAsync needs a non-null DateTime.
    /// </summary>
    Task<DateTime?> HandlingUnit_GetLastUpdatedAtAsync(HandlingUnitFilter? filter = null, bool includeDeleted = false);

    /// <summary>
    /// Pass the same filter used for HandlingUnit_GetLastUpdatedAtAsync, so the timestamp and the
    /// changed rows come from one set. Example: with filter F, read T; if T is null,
    /// HandlingUnit_GetAllAsync with F serves the first load, otherwise call this with T and F.
    /// </summary>
    Task<List<HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false);

    /// <summary>
    /// Takes any IEnumerable of ids. The result is a List, and its count can differ from the number
    /// of ids passed.
    /// </summary>
    Task<List<HandlingUnit>> HandlingUnit_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);

    /// <summary>
    /// Has the same list-in, list-out shape as the other SyncMany calls.
    /// </summary>
    Task<List<HandlingUnit>> HandlingUnit_SyncManyAsync(List<HandlingUnit> handlingUnits);

    #endregion

    #region HandlingUnitType

    Task<List<HandlingUnitType>> HandlingUnitType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Returns one HandlingUnitType or null. HandlingUnitType_GetAllAsync is declared first, and
    /// the order of members in a region has no effect on callers.
    /// </summary>
    Task<HandlingUnitType?> HandlingUnitType_FindByIdAsync(Guid id, string[]? includes = null);

    Task<List<HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false);

    /// <summary>
    /// HandlingUnitType paging uses includes for its include list and takes no filter, so only the
    /// search string narrows the pages.
    /// </summary>
    Task<PaginatedResult<HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includes = null);

    Task<HandlingUnitType?> HandlingUnitType_GetFirstAsync(
        List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
        string[]? includes = null);

    Task<HandlingUnitType?> HandlingUnitType_GetLastAsync(
        List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
        string[]? includes = null);

    Task<HandlingUnitType?> HandlingUnitType_GetNextAsync(
        Guid currentId,
        List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
        string[]? includes = null);

    Task<HandlingUnitType?> HandlingUnitType_GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
        string[]? includes = null);

    Task<HandlingUnitType?> HandlingUnitType_AddAsync(
        HandlingUnitType handlingUnitType);

    Task<HandlingUnitType?> HandlingUnitType_UpdateAsync(
        HandlingUnitType handlingUnitType);

    /// <summary>
    /// Takes the full HandlingUnitType and returns only a bool. A caller with just an id loads it
    /// through HandlingUnitType_FindByIdAsync first.
    /// </summary>
    Task<bool> HandlingUnitType_DeleteAsync(
        HandlingUnitType handlingUnitType);

    #endregion

    #region Inventory

    /// <summary>
    /// Raw and aggregated stock levels are separate calls with distinct result types, and both take
    /// the same optional InventoryFilter.
    /// </summary>
    Task<List<RawStockLevel>> Inventory_GetRawStockLevelsAsync(InventoryFilter? filter = null);

    /// <summary>
    /// Returns StockLevel rows, while Inventory_GetRawStockLevelsAsync returns RawStockLevel rows.
    /// Passing the same InventoryFilter to both lets a caller compare the two views of one set.
    /// </summary>
    Task<List<StockLevel>> Inventory_GetStockLevelsAsync(
        InventoryFilter? filter = null);

    /// <summary>
    /// productTypeId is optional. Leaving it null leaves the product-type argument unset for the
    /// whole location.
    /// </summary>
    Task<List<HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(
        Guid locationId,
        Guid? productTypeId = null,
        string[]? includes = null);

    /// <summary>
    /// Returns StockMovement rows for the filter. It shares InventoryFilter with the stock-level
    /// calls, so one filter object can drive both the balance and history views.
    /// </summary>
    Task<List<StockMovement>> Inventory_GetStockHistoryAsync(
        InventoryFilter? filter = null);

    /// <summary>
    /// The result type is non-nullable, so there is no null return for a product id with no data.
    /// </summary>
    Task<StockBalance> Inventory_GetStockBalanceAsync(
        Guid productId);
    
    /// <summary>
    /// Keyed by Guid, with decimal quantities. Callers must expect a requested id to be absent from
    /// the dictionary.
    /// </summary>
    Task<Dictionary<Guid, decimal>> Inventory_GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter? filter = null);

    /// <summary>
    /// Returns a list of ProductQuantity rather than a dictionary, so one product can appear more
    /// than once.
    /// </summary>
    Task<List<ProductQuantity>> Inventory_GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter? filter = null);

    #endregion

    #region Location

    Task<Location?> Location_FindByIdAsync(Guid id, string[]? includes = null);

    Task<List<Location>> Location_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    /// <summary>
    /// filter is the first optional parameter, so a positional caller that only needs includes must
    /// pass null for filter first.
    /// </summary>
    Task<List<Location>> Location_GetAllAsync(LocationFilter? filter = null, string[]? includes = null, bool includeDeleted = false);

    /// <summary>
    /// Location paging takes a LocationFilter and names its include list includeProperties, so
    /// named-argument callers must use includeProperties here but includes in
    /// Location_GetFirstAsync.
    /// </summary>
    Task<PaginatedResult<Location>> Location_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        LocationFilter? filter = null,
        string[]? includeProperties = null);

    Task<Location?> Location_GetFirstAsync(
        List<OrderCriterion<Location>>? orderCriteria = null,
        string[]? includes = null);

    Task<Location?> Location_GetLastAsync(
        List<OrderCriterion<Location>>? orderCriteria = null,
        string[]? includes = null);

    Task<Location?> Location_GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Location>>? orderCriteria = null,
        string[]? includes = null);

    Task<Location?> Location_GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Location>>? orderCriteria = null,
        string[]? includes = null);

    Task<Location?> Location_AddAsync(
        Location location);

    Task<Location?> Location_UpdateAsync(
        Location location);

    /// <summary>
    /// Takes the whole Location and returns only a bool. A caller holding an id loads it with
    /// Location_FindByIdAsync first.
    /// </summary>
    Task<bool> Location_DeleteAsync(
        Location location);

    #endregion

    #region LocationType

    /// <summary>
    /// Returns one LocationType or null. The region offers reads only, so location types are not
    /// written through this interface.
    /// </summary>
    Task<LocationType?> LocationType_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<LocationType>> LocationType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<LocationType>> LocationType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);



    #endregion


    #region Lot

    Task<Lot?> Lot_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Shares the shape of HandlingUnit_GetByIdsAsync. Results are matched back to the requested
    /// ids by each Lot's id, not by position, because the list need not line up with the input.
    /// </summary>
    Task<List<Lot>> Lot_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
    /// <summary>
    /// Unlike most GetAll calls, this one has no includeDeleted parameter.
    /// </summary>
    Task<List<Lot>> Lot_GetAllAsync(LotFilter? filter = null, string[]? includes = null);
    /// <summary>
    /// The nullable result follows the same rule as the other GetLastUpdatedAt calls before it is
    /// passed to Lot_GetUpdatedSinceAsync.
    /// </summary>
    Task<DateTime?> Lot_GetLastUpdatedAtAsync(LotFilter? filter = null, bool includeDeleted = false);
    /// <summary>
    /// Example: read T from Lot_GetLastUpdatedAtAsync with filter F. If T is null, Lot_GetAllAsync
    /// with F serves the first load; otherwise pass T and F here so the rows match the set the
    /// timestamp came from.
    /// </summary>
    Task<List<Lot>> Lot_GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<PaginatedResult<Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    /// <summary>
    /// Writes one Lot and returns it or null. Lot_SyncManyAsync below takes and returns a list for
    /// bulk writes.
    /// </summary>
    Task<Lot?> Lot_SaveAsync(Lot lot);
    Task<List<Lot>> Lot_SyncManyAsync(List<Lot> lots);

    #endregion

    #region LotSequenceCounter

    /// <summary>
    /// Both scoping ids are nullable while productionDate is required, so the date is always part
    /// of the request.
    /// </summary>
    Task<int> LotSequenceCounter_GetNextSequenceNumberAsync(Guid? seriesId, Guid? packingCenterLocationId, DateTime productionDate);

    #endregion

    #region LotType

    /// <summary>
    /// Returns one LotType or null. LotType offers reads only in this interface.
    /// </summary>
    Task<LotType?> LotType_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<LotType>> LotType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<LotType>> LotType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region PackagingMaterial

    /// <summary>
    /// Takes a PackSpecProduct object, a decimal quantity and a location id, not just an id. The
    /// caller must have the PackSpecProduct loaded.
    /// </summary>
    Task<List<PackagingMaterialStockModel>> PackagingMaterial_GetPackagingMaterialStockAsync(
        PackSpecProduct packSpecProduct, decimal quantity, Guid locationId);

    #endregion

    #region PackSpec

    Task<PackSpec?> PackSpec_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Looks up by a code string and returns at most one PackSpec, or null.
    /// </summary>
    Task<PackSpec?> PackSpec_FindByCodeAsync(string code, string[]? includes = null);
    Task<List<PackSpec>> PackSpec_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<PackSpec>> PackSpec_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<PaginatedResult<PackSpec>> PackSpec_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

    /// <summary>
    /// The PackSpec stepping calls follow the same orderCriteria and currentId rules as the Carrier
    /// stepping calls.
    /// </summary>
    Task<PackSpec?> PackSpec_GetFirstAsync(List<OrderCriterion<PackSpec>>? orderCriteria = null, string[]? includes = null);
    Task<PackSpec?> PackSpec_GetLastAsync(List<OrderCriterion<PackSpec>>? orderCriteria = null, string[]? includes = null);
    Task<PackSpec?> PackSpec_GetNextAsync(Guid currentId, List<OrderCriterion<PackSpec>>? orderCriteria = null, string[]? includes = null);
    Task<PackSpec?> PackSpec_GetPreviousAsync(Guid currentId, List<OrderCriterion<PackSpec>>? orderCriteria = null, string[]? includes = null);
    Task<PackSpec?> PackSpec_AddAsync(PackSpec packSpec);
    Task<PackSpec?> PackSpec_UpdateAsync(PackSpec packSpec);
    /// <summary>
    /// Takes the whole PackSpec and returns a bool that the caller checks, rather than assume the
    /// row was removed.
    /// </summary>
    Task<bool> PackSpec_DeleteAsync(PackSpec packSpec);

    #endregion

    #region PackSpecLevel

    Task<List<PackSpecLevel>> PackSpecLevel_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region PackSpecMaterial

    Task<List<PackSpecMaterial>> PackSpecMaterial_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region PackSpecProduct

    /// <summary>
    /// Returns the PackSpecProduct records for one product, which can be an empty list. An item
    /// from this list is what PackagingMaterial_GetPackagingMaterialStockAsync takes as its first
    /// argument.
    /// </summary>
    Task<List<PackSpecProduct>> PackSpecProduct_GetByProductIdAsync(Guid productId, string[]? includes = null);
    Task<List<PackSpecProduct>> PackSpecProduct_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    
    #endregion

    #region Product

    Task<Product?> Product_FindByIdAsync(Guid id, string[]? includes = null);

    /// <summary>
    /// Product has several single-result lookups by string: reference, barcode, supplier reference,
    /// supplier GTIN and packaging GTIN. Each returns at most one Product or null.
    /// </summary>
    Task<Product?> Product_FindByReferenceAsync(string reference, string[]? includes = null);
    Task<Product?> Product_FindByBarcodeAsync(string barcode, string[]? includes = null);

    // Find by Supplier specific Reference
    Task<Product?> Product_FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);
    // Find by Supplier specific GTIN
    Task<Product?> Product_FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);

    /// <summary>
    /// Unlike the supplier-specific GTIN lookup above, this one takes no supplier id.
    /// </summary>
    Task<Product?> Product_FindByPackagingGTINAsync(string gtin, string[]? includes = null);
    /// <summary>
    /// Like Lot_GetAllAsync, this has no includeDeleted parameter.
    /// </summary>
    Task<List<Product>> Product_GetAllAsync(ProductFilter? filter = null, string[]? includes = null);

    /// <summary>
    /// Narrows products by one product type Guid and has no includeDeleted flag.
    /// Product_GetAllAsync with a ProductFilter is the other way to narrow products.
    /// </summary>
    Task<List<Product>> Product_GetOfTypeAsync(Guid productTypeId, string[]? includes = null);
    
    Task<List<Product>> Product_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    
    /// <summary>
    /// Takes a ProductFilter and names its include list includeProperties, like Location and
    /// Supplier paging, so named-argument callers must use that name here.
    /// </summary>
    Task<PaginatedResult<Product>> Product_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        ProductFilter? filter = null,
        string[]? includeProperties = null);

    Task<Product?> Product_GetFirstAsync(
        List<OrderCriterion<Product>>? orderCriteria = null,
        string[]? includes = null);

    Task<Product?> Product_GetLastAsync(
        List<OrderCriterion<Product>>? orderCriteria = null,
        string[]? includes = null);

    Task<Product?> Product_GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Product>>? orderCriteria = null,
        string[]? includes = null);

    Task<Product?> Product_GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Product>>? orderCriteria = null,
        string[]? includes = null);

    Task<Product?> Product_AddAsync(
        Product product);

    Task<Product?> Product_UpdateAsync(
        Product product);

    Task<bool> Product_DeleteAsync(
        Product product);

    /// <summary>
    /// Takes a list and returns the unnamed pair of ints, with no per-product outcome.
    /// Product_AddAsync or Product_UpdateAsync give back each saved entity when that is needed.
    /// </summary>
    Task<(int, int)> Product_SaveManyAsync(
        List<Product> products);

    #endregion

    #region ProductHandlingUnitTypeMapping

    /// <summary>
    /// Takes a ProductHandlingUnitTypeMappingFilter first, then includes and includeDeleted,
    /// matching the filtered GetAll shape used for Location and Supplier.
    /// </summary>
    Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false);
    /// <summary>
    /// This mapping's paging takes no filter and uses includes, so only the search string narrows
    /// the pages.
    /// </summary>
    Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includes = null);
    Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_AddAsync(
        ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_UpdateAsync(
        ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    /// <summary>
    /// Takes the whole mapping and returns a bool. A caller with an id loads the mapping through
    /// ProductHandlingUnitTypeMapping_FindByIdAsync first.
    /// </summary>
    Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(
        ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

    #endregion

    #region ProductEggSizeMapping

    /// <summary>
    /// Takes an optional ProductEggSizeMappingFilter before includes and includeDeleted. Positional
    /// callers pass null for the filter to reach the later arguments.
    /// </summary>
    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(
        ProductEggSizeMappingFilter? filter = null,
        string[]? includes = null,
        bool includeDeleted = false);

    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false);

    Task<ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes = null);

    Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(Guid id, string[]? includes = null);

    Task<ProductEggSizeMapping?> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping);

    Task<ProductEggSizeMapping?> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping);

    /// <summary>
    /// Takes the whole mapping and returns a bool. Items from
    /// ProductEggSizeMapping_GetByProductIdAsync can be passed directly.
    /// </summary>
    Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping);

    #endregion

    #region ProductionBatch

    /// <summary>
    /// The region's only call. It writes one ProductionBatch and returns it or null, with no read
    /// call beside it.
    /// </summary>
    Task<ProductionBatch?> ProductionBatch_SaveAsync(ProductionBatch productionBatch);

    #endregion

    #region ProductPackaging

    Task<List<ProductPackaging>> ProductPackaging_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region ProductionOrder

    /// <summary>
    /// Returns one ProductionRun or null. The region is labelled ProductionOrder, but every member
    /// name uses ProductionRun.
    /// </summary>
    Task<ProductionRun?> ProductionRun_FindByIdAsync(Guid id, string[]? includes = null);

    /// <summary>
    /// Keyed by egg grader id, and returns at most one run or null.
    /// </summary>
    Task<ProductionRun?> ProductionRun_FindUnfinishedAsync(Guid eggGraderId, string[]? includes = null);

    Task<List<ProductionRun>> ProductionRun_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    /// <summary>
    /// Takes no egg grader id and returns a list, while ProductionRun_FindUnfinishedAsync narrows
    /// to one egg grader and returns at most one run. This call has no includeDeleted flag either.
    /// </summary>
    Task<List<ProductionRun>> ProductionRun_GetUnfinishedAsync(string[]? includes = null);

    /// <summary>
    /// Writes one ProductionRun and returns it or null. There are no separate Add and Update calls
    /// for runs.
    /// </summary>
    Task<ProductionRun?> ProductionRun_SaveAsync(ProductionRun productionRun);

    /// <summary>
    /// Takes the whole ProductionRun and returns a bool to check, rather than assume the run was
    /// removed.
    /// </summary>
    Task<bool> ProductionRun_DeleteAsync(ProductionRun productionRun);

    /// <summary>
    /// The product is identified by a GTIN string rather than an id, and the run by egg grader id.
    /// Returns null-able ProductionRun.
    /// </summary>
    Task<ProductionRun?> ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin);

    #endregion

    #region ProductionOrderStatus

    Task<List<ProductionRunStatus>> ProductionRunStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region ProductionOrderSupplyStatus

    Task<List<ProductionRunSupplyStatus>> ProductionRunSupplyStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    
    #endregion
    
    #region ProductionState

    Task<List<ProductionState>> ProductionState_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region ProductType

    /// <summary>
    /// ProductType is read only as a full list here, and Product_GetOfTypeAsync takes one of its
    /// ids to narrow products.
    /// </summary>
    Task<List<ProductType>> ProductType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region Series

    Task<Series?> Series_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Looks up by a code string and returns at most one Series, or null.
    /// </summary>
    Task<Series?> Series_FindByCodeAsync(string code, string[]? includes = null);
    Task<List<Series>> Series_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<Series>> Series_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Series paging names its include list includeProperties and takes no filter.
    /// </summary>
    Task<PaginatedResult<Series>> Series_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
    Task<Series?> Series_GetFirstAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null);
    Task<Series?> Series_GetLastAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null);
    Task<Series?> Series_GetNextAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null);
    Task<Series?> Series_GetPreviousAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null);
    Task<Series?> Series_AddAsync(Series series);
    Task<Series?> Series_UpdateAsync(Series series);
    /// <summary>
    /// Takes the whole Series and returns a bool. Documents and lots take series ids, and whether
    /// they are affected is not visible from this signature.
    /// </summary>
    Task<bool> Series_DeleteAsync(Series series);

    #endregion

    #region StockTrackingType

    Task<StockTrackingType?> StockTrackingType_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<StockTrackingType>> StockTrackingType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region Supplier

    Task<Supplier?> Supplier_FindByIdAsync(Guid id, string[]? includes = null);
    Task<Supplier?> Supplier_FindByCodeAsync(string code, string[]? includes = null);
    /// <summary>
    /// Takes a SupplierFilter as the first optional parameter, so positional callers pass null for
    /// it to reach includes or includeDeleted.
    /// </summary>
    Task<List<Supplier>> Supplier_GetAllAsync(SupplierFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
    Task<List<Supplier>> Supplier_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes both a free-text search and a SupplierFilter, and names its include list
    /// includeProperties.
    /// </summary>
    Task<PaginatedResult<Supplier>> Supplier_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, SupplierFilter? filter = null, string[]? includeProperties = null);
    Task<Supplier?> Supplier_GetFirstAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
    Task<Supplier?> Supplier_GetLastAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
    Task<Supplier?> Supplier_GetNextAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
    Task<Supplier?> Supplier_GetPreviousAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
    Task<Supplier?> Supplier_AddAsync(Supplier supplier);
    Task<Supplier?> Supplier_UpdateAsync(Supplier supplier);
    Task<bool> Supplier_DeleteAsync(Supplier supplier);
    /// <summary>
    /// Takes a list and returns the unnamed pair of ints, matching Carrier_SaveManyAsync and
    /// Customer_SaveManyAsync.
    /// </summary>
    Task<(int, int)> Supplier_SaveManyAsync(List<Supplier> suppliers);

    #endregion

    #region Terminal

    Task<Terminal?> Terminal_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Looks up by a code string and returns at most one Terminal, or null.
    /// </summary>
    Task<Terminal?> Terminal_FindByCodeAsync(string code, string[]? includes = null);
    Task<List<Terminal>> Terminal_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes a terminal type code string, not a TerminalType Guid, and returns a list that can be
    /// empty.
    /// </summary>
    Task<List<Terminal>> Terminal_GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null);
    Task<List<Terminal>> Terminal_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Terminal paging names its include list includeProperties and takes no filter.
    /// </summary>
    Task<PaginatedResult<Terminal>> Terminal_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
    Task<Terminal?> Terminal_GetFirstAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null);
    Task<Terminal?> Terminal_GetLastAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null);
    Task<Terminal?> Terminal_GetNextAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null);
    Task<Terminal?> Terminal_GetPreviousAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null);
    Task<Terminal?> Terminal_AddAsync(Terminal terminal);
    Task<Terminal?> Terminal_UpdateAsync(Terminal terminal);
    /// <summary>
    /// Takes the whole Terminal and returns a bool that the caller checks.
    /// </summary>
    Task<bool> Terminal_DeleteAsync(Terminal terminal);

    /// <summary>
    /// reportId is a string, matching the string id type of ReportFile_FindByIdAsync, not a Guid.
    /// numCopies is an int with no default.
    /// </summary>
    Task<bool> Terminal_PrintLabelsAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies);

    /// <summary>
    /// Takes the same parameters as Terminal_PrintLabelsAsync. Only the member name selects labels
    /// versus document output.
    /// </summary>
    Task<bool> Terminal_PrintDocumentAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies);

    #endregion

    #region TerminalScreen

    Task<List<TerminalScreen>> TerminalScreen_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region TerminalState

    /// <summary>
    /// TerminalState has Find, list reads, Add and Update, but no delete call in this region.
    /// </summary>
    Task<TerminalState?> TerminalState_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<TerminalState>> TerminalState_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<TerminalState>> TerminalState_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    Task<TerminalState?> TerminalState_AddAsync(TerminalState terminalState);
    /// <summary>
    /// Takes the whole TerminalState, and the caller keeps the returned state or reads null as an
    /// update that produced nothing.
    /// </summary>
    Task<TerminalState?> TerminalState_UpdateAsync(TerminalState terminalState);

    #endregion

    #region TerminalTemplate

    Task<List<TerminalTemplate>> TerminalTemplate_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// TerminalTemplate paging uses includes, not includeProperties, and takes no filter.
    /// </summary>
    Task<PaginatedResult<TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_FindByIdAsync(Guid id, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_GetFirstAsync(List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_GetLastAsync(List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_GetNextAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_GetPreviousAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
    Task<TerminalTemplate?> TerminalTemplate_AddAsync(TerminalTemplate terminalTemplate);
    Task<TerminalTemplate?> TerminalTemplate_UpdateAsync(TerminalTemplate terminalTemplate);
    /// <summary>
    /// Takes the whole TerminalTemplate and returns a bool.
    /// </summary>
    Task<bool> TerminalTemplate_DeleteAsync(TerminalTemplate terminalTemplate);

    #endregion

    #region TerminalTemplateScreen

    Task<List<TerminalTemplateScreen>> TerminalTemplateScreen_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region TerminalType

    Task<List<TerminalType>> TerminalType_GetAllAsync(string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region TerminalPrinter

    /// <summary>
    /// Lists TerminalPrinter rows across terminals with the usual includes and includeDeleted pair.
    /// TerminalPrinter_SyncAllAsync below works on one terminal at a time.
    /// </summary>
    Task<List<TerminalPrinter>> TerminalPrinter_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Takes printer names as strings for one terminal and returns the resulting TerminalPrinter
    /// list.
    /// </summary>
    Task<List<TerminalPrinter>> TerminalPrinter_SyncAllAsync(Guid terminalId, List<string> printers);

    #endregion

    #region TradeLot

    Task<List<TradeLot>> TradeLot_GetAllAsync(
        string[]? includes = null,
        bool includeDeleted = false);

    /// <summary>
    /// Returns one TradeLot or null by Guid, and TradeLot_FindByCodeAsync below does the same by
    /// code string.
    /// </summary>
    Task<TradeLot?> TradeLot_FindByIdAsync(Guid id, string[]? includes = null);

    Task<TradeLot?> TradeLot_FindByCodeAsync(string code, string[]? includes = null);

    /// <summary>
    /// The only TradeLot write. One Save call returns the TradeLot or null, and there is no delete
    /// in this region.
    /// </summary>
    Task<TradeLot?> TradeLot_SaveAsync(TradeLot tradeLot);

    #endregion

    #region UOM

    Task<UOM?> UOM_FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<UOM>> UOM_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<UOM>> UOM_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// UOM paging names its include list includeProperties and takes no filter.
    /// </summary>
    Task<PaginatedResult<UOM>> UOM_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
    Task<UOM?> UOM_GetFirstAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
    Task<UOM?> UOM_GetLastAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
    Task<UOM?> UOM_GetNextAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
    Task<UOM?> UOM_GetPreviousAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
    Task<UOM?> UOM_AddAsync(UOM uom);
    Task<UOM?> UOM_UpdateAsync(UOM uom);
    /// <summary>
    /// Takes the whole UOM and returns a bool that the caller checks.
    /// </summary>
    Task<bool> UOM_DeleteAsync(UOM uom);

    #endregion

    #region UOMCategory

    /// <summary>
    /// UOMCategory offers only list reads, refreshed through UOMCategory_GetUpdatedSinceAsync.
    /// </summary>
    Task<List<UOMCategory>> UOMCategory_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<UOMCategory>> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);

    #endregion

    #region User

    Task<List<User>> User_GetAllAsync(string[]? includes = null,
        bool includeDeleted = false);

    Task<User?> User_FindByIdAsync(Guid id, string[]? includes = null);

    /// <summary>
    /// Looks up by a username string and returns at most one User, or null. Auth_Login takes the
    /// same username together with a password.
    /// </summary>
    Task<User?> User_FindByUsernameAsync(string username, string[]? includes = null);

    /// <summary>
    /// Returns at most one User for a pin code string, or null. Auth_LoginWithPinCode takes the
    /// same string, and User_PinCodeExistsAsync answers only with a bool.
    /// </summary>
    Task<User?> User_FindByPinCodeAsync(string pinCode, string[]? includes = null);

    /// <summary>
    /// userId is optional. Passing it means the lookup carries a user id along with the pin code.
    /// </summary>
    Task<bool> User_PinCodeExistsAsync(string pinCode, Guid? userId = null);
    Task<List<User>> User_GetUpdatedSinceAsync(
        DateTime dateTime,
        string[]? includes = null,
        bool includeDeleted = false);

    /// <summary>
    /// User paging names its include list includeProperties and takes no filter.
    /// </summary>
    Task<PaginatedResult<User>> User_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includeProperties = null);

    Task<User?> User_GetFirstAsync(
        List<OrderCriterion<User>>? orderCriteria = null,
        string[]? includes = null);

    Task<User?> User_GetLastAsync(
        List<OrderCriterion<User>>? orderCriteria = null,
        string[]? includes = null);

    Task<User?> User_GetNextAsync(
        Guid currentId,
        List<OrderCriterion<User>>? orderCriteria = null,
        string[]? includes = null);

    Task<User?> User_GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<User>>? orderCriteria = null,
        string[]? includes = null);

    /// <summary>
    /// Add and Update each take one User and return it or null. The User region has no SaveMany
    /// call.
    /// </summary>
    Task<User?> User_AddAsync(
        User user);

    Task<User?> User_UpdateAsync(
        User user);

    /// <summary>
    /// Takes the whole User and returns a bool that the caller checks.
    /// </summary>
    Task<bool> User_DeleteAsync(
        User user);

    #endregion

    #region Vehicle
    
    Task<List<Vehicle>> Vehicle_GetAllAsync(string[]? includes = null, bool includeDeleted = false);
    Task<List<Vehicle>> Vehicle_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false);
    /// <summary>
    /// Vehicle paging names its include list includeProperties and takes no filter.
    /// </summary>
    Task<PaginatedResult<Vehicle>> Vehicle_GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includeProperties = null);
    Task<Vehicle?> Vehicle_FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Looks up by a license plate string and returns at most one Vehicle, or null.
    /// </summary>
    Task<Vehicle?> Vehicle_FindByLicensePlateAsync(string licensePlate, string[]? includes = null);
    Task<Vehicle?> Vehicle_GetFirstAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
    Task<Vehicle?> Vehicle_GetLastAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
    Task<Vehicle?> Vehicle_GetNextAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
    Task<Vehicle?> Vehicle_GetPreviousAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
    Task<Vehicle?> Vehicle_AddAsync(Vehicle vehicle);
    Task<Vehicle?> Vehicle_UpdateAsync(Vehicle vehicle);
    Task<bool> Vehicle_DeleteAsync(Vehicle vehicle);
    /// <summary>
    /// Takes a list and returns the unnamed pair of ints, with no per-vehicle result.
    /// </summary>
    Task<(int, int)> Vehicle_SaveManyAsync(List<Vehicle> vehicles);

    #endregion

    #region Report
    
    /// <summary>
    /// includeContent defaults to false, so callers must opt in to receive report content.
    /// </summary>
    Task<List<ReportFile>> ReportFile_GetAllAsync(bool includeContent = false);

    /// <summary>
    /// Takes the type id as a string and the same includeContent flag, which defaults to false.
    /// </summary>
    Task<List<ReportFile>> ReportFile_GetByTypeIdAsync(string typeId, bool includeContent = false);

    /// <summary>
    /// Unlike the other GetUpdatedSince calls, this one takes includeContent instead of includes
    /// and has no includeDeleted flag.
    /// </summary>
    Task<List<ReportFile>> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false);

    /// <summary>
    /// Report files are keyed by a string id, unlike the Guid keys used elsewhere.
    /// </summary>
    Task<ReportFile?> ReportFile_FindByIdAsync(string id, bool includeContent = false);

    /// <summary>
    /// Writes one ReportFile and returns it or null. The caller keeps the returned file, whose
    /// string id is the one ReportFile_FindByIdAsync and the print calls take.
    /// </summary>
    Task<ReportFile?> ReportFile_AddAsync(ReportFile reportFile);

    /// <summary>
    /// Takes the whole ReportFile, named report here, and returns it or null.
    /// </summary>
    Task<ReportFile?> ReportFile_UpdateAsync(ReportFile report);

    /// <summary>
    /// Takes the source id and a new name, and returns the created file or null.
    /// </summary>
    Task<ReportFile?> ReportFile_DuplicateAsync(string id, string name);

    /// <summary>
    /// Takes the whole ReportFile rather than its string id, so a caller holding an id loads the
    /// file with ReportFile_FindByIdAsync first. includeContent can stay false for that lookup.
    /// </summary>
    Task<bool> ReportFile_DeleteAsync(ReportFile reportFile);

    #endregion
}
