/*
 * Saves documents together with their lines, line allocations, packaging-material allocations and
 * production-batch links, and answers read queries that it mostly passes straight to the document
 * repository. SaveDocumentAsync is the main write path. It validates the document, turns attached
 * navigation objects into foreign keys, fills copied names and codes, and numbers new documents.
 * It then creates lots and handling units on demand and hands a stripped parent to
 * _SaveDocumentAsync, which writes the parent and then adds, updates or deletes each child
 * collection. SyncAsync and SyncManyAsync are a lighter path that writes only the parent, its
 * lines and its packaging allocations, and only when the incoming copy is newer. Both write paths
 * begin a transaction only when the context has none, so a caller's outer transaction decides
 * commit and rollback.
 */
using Microsoft.EntityFrameworkCore.Storage;
using Shared.Common;
using Shared.Common.Validators;
using Shared.Data;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Util;

namespace Shared.DB.Services;

/// <summary>
/// Builds on the generic entity service, whose _dbContext, _entityEventStore, AddAsync, UpdateAsync
/// and FindByIdAsync are used throughout but declared there.
/// </summary>
public class DBDocumentService : DBBaseEntityService<Document>, IDocumentService
{
    /// <summary>
    /// Repositories used for lookups while filling copied names and for writing child rows; each is
    /// assigned once in the constructor and never replaced.
    /// </summary>
    private readonly ICarrierRepository _carrierRepository;
    private readonly ICountryRepository _countryRepository;
    private readonly ICustomerRepository _customerRepository;
    private readonly IDocumentRepository _documentRepository;
    private readonly IDocumentLineRepository _documentLineRepository;
    private readonly IDocumentLineAllocationRepository _documentLineAllocationRepository;
    private readonly IDocumentProductionBatchRepository _documentProductionBatchRepository;
    private readonly IDocumentStatusRepository _documentStatusRepository;
    private readonly IDocumentStatusChangeRepository _documentStatusChangeRepository;
    private readonly IDocumentTypeRepository _documentTypeRepository;
    private readonly IDriverRepository _driverRepository;
    private readonly IEggProductionSystemRepository _eggProductionSystemRepository;
    private readonly IEmployeeRepository _employeeRepository;
    private readonly IHandlingUnitTypeRepository _handlingUnitTypeRepository;
    private readonly IHandlingUnitRepository _handlingUnitRepository;
    private readonly ILocationRepository _locationRepository;
    /// <summary>
    /// Lots are searched and saved through this service rather than a repository, both for
    /// allocation lots and for finished-product lots.
    /// </summary>
    private readonly ILotService _lotService;
    private readonly ILotTypeRepository _lotTypeRepository;
    private readonly IPackagingMaterialAllocationRepository _packagingMaterialAllocationRepository;
    private readonly IProductRepository _productRepository;
    private readonly ISeriesRepository _seriesRepository;
    private readonly ISupplierRepository _supplierRepository;
    private readonly ITradeLotRepository _tradeLotRepository;
    private readonly IUOMRepository _uomRepository;
    private readonly IVehicleRepository _vehicleRepository;
    /// <summary>
    /// One validator per service instance; AssertDocumentIsValid runs it before any other step of a
    /// save.
    /// </summary>
    private readonly DocumentValidator _documentValidator = new DocumentValidator();

    /// <summary>
    /// The document repository goes both to the base class and to _documentRepository, so base
    /// methods and the queries here read and write through the same repository.
    /// </summary>
    public DBDocumentService(
            AppDbContext dbContext,
            ICarrierRepository carrierRepository,
            ICountryRepository countryRepository,
            ICustomerRepository customerRepository,
            IDocumentRepository documentRepository,
            IDocumentLineRepository documentLineRepository,
            IDocumentLineAllocationRepository documentLineAllocationRepository,
            IDocumentProductionBatchRepository documentProductionBatchRepository,
            IDocumentStatusRepository documentStatusRepository,
            IDocumentStatusChangeRepository documentStatusChangeRepository,
            IDocumentTypeRepository documentTypeRepository,
            IDriverRepository driverRepository,
            IEggProductionSystemRepository eggProductionSystemRepository,
            IEmployeeRepository employeeRepository,
            IHandlingUnitRepository handlingUnitRepository,
            IHandlingUnitTypeRepository handlingUnitTypeRepository,
            ILocationRepository locationRepository,
            ILotService lotService,
            ILotTypeRepository lotTypeRepository,
            IPackagingMaterialAllocationRepository packagingMaterialAllocationRepository,
            IProductRepository productRepository,
            ISeriesRepository seriesRepository,
            ISupplierRepository supplierRepository,
            ITradeLotRepository tradeLotRepository,
            IUOMRepository uomRepository,
            IVehicleRepository vehicleRepository,
            IEntityEventStore entityEventStore) : base(dbContext, documentRepository, entityEventStore)
    {
        _carrierRepository = carrierRepository;
        _countryRepository = countryRepository;
        _customerRepository = customerRepository;
        _documentRepository = documentRepository;
        _documentLineRepository = documentLineRepository;
        _documentLineAllocationRepository = documentLineAllocationRepository;
        _documentProductionBatchRepository = documentProductionBatchRepository;
        _documentStatusRepository = documentStatusRepository;
        _documentStatusChangeRepository = documentStatusChangeRepository;
        _documentTypeRepository = documentTypeRepository;
        _eggProductionSystemRepository = eggProductionSystemRepository;
        _employeeRepository = employeeRepository;
        _driverRepository = driverRepository;
        _handlingUnitRepository = handlingUnitRepository;
        _handlingUnitTypeRepository = handlingUnitTypeRepository;
        _locationRepository = locationRepository;
        _lotService = lotService;
        _lotTypeRepository = lotTypeRepository;
        _packagingMaterialAllocationRepository = packagingMaterialAllocationRepository;
        _productRepository = productRepository;
        _seriesRepository = seriesRepository;
        _supplierRepository = supplierRepository;
        _tradeLotRepository = tradeLotRepository;
        _uomRepository = uomRepository;
        _vehicleRepository = vehicleRepository;
    }

    public async Task<List<Document>> GetAllAsync(
        DocumentFilter? filter = null,
        string[]? includes = null,
        bool includeDeleted = false)
    {
        var records = await _documentRepository.GetAllAsync(filter, includes, includeDeleted);
        return records;
    }

    /// <summary>
    /// Takes the same filter, includes and includeDeleted arguments as GetAllAsync, so a count and
    /// a list can be built from one filter.
    /// </summary>
    public async Task<int> GetCountAsync(
        DocumentFilter? filter = null,
        string[]? includes = null,
        bool includeDeleted = false)
    {
        var record = await _documentRepository.GetCountAsync(filter, includes, includeDeleted);
        return record;
    }

    /// <summary>
    /// Returns the documents that the given document's lines were derived from, each once, followed
    /// by the document itself as the last element.
    /// </summary>
    public async Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[]? includes = null)
    {
        var document = await _documentRepository.FindByIdAsync(id, includes);

        var documents = new List<Document>();
        // Walks the lines as loaded by FindByIdAsync with the given includes; only lines with an
        // OriginDocumentLineId add anything.
        foreach(var dl in document.DocumentLines)
        {
            if(dl.OriginDocumentLineId != null)
            {
                // Each origin line costs two lookups: the line itself, then its parent document
                // with the same includes, so the origin line must carry a DocumentId.
                var originDocumentLine = await _documentLineRepository.FindByIdAsync(dl.OriginDocumentLineId.Value);
                var relatedDoc = await _documentRepository.FindByIdAsync(originDocumentLine.DocumentId!.Value, includes);
                // Duplicates are dropped by Id, so three lines whose origins sit in documents X, X
                // and Y yield [X, Y], and then the requested document.
                if(!documents.Any(d => d.Id == relatedDoc.Id))
                {
                    documents.Add(relatedDoc);
                }
            }
        }

        // The requested document is always appended after the related ones, so callers can take
        // the last element as the document they asked for.
        documents.Add(document);
        
        return documents;
    }

    /// <summary>
    /// The next number is one more than the highest number the repository reports for this type and
    /// series pair, so a stored maximum of 41 gives 42.
    /// </summary>
    public async Task<int> GetNextNumber(Guid typeId, Guid seriesId)
    {
        var number = await _documentRepository.GetMaxNumberAsync(typeId, seriesId);
        return number + 1;
    }

    /// <summary>
    /// Pages are 1-based; pageNumber -1 selects the last page, and any out-of-range number is
    /// pulled back into 1..totalPages before the query runs.
    /// </summary>
    public async Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(
        Guid? documentTypeId, 
        Guid? seriesId, 
        int pageNumber, 
        int pageSize, 
        string? search = null, 
        string[]? includeProperties = null)
    {
        var totalItemCount = await _documentRepository.GetCountOfTypeAndSeriesAsync(documentTypeId, seriesId, search);
        // The decimal division rounds up partial pages: 45 items at 20 per page gives 2.25, so 3
        // pages. pageSize must be positive, since a zero divisor throws here.
        int totalPages = (int)Math.Ceiling((decimal)totalItemCount / pageSize);
        // With no matching items the count is 0, and the page count is raised to 1 so that page 1
        // stays a valid, empty page.
        if (totalPages <= 0)
        {
            totalPages = 1;
        }

        // Validate pageNumber
        if (pageNumber == -1)
        {
            // For example, 45 items at 20 per page turns -1 into page 3.
            pageNumber = totalPages;
        }
        // A request for page 7 of 3 is served as page 3.
        pageNumber = Math.Min(pageNumber, totalPages);
        // Covers 0 and negative numbers other than -1, and still holds when totalPages was raised
        // to 1.
        if (pageNumber < 1)
        {
            pageNumber = 1;
        }

        var items = new List<Document>();
        // A failing page query is written to the console and not rethrown, so the caller gets an
        // empty Items list alongside the real totals.
        try
        {
            items = await _documentRepository.GetPaginatedOfTypeAndSeriesAsync(documentTypeId, seriesId, pageNumber, pageSize, search, includeProperties);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }

        // CurrentPage reports the clamped page number, which can differ from the one requested.
        return new PaginatedResult<Document>
        {
            Items = items,
            TotalPages = totalPages,
            CurrentPage = pageNumber,
            PageSize = pageSize,
            TotalItems = totalItemCount
        };
    }

    public async Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
    {
        var lastDate = await _documentRepository.GetLastDateAsync(documentTypeId, seriesId);
        return lastDate;
    }

    /// <summary>
    /// Takes the same series, destination and includeDeleted arguments as GetUpdatedSinceAsync, so
    /// its result can be fed back as that method's dateTime.
    /// </summary>
    public async Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false)
    {
        var dateTime = await _documentRepository.GetLastUpdatedAtAsync(seriesId, destinationLocationId, includeDeleted);
        return dateTime;
    }

    /// <summary>
    /// Returns documents changed after dateTime, narrowed by series and, when given, destination
    /// location; the arguments go to the repository unchanged.
    /// </summary>
    public async Task<List<Document>> GetUpdatedSinceAsync(
        DateTime dateTime, 
        Guid? seriesId,
        Guid? destinationLocationId = null,
        string[]? includes = null, 
        bool includeDeleted = false)
    {
        var records = await _documentRepository.GetUpdatedSinceAsync(dateTime, seriesId, destinationLocationId, includes, includeDeleted);
        return records;
    }

    /// <summary>
    /// Barcodes take the form built in FillBarcode; the repository returns null when nothing
    /// matches.
    /// </summary>
    public async Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null)
    {
        var document = await _documentRepository.FindByBarcodeAsync(barcode, includes);
        return document;
    }

    public async Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
    {
        var document = await _documentRepository.FindByRelatedDocumentIdAsync(id, includes);
        return document;
    }

    /// <summary>
    /// First, last, next and previous all stay within one document type and series and pass the
    /// optional order criteria to the repository unchanged.
    /// </summary>
    public async Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var document = await _documentRepository.GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);
        return document;
    }

    public async Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var document = await _documentRepository.GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);
        return document;
    }

    /// <summary>
    /// currentId is the document the step starts from; next and previous depend on the same
    /// orderCriteria being passed each time.
    /// </summary>
    public async Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var document = await _documentRepository.GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        return document;
    }

    public async Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var document = await _documentRepository.GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        return document;
    }

    /// <summary>
    /// Changes only the status and writes it with the base UpdateAsync, so validation, copied
    /// fields and the DocumentStatusChange row written by _SaveDocumentAsync are all bypassed.
    /// </summary>
    public async Task<Document?> SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
    {
        var document = await FindByIdAsync(documentId);
        // The status is looked up by its code and must exist with an Id, since the Id is read with
        // a forced Value.
        var documentStatus = await _documentStatusRepository.FindByCodeAsync(documentStatusCode);
        // Both the navigation object and the foreign key are set so the two do not disagree when
        // the entity is updated.
        document.DocumentStatus = documentStatus;
        document.DocumentStatusId = documentStatus.Id!.Value;
        return await UpdateAsync(document);
    }

    /// <summary>
    /// Validates first, then resolves navigation objects to foreign keys. For type, status, series,
    /// supplier, customer, both locations, driver and vehicle, an Id that is already set is kept.
    /// For BOM, delivery address, egg grader, carrier, product and packaging, the attached object's
    /// Id always overwrites it. DocumentLines is made non-null here, and later steps such as
    /// AutoGenerateHandlingUnits depend on that.
    /// </summary>
    public async Task<Document> SaveDocumentAsync(Document document)
    {
        // Runs before any Id is copied, so a new document must arrive with its DocumentType and
        // Series objects attached, not just their Ids.
        await AssertDocumentIsValid(document);

        // BOM
        if(document.BOM != null)
            document.BOMId = document.BOM.Id;

        // Document > DocumentLines
        document.DocumentLines ??= new List<DocumentLine>();

        // Document > Document Type
        if(document.DocumentTypeId == null && document.DocumentType != null)
            document.DocumentTypeId = document.DocumentType.Id;

        // Document > Document Status
        if(document.DocumentStatusId == null && document.DocumentStatus != null)
            document.DocumentStatusId = document.DocumentStatus.Id;

        // Document > Series
        if(document.SeriesId == null && document.Series != null)
            document.SeriesId = document.Series.Id;

        // Document > Supplier
        if(document.SupplierId == null && document.Supplier != null)
            document.SupplierId = document.Supplier.Id;

        // Document > Customer
        if(document.CustomerId == null && document.Customer != null)
            document.CustomerId = document.Customer.Id;

        // Document > Delivery Customer Address
        if(document.DeliveryCustomerAddress != null)
            document.DeliveryCustomerAddressId = document.DeliveryCustomerAddress.Id;
 
        // Document > Origin Location
        if(document.OriginLocationId == null && document.OriginLocation != null)
            document.OriginLocationId = document.OriginLocation!.Id;

        // Document > Destination Location
        if(document.DestinationLocationId == null && document.DestinationLocation != null)
            document.DestinationLocationId = document.DestinationLocation!.Id;

        // Document > Egg Grader
        if(document.EggGrader != null)
            document.EggGraderId = document.EggGrader.Id;

        // Document > Carrier
        if(document.Carrier != null)
            document.CarrierId = document.Carrier.Id;

        // Document > Driver
        if(document.DriverId == null && document.Driver != null)
            document.DriverId = document.Driver!.Id;

        // Document > Product
        if(document.Product != null)
            document.ProductId = document.Product.Id;

        // Document > ProductPackaging
        if(document.ProductPackaging != null)
            document.ProductPackagingId = document.ProductPackaging.Id;

        // Document > Vehicle
        if(document.VehicleId == null && document.Vehicle != null)
            document.VehicleId = document.Vehicle!.Id;

        // Default, be sure to only commit transaction in outside scope
        await using var transaction = _dbContext.Database.CurrentTransaction == null ? 
            await _dbContext.Database.BeginTransactionAsync() : null;

        // A transaction is begun only when none is active, and is null otherwise. The commit and
        // rollback below therefore act only on a transaction this method opened; an outer caller
        // keeps control of its own.
        try
        {
            // Needs SeriesId and DocumentTypeId resolved above, and supplies the type and series
            // codes that FillBarcode uses for new documents.
            await FillRedundantFields(document);

            // A document without an Id is new; only new documents get a number and barcode, so
            // edits keep theirs.
            var isCreating = !document.Id.HasValue;
            if(isCreating)
            {
                // Number must be filled before the barcode, because the barcode ends with the
                // zero-padded number.
                await FillNumber(document);
                await FillBarcode(document);
            }

            // Lots, then handling units, are created before the document is written, so every
            // allocation already carries LotId and DestinationHandlingUnitId when it is saved.
            // Both kinds of row are written inside the same transaction.
            await AutoGenerateLots(document);
            await AutoGenerateHandlingUnits(document);

            // Taken before the save, because the document returned by _SaveDocumentAsync has an
            // Id, which later code relies on.
            bool isCreating2 = !document.Id.HasValue;

            // Replaces the local reference with the saved document, whose navigation properties
            // and child collections have been cleared.
            document = await _SaveDocumentAsync(document);

            // Committing before raising events means, when this method owns the transaction,
            // listeners only see committed data. Under an outer transaction the events fire before
            // that outer commit.
            if(transaction != null)
                await transaction.CommitAsync();

            // A created event for new documents and an updated event otherwise, decided by the
            // flag captured before the save.
            if(isCreating2)
            {
                await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
            }
            else
            {
                await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));
            }

            return document;
        }
        catch
        {
            // Undoes every row written in this call, including lots and handling units, then
            // rethrows; under an outer transaction nothing is rolled back here.
            if (transaction != null)
                await transaction.RollbackAsync();
            throw;
        }
    }

    /// <summary>
    /// Throws on the first failed rule: the validator's verdict, and for new documents the date
    /// order within the same type and series.
    /// </summary>
    private async Task AssertDocumentIsValid(Document document)
    {
        var validationResult = _documentValidator.Validate(document);
        if(!validationResult.IsValid)
        {
            // The validator's Reason is appended to the message, so callers see which rule failed.
            throw new Exception("Documento inválido: " + validationResult.Reason);
        }

        if(!document.Id.HasValue)
        {
            // Reads the Ids from the DocumentType and Series navigation objects, not from the
            // foreign-key fields, which are copied only after this check.
            var lastDocument = await _documentRepository.GetLastAsync(document.DocumentType!.Id!.Value, document.Series!.Id!.Value);
            // The first document of a type and series has nothing to compare against and passes.
            if(lastDocument == null) return;
            // Only a strictly earlier date fails, so a new document dated the same day as the last
            // one is accepted.
            if(lastDocument.Date > document.Date)
            {
                throw new Exception("Data do documento não pode ser anterior ao último documento do mesmo tipo e série.");
            }
        }
    }

    /// <summary>
    /// Writes the parent row with every navigation cleared, records status changes, then syncs
    /// production batches, the finished-product line, lines and packaging allocations, each of
    /// which needs the parent's Id.
    /// </summary>
    private async Task<Document> _SaveDocumentAsync(Document document)
    {
        // Only foreign keys set earlier are persisted; clearing the objects keeps the context from
        // tracking or inserting the related entities along with the document.
        document.BOM = null;
        document.DocumentType = null;
        document.DocumentStatus = null;
        document.ProductionLot = null;
        document.Series = null;
        document.Supplier = null;
        document.Customer = null;
        document.DeliveryCustomerAddress = null;
        document.OriginLocation = null;
        document.DestinationLocation = null;
        document.EggGrader = null;
        document.Carrier = null;
        document.Driver = null;
        document.Product = null;
        document.ProductPackaging = null;
        document.Vehicle = null;

        // Child collections are copied to local lists and detached, so the parent write covers
        // only the parent row, and each list is synced once the parent has an Id.
        var documentLines = document.DocumentLines?.ToList() ?? new List<DocumentLine>();
        document.DocumentLines = null;

        var packagingMaterialAllocations = document.PackagingMaterialAllocations?.ToList() ?? new List<PackagingMaterialAllocation>();
        document.PackagingMaterialAllocations = null;

        // Unlike the other two collections, this list is taken as is rather than copied, and the
        // collection is then detached from the document the same way.
        var documentProductionBatches = document.DocumentProductionBatches ?? new List<DocumentProductionBatch>();
        document.DocumentProductionBatches = null;

        // Stays null for new documents, which makes the status-change check below always record
        // creation.
        Guid? oldDocumentStatusId = null;

        // Save document
        if(!document.Id.HasValue)
        {
            // The returned entity replaces the local reference; the steps below read document.Id
            // from it.
            document = await AddAsync(document);
        }
        else
        {
            // The stored copy is read only to learn the previous status before the update
            // overwrites it.
            var existingDocument = await FindByIdAsync(document.Id.Value);
            if(existingDocument == null)
            {
                throw new InvalidOperationException("Document not found.");
            }

            oldDocumentStatusId = existingDocument.DocumentStatusId;
            document = await UpdateAsync(document);
        }

        // If document is created or status changed, add a new DocumentStatusChange
        if(oldDocumentStatusId == null || oldDocumentStatusId != document.DocumentStatusId)
        {
            // A status-change row is written when the document is created, when its status differs
            // from the stored one, or when the stored document had no status. Its time and user
            // are taken from the saved document.
            var documentStatusChange = new DocumentStatusChange()
            {
                DocumentId = document.Id,
                OldDocumentStatusId = oldDocumentStatusId,
                NewDocumentStatusId = document.DocumentStatusId,
                ChangedAt = document.UpdatedAt,
                ChangedByUserId = document.UpdatedByUserId
            };

            await _documentStatusChangeRepository.AddAsync(documentStatusChange);
        }

        // Save DocumentProductionBatches
        await SyncDocumentProductionBatches(document, documentProductionBatches);

        // If is finished product production, update finished product line
        if(document.DocumentTypeId == DocumentType.OPId)
        {
            // Runs after production batches are synced, so it reads the current batch links from
            // the repository. It runs before SyncDocumentLines because it may add a
            // finished-product line or allocations to documentLines, which that sync then
            // persists.
            await UpdateFinishedProductLine(document.Id!.Value, documentLines);
        }

        // Lines, with their allocations, are saved before packaging-material allocations; both
        // depend only on the parent's Id.
        await SyncDocumentLines(document, documentLines);
        await SyncPackagingMaterialAllocations(document, packagingMaterialAllocations);

        return document;
    }

    /// <summary>
    /// Copies codes, names, addresses and unit data from referenced records onto the document and
    /// its lines, so they are stored with the document itself. Missing referenced records mostly
    /// raise exceptions.
    /// </summary>
    private async Task FillRedundantFields(Document document)
    {
        bool isCreating = !document.Id.HasValue;

        // Series
        var series = await _seriesRepository.FindByIdAsync(document.SeriesId!.Value);

        // Document type
        var docType = await _documentTypeRepository.FindByIdAsync(document.DocumentTypeId!.Value);
        // SeriesId and DocumentTypeId are required: both are read with a forced Value, and the
        // type and series must exist.
        document.DocumentTypeCode = docType.Code;
        document.DocumentTypeDescription = docType.Description;
        document.SeriesCode = series.Code;

        // Supplier
        if(document.SupplierId != null)
        {
            // Supplier and customer names are refreshed on every save whenever the Id is set.
            var supplier = await _supplierRepository.FindByIdAsync(document.SupplierId!.Value);
            document.SupplierName = supplier!.Name;
        }

        // Customer
        if(document.CustomerId != null)
        {
            var customer = await _customerRepository.FindByIdAsync(document.CustomerId!.Value);
            document.CustomerName = customer.Name;
        }

        // Vehicle
        if(document.VehicleId != null)
        {   
            // An unknown vehicle Id throws, rather than leaving model and plate empty.
            var vehicle = await _vehicleRepository.FindByIdAsync(document.VehicleId!.Value);
            if(vehicle == null)
            {
                throw new Exception("Veiculo não encontrado (FillRedundantFields)");
            }
            document.VehicleModel = vehicle.Model;
            document.VehicleLicensePlate = vehicle.LicensePlate;
        }

        // Carrier
        if(document.Carrier != null)
        {   
            // Carrier data comes from the attached object, not from a lookup, so it is refreshed
            // only when the Carrier object is sent; CarrierId alone leaves these fields as they
            // were.
            document.CarrierName = document.Carrier.Name;
            document.CarrierGln = document.Carrier.Gln;
        }

        // Driver
        if(document.DriverId != null)
        {   
            var driver = await _driverRepository.FindByIdAsync(document.DriverId!.Value);
            document.DriverName = driver.Name;
        }
        
        // OriginLocation
        if(document.OriginLocationId != null)
        {
            // The origin name is the selected location's own name, while the address fields below
            // come from its top-level ancestor.
            var originLocation = await _locationRepository.FindByIdAsync(document.OriginLocationId!.Value);
            if(originLocation == null)
            {
                throw new Exception("Local origem inválido");
            }

            document.OriginLocationName = originLocation.Name;
            // Follows ParentId up to a location with no parent. For a shelf inside a warehouse,
            // the name is the shelf's and the address, city, postal code and country are the
            // warehouse's. Any broken link in the chain throws.
            var rootLocation = originLocation;
            while(rootLocation.ParentId != null)
            {
                rootLocation = await _locationRepository.FindByIdAsync(rootLocation.ParentId.Value);
                if(rootLocation == null)
                {
                    throw new Exception("Local origem inválido");
                }
            }

            // Missing address parts are stored as empty strings rather than null.
            document.OriginLocationAddress = rootLocation.Address ?? string.Empty;
            document.OriginLocationCity = rootLocation.City ?? string.Empty;
            document.OriginLocationPostalCode = rootLocation.PostalCode ?? string.Empty;
            // Country is optional on the root; when CountryId is set but the country is not found,
            // the save fails.
            if(rootLocation.CountryId != null)
            {
                var country = await _countryRepository.FindByIdAsync(rootLocation.CountryId.Value);
                if(country == null)
                {
                    throw new Exception("País inválido");
                }
                document.OriginLocationCountryName = country.Name;
            }
        }

        // DestinationLocation
        if(document.DestinationLocationId != null)
        {
            // Same rules as the origin location: the name comes from the chosen location and the
            // address from its root.
            var destinationLocation = await _locationRepository.FindByIdAsync(document.DestinationLocationId!.Value);
            if(destinationLocation == null)
            {
                throw new Exception("Local inválido");
            }

            document.DestinationLocationName = destinationLocation.Name;
            var rootLocation = destinationLocation;
            while(rootLocation.ParentId != null)
            {
                rootLocation = await _locationRepository.FindByIdAsync(rootLocation.ParentId.Value);
                if(rootLocation == null)
                {
                    throw new Exception("Local inválido");
                }
            }

            document.DestinationLocationAddress = rootLocation.Address ?? string.Empty;
            document.DestinationLocationCity = rootLocation.City ?? string.Empty;
            document.DestinationLocationPostalCode = rootLocation.PostalCode ?? string.Empty;
            if(rootLocation.CountryId != null)
            {
                var country = await _countryRepository.FindByIdAsync(rootLocation.CountryId.Value);
                if(country == null)
                {
                    throw new Exception("País inválido");
                }
                document.DestinationLocationCountryName = country.Name;
            }
        }

        // CreatedBy / UpdatedBy
        if(isCreating)
        {
            // Only the creator's name is filled on create and only the updater's on update, each
            // when its employee Id is set; an unknown employee throws.
            if(document.CreatedByEmployeeId != null)
            {
                var employee = await _employeeRepository.FindByIdAsync(document.CreatedByEmployeeId!.Value);
                if(employee == null)
                {
                    throw new Exception("Funcionário inválido");
                }
                document.CreatedByEmployeeName = employee.Name;
            }
        }
        else
        {
            if(document.UpdatedByEmployeeId != null)
            {
                var employee = await _employeeRepository.FindByIdAsync(document.UpdatedByEmployeeId!.Value);
                if(employee == null)
                {
                    throw new Exception("Funcionário inválido");
                }

                document.UpdatedByEmployeeName = employee.Name;
            }
        }
 
        // Document Lines and Allocations
        foreach (var dl in document.DocumentLines ?? new List<DocumentLine>())
        {
            // Border lines are left untouched, including their navigation objects, which
            // SaveDocumentLineAsync converts to Ids later.
            if(dl.DocumentLineType != DocumentLineType.BorderLine)
            {
                // Product
                if(dl.Product != null)
                {          
                    // An explicitly set ProductId wins over the attached object; the object is
                    // cleared either way.
                    if(dl.ProductId == null)
                        dl.ProductId = dl.Product.Id;

                }
                dl.Product = null;  // Prevent EF issues

                // UOM
                if(dl.UOM != null)
                {            
                    if(dl.UOMId == null)
                        dl.UOMId = dl.UOM.Id;

                }
                dl.UOM = null;  // Prevent EF issues


                // The egg-input line of a production order has no product of its own (its
                // allocations do), so there is nothing to look up for it.
                if(dl.DocumentLineType != DocumentLineType.Summary && dl.ProductId != null)
                {
                    // Any line reaching here with a ProductId must also have a UOMId, which is
                    // read with a forced Value.
                    var product = await _productRepository.FindByIdAsync(dl.ProductId!.Value);
                    if(product == null)
                    {
                        throw new Exception("Produto não econtrado (FillRedundantFields)");
                    }

                    var uom = await _uomRepository.FindByIdAsync(dl.UOMId!.Value);
                    if(uom == null)
                    {
                        throw new Exception("Unidade não econtrada (FillRedundantFields)");
                    }

                    // Description and reference are overwritten with the product's current values
                    // on every save.
                    dl.Description = product.Name;
                    dl.ProductReference = product.Reference;

                    dl.UOMName = uom.Name;
                    dl.UOMAbbreviation = uom.Abbreviation;
                    dl.UOMFactor = uom.Factor;

                    // Base quantities scale by the unit factor: 3 units of a unit with factor 12
                    // gives 36, and the ordered quantity is scaled the same way.
                    dl.BaseQuantity = dl.Quantity * uom.Factor;
                    dl.OrderedBaseQuantity = dl.OrderedQuantity * uom.Factor;
                }
                
                // Allocations
                foreach(var dla in dl.DocumentLineAllocations ?? new List<DocumentLineAllocation>())
                {
                    // Product
                    if(dla.Product != null)
                    {          
                        // Every allocation of a non-border line, including the Summary line's,
                        // must end up with ProductId and UOMId set, from the Id or the attached
                        // object.
                        if(dla.ProductId == null)
                            dla.ProductId = dla.Product.Id;

                    }
                    dla.Product = null;  // Prevent EF issues

                    // UOM
                    if(dla.UOM != null)
                    {            
                        if(dla.UOMId == null)
                            dla.UOMId = dla.UOM.Id;

                    }
                    dla.UOM = null;  // Prevent EF issues

                    // The product is only checked for existence here; only unit data is copied
                    // onto the allocation.
                    var product = await _productRepository.FindByIdAsync(dla.ProductId!.Value);
                    if(product == null)
                    {
                        throw new Exception("Produto não econtrado (FillRedundantFields)");
                    }

                    var uom = await _uomRepository.FindByIdAsync(dla.UOMId!.Value);
                    if(uom == null)
                    {
                        throw new Exception("Unidade não econtrada (FillRedundantFields)");
                    }

                    dla.UOMName = uom.Name;
                    dla.UOMAbbreviation = uom.Abbreviation;
                    dla.UOMFactor = uom.Factor;

                    // Same scaling as for the line: quantity times the unit factor.
                    dla.BaseQuantity = dla.Quantity * uom.Factor;
                }
            }
        }
    }

    /// <summary>
    /// The number is computed from the stored maximum at save time, inside the save's transaction.
    /// </summary>
    private async Task FillNumber(Document document)
    {
        document.Number = await GetNextNumber(document.DocumentTypeId!.Value, document.SeriesId!.Value);
        await Task.CompletedTask;
    }

    /// <summary>
    /// Type code, a dot, series code, then the number padded to at least six digits: type FT,
    /// series A and number 42 give FT.A000042.
    /// </summary>
    private async Task FillBarcode(Document document)
    {
        document.Barcode = document.DocumentTypeCode + "." + document.SeriesCode + document.Number.ToString("D6");
        await Task.CompletedTask;
    }

    /// <summary>
    /// Replaces each allocation's Lot object with a LotId, reusing a stored lot with the same
    /// product, type and code when exactly one exists, and saving a new lot otherwise. Products not
    /// tracked by lot lose any lot.
    /// </summary>
    private async Task AutoGenerateLots(Document document)
    {
        // Prepara dependencias
        var eggProductionSystems = await _eggProductionSystemRepository.GetAllAsync(null, false);
        var lotTypes = await _lotTypeRepository.GetAllAsync(null, false);
        var series = await _seriesRepository.GetAllAsync(null, false);

        // Gerar novos lotes
        var documentLines = document.DocumentLines ?? new List<DocumentLine>();
        foreach (var dl in documentLines)
        {
            // Border and Summary lines are skipped, so lots on their allocations are not resolved
            // here.
            if(dl.DocumentLineType == DocumentLineType.BorderLine || dl.DocumentLineType == DocumentLineType.Summary)
            {
                continue;
            }

            var documentLineAllocations = dl.DocumentLineAllocations ?? new List<DocumentLineAllocation>();
            foreach(var dla in documentLineAllocations)
            {
                // StockTrackingType is included because its code decides whether the allocation
                // keeps a lot.
                var product = await _productRepository.FindByIdAsync(
                        dla.ProductId!.Value, 
                        ["EggProductionSystem", "StockTrackingType"]);

                var lot = dla.Lot;
                // Any lot sent for a product that is not lot-tracked is dropped, both the object
                // and the Id.
                if(product.StockTrackingType.Code != "lot")
                {
                    dla.Lot = null;
                    dla.LotId = null;
                    continue;
                }

                // A lot-tracked product must have a Lot object on the allocation; an Id alone is
                // not enough here.
                if(lot == null)
                {
                    throw new Exception("Lot - Is null");
                }

                // Already created, will be used on document line allocation creation
                if(lot.Id != null) continue;

                // Populate data, must be sent from client
                if(lot.LotType.Code == "hatchery")
                {

                    // Hatchery lots without a code get one built from their series code, lay date
                    // and producer code, so LayDate, Series and EggProducerCode must be set.
                    if (string.IsNullOrWhiteSpace(lot.Code))
                    {
                        lot.Code = LotUtil.GenerateHatcheryCode(lot.Series.Code, lot.LayDate!.Value, lot.EggProducerCode!);
                    }
                    
                    if(lot.EggProductionSystem == null)
                    {
                        // The production system is the one whose code, as text, equals the first
                        // character of the producer code; First throws when none matches.
                        lot.EggProductionSystem = eggProductionSystems.First(eps => eps.Code.ToString() == lot.EggProducerCode.Substring(0, 1));
                    }

                    if(lot.BestBeforeDate == null)
                    {
                        // When no best-before date is given, it defaults to 28 days after the lay
                        // date.
                        lot.BestBeforeDate = lot.LayDate.Value.AddDays(28);
                    }
                }

                if(lot.LotType.Code == "purchased" && string.IsNullOrWhiteSpace(lot.Code))
                {
                    // Purchased lots without a code get a default code from their series.
                    lot.Code = LotUtil.GenerateDefaultCode(lot.Series.Code);
                }
                

                // Check if already exists
                var existingLots =  await _lotService.GetAllAsync(new LotFilter
                {
                    ProductId = lot.ProductId,
                    LotTypeId = lot.LotType.Id,
                    Code = lot.Code
                });

                // Exists
                if(existingLots.Count == 1)
                {
                    // With exactly one match, the stored lot is reused by Id and the sent object
                    // is dropped, so saving twice does not duplicate the lot.
                    dla.Lot = null;
                    dla.LotId = existingLots[0].Id;
                    continue;
                }

                // Create new
                lot = await _lotService.SaveAsync(lot);
                // When none or several match, the sent lot is saved and its new Id is used.
                dla.LotId = lot.Id;
                dla.Lot = null;
            }
        }
    }

    /// <summary>
    /// Inserts the temporary handling units the client sent with the line and packaging-material
    /// allocations, then swaps each reference for its new Id.
    /// </summary>
    private async Task AutoGenerateHandlingUnits(Document document)
    {
        // Prepara dependencias
        var series = await _seriesRepository.GetAllAsync(null, false);
        // The document's series must be among all series; First throws otherwise.
        var documentSeries = series.First(s => s.Id == document.SeriesId);
        var locations = await _locationRepository.GetAllAsync();

        Location? destinationLocation = null;
        if(document.DestinationLocationId != null)
        {
            // The destination must be one of the locations returned; First throws otherwise.
            destinationLocation = locations.First(l => l.Id == document.DestinationLocationId);
        }

        // DocumentLines is non-null here because SaveDocumentAsync set it; allocations of every
        // line type are included.
        var documentLineAllocations = document.DocumentLines!.SelectMany(dl => dl.DocumentLineAllocations ?? new List<DocumentLineAllocation>());
        var packagingMaterialAllocations = document.PackagingMaterialAllocations ?? new List<PackagingMaterialAllocation>();

        // Handling Units that need to be created
        var packagingMaterialAllocationsWithTemporaryHandlingUnit = 
            packagingMaterialAllocations.Where(pma => pma.DestinationHandlingUnit != null && pma.DestinationHandlingUnit.Id == null).ToList();

        var documentLineAllocationsWithTemporaryHandlingUnit = 
            documentLineAllocations.Where(dla => dla.DestinationHandlingUnit != null && dla.DestinationHandlingUnit.Id == null).ToList();

        // Distinct collapses repeats, so one unit object referenced by several allocations is
        // inserted only once.
        var handlingUnitsToCreate = documentLineAllocationsWithTemporaryHandlingUnit
            .Select(dla => dla.DestinationHandlingUnit)
            .Select(hu => hu)
            .Concat(packagingMaterialAllocationsWithTemporaryHandlingUnit.Select(pma => pma.DestinationHandlingUnit))
            .Distinct()
            .ToList();
        
        // Create Handling Units
        foreach (var handlingUnitToCreate in handlingUnitsToCreate)
        {
            // Each new unit takes the document's date and series; the Series object is cleared so
            // only the Id is written.
            handlingUnitToCreate!.Date = document.Date;
            handlingUnitToCreate!.SeriesId = documentSeries.Id!.Value;
            handlingUnitToCreate!.SeriesCode = documentSeries.Code;
            handlingUnitToCreate!.Series = null;

            // Location code, counter and label code are set only when the document has a
            // destination location.
            if(destinationLocation != null)
            {
                handlingUnitToCreate!.LocationCode = destinationLocation!.Code;

                // Update counter
                var lastCounter = await _handlingUnitRepository.GetLastCounterAsync(documentSeries, destinationLocation!, document.Date);
                // The counter continues from the last one for this series, location and date,
                // which is queried again for each unit after the previous unit's insert; a last
                // counter of 6 gives 7.
                handlingUnitToCreate!.Counter = lastCounter + 1;

                // The label joins series code, location code, the date as six yyMMdd digits and
                // the counter padded to four digits, so counter 7 ends in 0007.
                handlingUnitToCreate!.LabelCode = 
                    handlingUnitToCreate!.SeriesCode + 
                    handlingUnitToCreate!.LocationCode + 
                    handlingUnitToCreate.Date.ToString("yyMMdd") + 
                    (handlingUnitToCreate!.Counter).ToString("D4");
            }

            var handlingUnitCreated = await _handlingUnitRepository.AddAsync(handlingUnitToCreate);
            // The new Id is written back onto the same object, so every allocation pointing at
            // that unit reads it in the loops below.
            handlingUnitToCreate!.Id = handlingUnitCreated.Id;
        }
        
        // Fill Ids
        foreach(var documentLineAllocation in documentLineAllocationsWithTemporaryHandlingUnit)
        {
            // Allocations keep only the Id; the object is cleared so it is not written again with
            // the allocation.
            documentLineAllocation.DestinationHandlingUnitId = documentLineAllocation.DestinationHandlingUnit!.Id!.Value;
            documentLineAllocation.DestinationHandlingUnit = null;
        }

        // Packaging-material allocations' temporary units were inserted with the others above.
        foreach(var packagingMaterialAllocation in packagingMaterialAllocationsWithTemporaryHandlingUnit)
        {
            packagingMaterialAllocation.DestinationHandlingUnitId = packagingMaterialAllocation.DestinationHandlingUnit!.Id!.Value;
            packagingMaterialAllocation.DestinationHandlingUnit = null;
        }
    }

    /// <summary>
    /// Makes the stored links match the given list: entries without an Id are added, entries with
    /// an Id are updated, and stored links whose Id is not in the list are deleted. Stored {A, B,
    /// C} and sent {A, new} delete B and C, add new and update A.
    /// </summary>
    private async Task<List<DocumentProductionBatch>> SyncDocumentProductionBatches(Document document, List<DocumentProductionBatch> documentProductionBatches)
    {
        var documentProductionBatchesFromDatabase = await _documentProductionBatchRepository.GetByDocumentIdAsync(document.Id!.Value);

        var recordsToAdd = documentProductionBatches.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = documentProductionBatches.Where(ps => ps.Id != null).ToList();

        // Only sent entries that have an Id protect stored rows, so an empty list deletes every
        // stored link for the document.
        var recordsToDelete = documentProductionBatchesFromDatabase
            .ExceptBy(recordsToUpdate.Select(cps => cps.Id), cps => cps.Id)
            .ToList();

        var result = new List<DocumentProductionBatch>();

        // Delete
        foreach (var documentProductionBatch in recordsToDelete)
        {
            // Deletes run first, then creates, then updates.
            await _documentProductionBatchRepository.DeleteAsync(documentProductionBatch);
        }

        // Create
        foreach (var documentProductionBatch in recordsToAdd)
        {
            // Each entry is tied to this document whatever DocumentId it arrived with.
            documentProductionBatch.DocumentId = document.Id;
            var resultItem = await SaveDocumentProductionBatch(documentProductionBatch);
            result.Add(resultItem);
        }

        // Update
        foreach (var documentProductionBatch in recordsToUpdate)
        {
            documentProductionBatch.DocumentId = document.Id;

            var resultItem = await SaveDocumentProductionBatch(documentProductionBatch);
            result.Add(resultItem);
        }

        return result;
    }

    /// <summary>
    /// Keeps the batch Id and drops the batch and document objects, so only this link row is
    /// written.
    /// </summary>
    private async Task<DocumentProductionBatch> SaveDocumentProductionBatch(DocumentProductionBatch documentProductionBatch)
    {
        if(documentProductionBatch.ProductionBatch != null) {
            documentProductionBatch.ProductionBatchId = documentProductionBatch.ProductionBatch.Id;
            documentProductionBatch.ProductionBatch = null;
        }

        documentProductionBatch.Document = null; // Prevent EF issues

        if(documentProductionBatch.Id == null)
        {
            // No Id means insert; otherwise the row is updated by Id.
            documentProductionBatch = await _documentProductionBatchRepository.AddAsync(documentProductionBatch);
        }
        else
        {
            documentProductionBatch = await _documentProductionBatchRepository.UpdateAsync(documentProductionBatch);
        }

        return documentProductionBatch;
    }

    /// <summary>
    /// Same add, update and delete matching as for production batches, keyed on line Id within this
    /// document; each line then saves its own allocations.
    /// </summary>
    private async Task SyncDocumentLines(Document document, List<DocumentLine> documentLines)
    {
        var documentLinesFromDatabase = await _documentLineRepository.GetByDocumentIdAsync(document.Id!.Value);

        var documentLinesToAdd = documentLines.Where(ps => ps.Id == null).ToList();
        var documentLinesToUpdate = documentLines.Where(ps => ps.Id != null).ToList();

        // Stored lines absent from the sent list are deleted, so a document saved with no lines
        // loses all of them.
        var documentLinesToDelete = documentLinesFromDatabase
            .ExceptBy(documentLinesToUpdate.Select(cps => cps.Id), cps => cps.Id)
            .ToList();

        // Delete
        foreach (var documentLine in documentLinesToDelete)
        {
            await _documentLineRepository.DeleteAsync(documentLine);
        }

        // Create
        foreach (var documentLine in documentLinesToAdd)
        {
            // Lines are always tied to the saved document's Id, whatever they arrived with.
            documentLine.DocumentId = document.Id;
            await SaveDocumentLineAsync(documentLine);
        }

        // Update
        foreach (var documentLine in documentLinesToUpdate)
        {
            documentLine.DocumentId = document.Id;
            await SaveDocumentLineAsync(documentLine);
        }
    }

    /// <summary>
    /// Turns navigation objects into Ids, saves the line, then syncs its allocations using the
    /// line's Id.
    /// </summary>
    private async Task<DocumentLine> SaveDocumentLineAsync(DocumentLine documentLine)
    {
        if(documentLine.Product != null) {
            documentLine.ProductId = documentLine.Product.Id;
            documentLine.Product = null;
        }
        if(documentLine.ProductPackaging != null) {
            documentLine.ProductPackagingId = documentLine.ProductPackaging.Id;
            documentLine.ProductPackaging = null;
        }
        if(documentLine.UOM != null) {
            documentLine.UOMId = documentLine.UOM.Id;
            documentLine.UOM = null;
        }
        // The origin line's Id is copied only when the object is present, but the object is
        // cleared in every case.
        if(documentLine.OriginDocumentLine != null) {
            documentLine.OriginDocumentLineId = documentLine.OriginDocumentLine.Id;
        }
        documentLine.OriginDocumentLine = null;
        if(documentLine.Document != null) {
            // An explicit DocumentId wins over the attached document.
            if(documentLine.DocumentId == null)
                documentLine.DocumentId = documentLine.Document.Id;
        }

        documentLine.Document = null; // Prevent EF issues

        // Allocations are detached before the write and synced after it, because they need the
        // line's Id.
        var documentLineAllocations = documentLine.DocumentLineAllocations ?? new List<DocumentLineAllocation>();
        documentLine.DocumentLineAllocations = null;

        if(documentLine.Id == null)
        {
            documentLine = await _documentLineRepository.AddAsync(documentLine);
        }
        else
        {
            // Lines that already have an Id go through AddOrUpdateAsync rather than a plain
            // update.
            documentLine = await _documentLineRepository.AddOrUpdateAsync(documentLine);
        }

        // Sync DocumentLineAllocations
        await SyncDocumentLineAllocations(documentLine, documentLineAllocations);

        return documentLine;
    }

    /// <summary>
    /// Same add, update and delete matching as for lines, keyed on allocation Id within this
    /// document.
    /// </summary>
    private async Task SyncPackagingMaterialAllocations(Document document, List<PackagingMaterialAllocation> packagingMaterialAllocations)
    {
        var packagingMaterialAllocationsFromDatabase = await _packagingMaterialAllocationRepository.GetByDocumentIdAsync(document.Id!.Value);

        var itemsToAdd = packagingMaterialAllocations.Where(b => b.Id == null).ToList();
        var itemsToUpdate = packagingMaterialAllocations.Where(b => b.Id != null).ToList();

        var itemsToDelete = packagingMaterialAllocationsFromDatabase
            .ExceptBy(itemsToUpdate.Select(b => b.Id), cps => cps.Id)
            .ToList();

        // Delete
        foreach (var item in itemsToDelete)
        {
            await _packagingMaterialAllocationRepository.DeleteAsync(item);
        }

        // Create
        foreach (var item in itemsToAdd)
        {
            // Every allocation is tied to the saved document, whatever DocumentId it arrived with.
            item.DocumentId = document.Id!.Value;
            await SavePackagingMaterialAllocationAsync(item);
        }

        // Update
        foreach (var item in itemsToUpdate)
        {
            item.DocumentId = document.Id!.Value;
            await SavePackagingMaterialAllocationAsync(item);
        }
    }

    /// <summary>
    /// Converts navigation objects to Ids, refreshes unit data and base quantity, and then inserts
    /// or upserts the row.
    /// </summary>
    private async Task<PackagingMaterialAllocation> SavePackagingMaterialAllocationAsync(PackagingMaterialAllocation packagingMaterialAllocation)
    {
        packagingMaterialAllocation.Document = null; // Prevent EF issues

        if(packagingMaterialAllocation.OriginLocation != null) {
            packagingMaterialAllocation.OriginLocationId = packagingMaterialAllocation.OriginLocation.Id;
            packagingMaterialAllocation.OriginLocation = null;
        }
        if(packagingMaterialAllocation.DestinationLocation != null) {
            packagingMaterialAllocation.DestinationLocationId = packagingMaterialAllocation.DestinationLocation.Id;
            packagingMaterialAllocation.DestinationLocation = null;
        }
        if(packagingMaterialAllocation.DestinationHandlingUnit != null) {
            packagingMaterialAllocation.DestinationHandlingUnitId = packagingMaterialAllocation.DestinationHandlingUnit.Id;
            packagingMaterialAllocation.DestinationHandlingUnit = null;
        }
        if(packagingMaterialAllocation.Lot != null) {
            packagingMaterialAllocation.LotId = packagingMaterialAllocation.Lot.Id;
            packagingMaterialAllocation.Lot = null;
        }
        if(packagingMaterialAllocation.OriginHandlingUnit != null) {
            packagingMaterialAllocation.OriginHandlingUnitId = packagingMaterialAllocation.OriginHandlingUnit.Id;
            packagingMaterialAllocation.OriginHandlingUnit = null;
        }
        if(packagingMaterialAllocation.DestinationHandlingUnit != null) {
            packagingMaterialAllocation.DestinationHandlingUnitId = packagingMaterialAllocation.DestinationHandlingUnit.Id;
            packagingMaterialAllocation.DestinationHandlingUnit = null;
        }
        if(packagingMaterialAllocation.UOM != null) {
            packagingMaterialAllocation.UOMId = packagingMaterialAllocation.UOM.Id;
            packagingMaterialAllocation.UOM = null;
        }

        if(packagingMaterialAllocation.Product != null) {
            packagingMaterialAllocation.ProductId = packagingMaterialAllocation.Product.Id;
            packagingMaterialAllocation.Product = null;
        }

        // A UOMId is required after the conversions above, and an unknown unit throws.
        var uom = await _uomRepository.FindByIdAsync(packagingMaterialAllocation.UOMId!.Value);
        if(uom == null)
        {
            throw new Exception("Unidade não encontrada (SavePackagingMaterialAllocationAsync)");
        }

        packagingMaterialAllocation.UOMName = uom.Name;
        packagingMaterialAllocation.UOMAbbreviation = uom.Abbreviation;
        packagingMaterialAllocation.UOMFactor = uom.Factor;

        // Base quantity is quantity times the unit factor, for example 5 at factor 10 gives 50.
        packagingMaterialAllocation.BaseQuantity = packagingMaterialAllocation.Quantity * uom.Factor;

        if(packagingMaterialAllocation.Id == null)
        {
            packagingMaterialAllocation = await _packagingMaterialAllocationRepository.AddAsync(packagingMaterialAllocation);
        }
        else
        {
            packagingMaterialAllocation = await _packagingMaterialAllocationRepository.AddOrUpdateAsync(packagingMaterialAllocation);
        }

        return packagingMaterialAllocation;
    }

    /// <summary>
    /// Syncs one line's allocations: unsent stored ones are deleted, new ones added, existing ones
    /// saved again.
    /// </summary>
    private async Task SyncDocumentLineAllocations(DocumentLine documentLine, List<DocumentLineAllocation> documentLineAllocations)
    {
        var documentLineAllocationsFromDatabase = await _documentLineAllocationRepository.GetByDocumentLineIdAsync(documentLine.Id!.Value);

        var itemsToAdd = documentLineAllocations.Where(b => b.Id == null).ToList();
        var itemsToUpdate = documentLineAllocations.Where(b => b.Id != null).ToList();

        var itemsToDelete = documentLineAllocationsFromDatabase
            .ExceptBy(itemsToUpdate.Select(b => b.Id), cps => cps.Id)
            .ToList();

        // Delete
        foreach (var item in itemsToDelete)
        {
            await _documentLineAllocationRepository.DeleteAsync(item);
        }

        // Create
        foreach (var item in itemsToAdd)
        {
            // Every allocation takes the line's packaging, line Id and document Id, so these
            // cannot differ from the owning line unless set by an attached object below.
            item.ProductPackagingId = documentLine.ProductPackagingId;
            item.DocumentLineId = documentLine.Id!.Value;
            item.DocumentId = documentLine.DocumentId!.Value;
            await SaveDocumentLineAllocationAsync(item);
        }

        // Update
        foreach (var item in itemsToUpdate)
        {
            item.ProductPackagingId = documentLine.ProductPackagingId;
            item.DocumentLineId = documentLine.Id!.Value;
            item.DocumentId = documentLine.DocumentId!.Value;
            await SaveDocumentLineAllocationAsync(item);
        }
    }

    /// <summary>
    /// Converts navigation objects to Ids and writes the allocation; Lot and
    /// DestinationHandlingUnit are expected to be resolved already by the auto-generation steps.
    /// </summary>
    private async Task<DocumentLineAllocation> SaveDocumentLineAllocationAsync(DocumentLineAllocation documentLineAllocation)
    {
        documentLineAllocation.Document = null; // Prevent EF issues
        documentLineAllocation.DocumentLine = null; // Prevent EF issues

        if(documentLineAllocation.OriginLocation != null) {
            documentLineAllocation.OriginLocationId = documentLineAllocation.OriginLocation.Id;
            documentLineAllocation.OriginLocation = null;
        }
        if(documentLineAllocation.DestinationLocation != null) {
            documentLineAllocation.DestinationLocationId = documentLineAllocation.DestinationLocation.Id;
            documentLineAllocation.DestinationLocation = null;
        }
        if(documentLineAllocation.DestinationHandlingUnit != null) {
            documentLineAllocation.DestinationHandlingUnitId = documentLineAllocation.DestinationHandlingUnit.Id;
            documentLineAllocation.DestinationHandlingUnit = null;
        }
        if(documentLineAllocation.Lot != null) {
            documentLineAllocation.LotId = documentLineAllocation.Lot.Id;
            documentLineAllocation.Lot = null;
        }
        if(documentLineAllocation.OriginHandlingUnit != null) {
            documentLineAllocation.OriginHandlingUnitId = documentLineAllocation.OriginHandlingUnit.Id;
            documentLineAllocation.OriginHandlingUnit = null;
        }
        if(documentLineAllocation.DestinationHandlingUnit != null) {
            documentLineAllocation.DestinationHandlingUnitId = documentLineAllocation.DestinationHandlingUnit.Id;
            documentLineAllocation.DestinationHandlingUnit = null;
        }
        if(documentLineAllocation.UOM != null) {
            documentLineAllocation.UOMId = documentLineAllocation.UOM.Id;
            documentLineAllocation.UOM = null;
        }
        if(documentLineAllocation.Product != null) {
            documentLineAllocation.ProductId = documentLineAllocation.Product.Id;
            documentLineAllocation.Product = null;
        }
        // A ProductPackaging object on the allocation overrides the packaging Id copied from the
        // line by the caller.
        if(documentLineAllocation.ProductPackaging != null) {
            documentLineAllocation.ProductPackagingId = documentLineAllocation.ProductPackaging.Id;
            documentLineAllocation.ProductPackaging = null;
        }
        // An existing ProductionBatchId is kept; the object only fills it when unset, and is
        // cleared in every case.
        if(documentLineAllocation.ProductionBatch != null) {
            if(documentLineAllocation.ProductionBatchId == null)
                documentLineAllocation.ProductionBatchId = documentLineAllocation.ProductionBatch.Id;
        }
        documentLineAllocation.ProductionBatch = null;

        if(documentLineAllocation.Id == null)
        {
            documentLineAllocation = await _documentLineAllocationRepository.AddAsync(documentLineAllocation);
        }
        else
        {
            documentLineAllocation = await _documentLineAllocationRepository.AddOrUpdateAsync(documentLineAllocation);
        }

        return documentLineAllocation;
    }

    /// <summary>
    /// For a production-order document, gives each complete production batch linked to it one
    /// allocation on a finished-product line. The allocation uses the matching finished-product
    /// lot, creating the lot and its trade lot when needed, and the line quantity becomes the sum
    /// of these allocations.
    /// </summary>
    private async Task UpdateFinishedProductLine(Guid documentId, List<DocumentLine> documentLines)
    {
        // The document is reloaded because _SaveDocumentAsync cleared its navigation objects, and
        // product, packaging, destination and series are needed below.
        var document = await _documentRepository.FindByIdAsync(documentId, new string[]{
            "DestinationLocation",
            "Product",
            "ProductPackaging",
            "Series",
        });

        if(document == null)
        {
            throw new Exception("Documento inválido");
        }

        // Batch links are read from the repository after SyncDocumentProductionBatches, so they
        // reflect the list just saved.
        var documentProductionBatches = await _documentProductionBatchRepository.GetByDocumentIdAsync(
            documentId, [
                "ProductionBatch",
                "ProductionBatch.Series", 
                "ProductionBatch.EggProductionSystem",
                "ProductionBatch.PackingCenterLocation",
            ]);

        foreach (var documentProductionBatch in documentProductionBatches)
        {

            var productionBatch = documentProductionBatch.ProductionBatch;
            if(productionBatch == null)
            {
                throw new Exception("Lote de produção inválido");
            }

            // Incomplete batches are only logged and skipped, so they get no allocation on this
            // save.
            if(!ProductionBatchUtil.IsComplete(productionBatch))
            {
                Console.WriteLine($"!IsProductionBatchComplete: {productionBatch.Id} - {productionBatch.LotSequenceNumber}");
                continue;
            }

            // Product, packaging and destination are required only once a complete batch is found;
            // documents without such batches never reach these checks.
            ArgumentNullException.ThrowIfNull(document.Product);
            ArgumentNullException.ThrowIfNull(document.ProductPackaging);
            ArgumentNullException.ThrowIfNull(document.DestinationLocation);

            var baseUnitUom = await _uomRepository.FindByIdAsync(UOM.BaseUnitId);

            // Find or create document line
            var finishedProductLine = documentLines.FirstOrDefault(dl =>
                    dl.DocumentLineType == DocumentLineType.FinishedProduct);
            // When the lines contain no finished-product line, one is created in base units and
            // added to the list that SyncDocumentLines persists.
            if(finishedProductLine == null)
            {
                Console.WriteLine("UpdateFinishedProductLine - finishedProductLine is null");
                finishedProductLine = new DocumentLine
                {
                    DocumentLineType = DocumentLineType.FinishedProduct,
                    Product = document.Product,
                    ProductPackaging = document.ProductPackaging,
                    UOM = baseUnitUom,
                    Quantity = documentProductionBatch.Quantity,
                };
                documentLines.Add(finishedProductLine);
            }

            finishedProductLine.DocumentLineAllocations ??= [];
            // Allocations are matched to batches by ProductionBatchId, so a batch already
            // allocated on an earlier save is updated, not duplicated.
            var finishedProductLineAllocation = finishedProductLine.DocumentLineAllocations.FirstOrDefault(
                dla => dla.ProductionBatchId == productionBatch.Id);
            if(finishedProductLineAllocation == null)
            {
                // The finished-product lot is identified by product, packing center, the document
                // date and the batch's lot sequence number.
                var productionLots = await _lotService.GetAllAsync(new LotFilter
                {
                    LotTypeId = LotType.FinishedProductId,
                    ProductId = document.Product!.Id,
                    PackingCenterLocationId = productionBatch.PackingCenterLocation!.Id,
                    ProductionDate = document.Date,
                    SequenceNumber = productionBatch.LotSequenceNumber
                }, includes : ["TradeLot"]);

                Console.WriteLine($"UpdateFinishedProductLine - productionLots.Count: {productionLots.Count}");

                // More than one matching lot is treated as an error, rather than picking one.
                if(productionLots.Count > 1)
                {
                    throw new Exception("Mais que um lote de produção encontrado para o produto.");
                }

                Lot productionLot;
                if(productionLots.Count == 1)
                {
                    productionLot = productionLots.First();
                }
                else // Create
                {   
                    // The trade lot is reused by code when it exists; otherwise it is created with
                    // the document date as production date.
                    var tradeLot = await _tradeLotRepository.FindByCodeAsync(productionBatch.TradeLotCode);
                    if(tradeLot == null)
                    {
                        tradeLot = new TradeLot
                        {
                            Code = productionBatch.TradeLotCode,
                            ProductionDate = document.Date,
                            EggProducerTypeCode = EggProducerTypeCode.NotApplicable
                        };
                        tradeLot = await _tradeLotRepository.AddAsync(tradeLot);
                    }

                    var lotType = await _lotTypeRepository.FindByIdAsync(LotType.FinishedProductId);

                    // A new lot copies code, sequence, packing center, production system,
                    // producer, lay and best-before dates from the batch, and takes product and
                    // series from the document.
                    productionLot = new Lot
                    {
                        Series = document.Series,
                        Code = productionBatch.BatchCode,
                        ProductionDate = document.Date,
                        SequenceNumber = productionBatch.LotSequenceNumber,
                        LotType = lotType,
                        PackingCenterLocation = productionBatch.PackingCenterLocation,
                        EggProductionSystem = productionBatch.EggProductionSystem,
                        EggProducerCode = productionBatch.EggProducerCode,
                        LayDate = productionBatch.LayDate,
                        BestBeforeDate = productionBatch.BestBeforeDate,
                        Product = document.Product,
                        TradeLot = tradeLot
                    };
                    productionLot = await _lotService.SaveAsync(productionLot);
                }

                Console.WriteLine("UpdateFinishedProductLine - ProductionLot: " + productionLot.Code);
                Console.WriteLine("UpdateFinishedProductLine - TradeLot: " + productionLot.TradeLot?.Code);
                // New allocations move stock from the fixed production location to the document's
                // destination.
                var originLocation = await _locationRepository.FindByIdAsync(Location.ProductionId);

                finishedProductLineAllocation = new DocumentLineAllocation
                {
                    Product = document.Product,
                    UOM = baseUnitUom,
                    Lot = productionLot,
                    Quantity = documentProductionBatch.Quantity,
                    OriginLocation = originLocation,
                    DestinationLocation = document.DestinationLocation,
                    ProductionBatch = productionBatch
                };
                finishedProductLine.DocumentLineAllocations.Add(finishedProductLineAllocation);
            }

            // The allocation holds this batch's produced quantity, so saving the OP document again
            // leaves it unchanged.
            finishedProductLineAllocation.Quantity = documentProductionBatch.Quantity;
            // The line quantity is the sum of its allocations: batches of 100 and 250 give 350,
            // and it replaces the quantity set when the line was created.
            finishedProductLine.Quantity = finishedProductLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
        }
    }

    /// <summary>
    /// Writes a document sent by another copy of the data only when it is newer than the stored
    /// one. Unlike SaveDocumentAsync, it runs no validation, field filling, numbering, lot or
    /// handling-unit creation, status-change recording, production-batch sync or events.
    /// </summary>
    public async Task<Document> SyncAsync(Document document)
    {
        // Quickfix to avoid pulling all time history
        if(document.DocumentLines == null)
        {
            // A document without a DocumentLines collection is rejected; an empty collection is
            // accepted and deletes all stored lines.
            throw new Exception("Documento sem linhas");
        }

        // Lines and packaging allocations are detached before the parent write and synced
        // afterwards, as in _SaveDocumentAsync.
        var documentLines = document.DocumentLines.ToList();
        document.DocumentLines = null;  // Prevent EF Issues

        var packagingMaterialAllocations = document.PackagingMaterialAllocations ?? new List<PackagingMaterialAllocation>();
        document.PackagingMaterialAllocations = null; // Prevent EF Issues

        var includes = new string[] { "DocumentLines", "DocumentLines.DocumentLineAllocations", "PackagingMaterialAllocations" };
        // The stored copy is read only for its UpdatedAt timestamp.
        var documentFromDatabase = await FindByIdAsync(document.Id!.Value, includes);
        if(documentFromDatabase != null)
        {
            // Skip if the stored document is not older
            if(document.UpdatedAt <= documentFromDatabase.UpdatedAt)
            {
                // Equal timestamps count as not newer. The incoming object is returned as is, with
                // its DocumentLines now null, and none of its children are written.
                return document;
            }

            // Writes go through the repository directly, not the base UpdateAsync and AddAsync
            // used by SaveDocumentAsync.
            document = await _documentRepository.UpdateAsync(document);
        }
        else
        {
            document = await _documentRepository.AddAsync(document);
        }

        // Child sync uses the same add, update and delete matching as the main save, so stored
        // lines and allocations missing from the sent copy are deleted.
        await SyncDocumentLines(document, documentLines);
        await SyncPackagingMaterialAllocations(document, packagingMaterialAllocations);

        return document;
    }

    /// <summary>
    /// Syncs each document in order through SyncAsync inside one transaction, so one failure undoes
    /// all of them when this method owns the transaction.
    /// </summary>
    public override async Task<List<Document>> SyncManyAsync(List<Document> documents)
    {
        // Wraps all results in a transaction so if any fails the client
        // won't be able to save to the next sync
        await using var transaction = _dbContext.Database.CurrentTransaction == null ?
            await _dbContext.Database.BeginTransactionAsync() : null;

        try
        {
            var result = new List<Document>();
            foreach (var document in documents)
            {
                // Skipped documents are still returned, as the incoming objects, so the result has
                // one entry per input in the same order.
                var resultDocument = await SyncAsync(document);
                result.Add(resultDocument);
            }

            // Committed only when this method began the transaction; otherwise the outer caller
            // commits or rolls back.
            if(transaction != null)
                await transaction.CommitAsync();

            return result;
        }
        catch
        {
            if(transaction != null)
                await transaction.RollbackAsync();

            throw;
        }
    }
}
