/*
 * Saves products together with their child records, and serves product lookups and paged lists.
 * Reads go straight to the product repository; GetPaginatedAsync also clamps the page number.
 * AddAsync and UpdateAsync both call _saveAsync. It turns navigation objects into foreign keys and
 * detaches six child collections. Inside one database transaction it saves the product, then
 * reconciles each collection against the rows stored for that product. BOMs and packagings go one
 * level deeper and reconcile their own lines after each parent row is saved. The created or
 * updated event is raised only after the transaction has committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Data;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using Shared.Interfaces;
using Shared.Data.Filters;
using Shared.Common;
using Shared.Events.Interfaces;
using Shared.Events;

namespace Shared.DB.Services;

/// <summary>
/// The _dbContext and _entityEventStore used below belong to the DBBaseEntityService&lt;Product&gt;
/// base. The product repository is given to the base and also kept here for the product-specific
/// queries and saves.
/// </summary>
public class DBProductService : DBBaseEntityService<Product>, IProductService
{
    /// <summary>
    /// Each child repository is used only by the Sync and Save methods of its own entity, which
    /// _saveAsync drives.
    /// </summary>
    private readonly IBOMRepository _bomRepository;
    private readonly IBOMLineRepository _bomLineRepository;
    private readonly IPackSpecProductRepository _packSpecProductRepository;
    private readonly IProductRepository _productRepository;
    private readonly IProductEggSizeMappingRepository _productEggSizeMappingRepository;
    private readonly IProductHandlingUnitTypeMappingRepository _productHandlingUnitTypeMappingRepository;
    private readonly IProductPackagingRepository _productPackagingRepository;
    private readonly IProductPackagingLineRepository _productPackagingLineRepository;
    private readonly IProductSupplierRepository _productSupplierRepository;

    public DBProductService(AppDbContext dbContext, IBOMRepository bomRepository, IBOMLineRepository bomLineRepository, IPackSpecProductRepository packSpecProductRepository, IProductRepository productRepository, IProductEggSizeMappingRepository productEggSizeMappingRepository, IProductHandlingUnitTypeMappingRepository productHandlingUnitTypeMappingRepository, IProductPackagingRepository productPackagingRepository, IProductPackagingLineRepository productPackagingLineRepository, IProductSupplierRepository productSupplierRepository, IEntityEventStore entityEventStore) : base(dbContext, productRepository, entityEventStore)
    {
        _bomRepository = bomRepository;
        _bomLineRepository = bomLineRepository;
        _packSpecProductRepository = packSpecProductRepository;
        _productRepository = productRepository;
        _productEggSizeMappingRepository = productEggSizeMappingRepository;
        _productHandlingUnitTypeMappingRepository = productHandlingUnitTypeMappingRepository;
        _productPackagingRepository = productPackagingRepository;
        _productPackagingLineRepository = productPackagingLineRepository;
        _productSupplierRepository = productSupplierRepository;
    }

    /// <summary>
    /// The Find methods add no logic of their own. The nullable result comes straight from the
    /// product repository, and includes is passed through unchanged.
    /// </summary>
    public async Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null)
    {
        var product = await _productRepository.FindByReferenceAsync(reference, includes);
        return product;
    }

    public async Task<Product?> FindByBarcodeAsync(string barcode, string[]? includes = null)
    {
        var product = await _productRepository.FindByBarcodeAsync(barcode, includes);
        return product;
    }

    public async Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null)
    {
        var product = await _productRepository.FindBySupplierReferenceAsync(supplierId, reference, includes);
        return product;
    }

    public async Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null)
    {
        var product = await _productRepository.FindBySupplierGTINAsync(supplierId, gtin, includes);
        return product;
    }

    public async Task<Product?> FindByPackagingGTINAsync(string gtin, string[]? includes = null)
    {
        var product = await _productRepository.FindByPackagingGTINAsync(gtin, includes);
        return product;
    }

    /// <summary>
    /// The nullable list from the repository is returned as is. No empty-list substitution happens
    /// here.
    /// </summary>
    public async Task<List<Product>?> GetOfTypeAsync(Guid productTypeId, string[]? includes = null)
    {
        var products = await _productRepository.GetOfTypeAsync(productTypeId, includes);
        return products;
    }

    public async Task<List<Product>> GetAllAsync(ProductFilter? filter = null, string[]? includes = null)
    {
        var products = await _productRepository.GetAllAsync(filter, includes);
        return products;
    }

    /// <summary>
    /// Counts the matching rows first, with the same search and filter. From the count it derives
    /// the page count and clamps the requested page before fetching that page. PageSize is never
    /// checked. A pageSize of 0 makes the decimal division below throw DivideByZeroException.
    /// </summary>
    public async Task<PaginatedResult<Product>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        ProductFilter? filter = null,
        string[]? includeProperties = null
    )
    {
        var totalItemCount = await _productRepository.GetCountAsync(search, filter);

        // With 45 matching items and pageSize 10, 45 / 10 = 4.5, which rounds up to 5 pages. The
        // cast to decimal keeps the fraction that integer division would drop.
        var totalPages = (int)Math.Ceiling((decimal)totalItemCount / pageSize);
        // A count of 0 gives 0 pages. It is raised to 1 so that page 1 of an empty result is still
        // a valid answer.
        if (totalPages <= 0)
        {
            totalPages = 1;
        }

        // -1 asks for the last page. With 5 pages it becomes 5.
        if (pageNumber == -1)
        {
            pageNumber = totalPages;
        }

        // Requests past the end land on the last page: with 5 pages, 9 becomes 5. Zero and other
        // negatives other than -1 are then raised to 1.
        pageNumber = Math.Min(pageNumber, totalPages);
        if (pageNumber < 1)
        {
            pageNumber = 1;
        }

        // If the page query throws, the exception is written to the console. The result still
        // carries the computed totals and current page, with this empty list as its items.
        List<Product>? items = new();
        try
        {
            items = await _productRepository.GetPaginatedAsync(
                pageNumber,
                pageSize,
                search,
                filter,
                includeProperties
            );
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }

        // CurrentPage is the clamped page number, not the one the caller passed.
        return new PaginatedResult<Product>
        {
            Items = items,
            TotalPages = totalPages,
            CurrentPage = pageNumber,
            PageSize = pageSize,
            TotalItems = totalItemCount
        };
    }

    /// <summary>
    /// Whether the product is inserted or updated depends on product.Id inside _saveAsync, not on
    /// which public method was called. An AddAsync call for a product that already has an Id
    /// updates the row but raises a created event.
    /// </summary>
    public override async Task<Product> AddAsync(Product product)
    {
        var result = await _saveAsync(product);
        // The event carries the product returned by _saveAsync, after the commit. An exception
        // from Raise therefore reaches the caller with the save already committed.
        await _entityEventStore.Raise(new EntityCreatedEvent<Product>(result));
        return result;
    }

    public override async Task<Product> UpdateAsync(Product product)
    {
        var result = await _saveAsync(product);
        await _entityEventStore.Raise(new EntityUpdatedEvent<Product>(result));
        return result;
    }

    /// <summary>
    /// Prepares the product, then saves it and all six child collections in one transaction. Either
    /// everything is committed or everything is rolled back and the exception is rethrown.
    /// </summary>
    private async Task<Product> _saveAsync(Product product)
    {
        if (product == null)
        {
            throw new ArgumentNullException(nameof(product));
        }

        // Each of these blocks copies the related object's Id into the foreign key and clears the
        // object. The repository then gets only the key, not the related object graph. When the
        // object is absent, the existing Id is left as it is.
        if (product.ActivityStatus != null)
        {
            product.ActivityStatusId = product.ActivityStatus.Id;
            product.ActivityStatus = null;
        }

        if (product.EggDefect != null)
        {
            product.EggDefectId = product.EggDefect.Id;
            product.EggDefect = null;
        }

        if (product.EggGrade != null)
        {
            product.EggGradeId = product.EggGrade.Id;
            product.EggGrade = null;
        }

        if (product.EggProductionSystem != null)
        {
            product.EggProductionSystemId = product.EggProductionSystem.Id;
            product.EggProductionSystem = null;
        }

        if (product.EggSize != null)
        {
            product.EggSizeId = product.EggSize.Id;
            product.EggSize = null;
        }

        if (product.ProductType != null)
        {
            product.ProductTypeId = product.ProductType.Id;
            product.ProductType = null;
        }

        if (product.UOM != null)
        {
            product.UOMId = product.UOM.Id;
            product.UOM = null;
        }

        if (product.StockTrackingType != null)
        {
            product.StockTrackingTypeId = product.StockTrackingType.Id;
            product.StockTrackingType = null;
        }

        // These required-key checks run after the copying above, so a caller may send either the
        // Id or the object. For example, UOM set with UOMId null passes, while both null throws
        // ArgumentNullException.
        if (product.ActivityStatusId == null)
        {
            throw new ArgumentNullException(nameof(product.ActivityStatusId));
        }

        if (product.ProductTypeId == null)
        {
            throw new ArgumentNullException(nameof(product.ProductTypeId));
        }

        if (product.UOMId == null)
        {
            throw new ArgumentNullException(nameof(product.UOMId));
        }

        // The checks above throw before the transaction opens. Everything from here on runs inside
        // it.
        using (var transaction = await _dbContext.Database.BeginTransactionAsync())
        {
            try
            {
                // Each child collection is taken off the product before the product save and
                // synced afterwards. A null collection becomes an empty list, and the sync then
                // deletes every stored row of that kind. An update sent with BOMs null therefore
                // removes all of the product's stored BOMs.
                var productSuppliers = product.ProductSuppliers ?? new();
                product.ProductSuppliers = null;
                var boms = product.BOMs ?? new();
                product.BOMs = null;
                var productHandlingUnitTypeMappings = product.ProductHandlingUnitTypeMappings ?? new();
                product.ProductHandlingUnitTypeMappings = null;
                var productEggSizeMappings = product.ProductEggSizeMappings ?? new();
                product.ProductEggSizeMappings = null;
                var productPackagings = product.ProductPackagings ?? new();
                product.ProductPackagings = null;
                var packSpecProducts = product.PackSpecProducts ?? new();
                product.PackSpecProducts = null;

                // A null Id means insert. The product is reassigned to the repository result
                // because the syncs below read product.Id.Value, and .Value throws
                // InvalidOperationException if the Id is still null.
                if (product.Id == null)
                {
                    product = await _productRepository.AddAsync(product);
                }
                else
                {
                    product = await _productRepository.UpdateAsync(product);
                }
                
                // Each sync needs the saved product's Id. All of them work the same way: load the
                // stored rows, delete those whose Id is not among the incoming rows, add the rows
                // without an Id, then update the rest.
                await SyncProductSuppliers(product, productSuppliers);
                await SyncBoms(product, boms);
                await SyncProductHandlingUnitTypeMappings(product, productHandlingUnitTypeMappings);
                await SyncProductEggSizeMappings(product, productEggSizeMappings);
                await SyncProductPackagings(product, productPackagings);
                await SyncPackSpecProducts(product, packSpecProducts);

                await transaction.CommitAsync();
                return product;
            }
            catch
            {
                // A failure anywhere, including the duplicate checks in the sync methods, undoes
                // the product row as well. The original exception then propagates.
                await transaction.RollbackAsync();
                throw;
            }
        }
    }

    /// <summary>
    /// Rejects the incoming list before touching the database if two entries share a SupplierId.
    /// Entries with a null SupplierId fall into one group, so two of those count as duplicates too.
    /// </summary>
    private async Task SyncProductSuppliers(Product product, List<ProductSupplier> productSuppliers)
    {
        if (productSuppliers.GroupBy(ps => ps.SupplierId).Any(g => g.Count() > 1))
        {
            throw new InvalidOperationException("Cannot have duplicate SupplierId values for the same product.");
        }

        var productSuppliersDB = await _productSupplierRepository.GetAllOfProductAsync(product.Id.Value);

        var productSuppliersToAdd = productSuppliers.Where(ps => ps.Id == null).ToList();
        var productSuppliersToUpdate = productSuppliers.Where(ps => ps.Id != null).ToList();
        // ExceptBy keeps stored rows whose Id is not among the incoming Ids. With stored {A, B, C}
        // and incoming {B, new X}, A and C are deleted, X is added and B is updated.
        var productSuppliersToDelete = productSuppliersDB.ExceptBy(productSuppliersToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();

        // Deletions run before additions and updates, so stale rows are gone before new ones are
        // written.
        foreach (var productSupplier in productSuppliersToDelete)
        {
            await _productSupplierRepository.DeleteAsync(productSupplier);
        }

        foreach (var productSupplier in productSuppliersToAdd)
        {
            // ProductId is overwritten on every incoming row. A row that names another product is
            // moved to this one.
            productSupplier.ProductId = product.Id;
            await SaveProductSupplierAsync(productSupplier);
        }
        foreach (var productSupplier in productSuppliersToUpdate)
        {
            productSupplier.ProductId = product.Id;
            await SaveProductSupplierAsync(productSupplier);
        }
    }

    /// <summary>
    /// The Product and Supplier objects are cleared so only the foreign keys reach the repository.
    /// A null Id picks insert, otherwise update.
    /// </summary>
    private async Task<ProductSupplier> SaveProductSupplierAsync(ProductSupplier productSupplier)
    {
        productSupplier.Product = null;
        productSupplier.Supplier = null;

        if (productSupplier.Id == null)
        {
            productSupplier = await _productSupplierRepository.AddAsync(productSupplier);
        }
        else
        {
            productSupplier = await _productSupplierRepository.UpdateAsync(productSupplier);
        }

        return productSupplier;
    }

    /// <summary>
    /// Uses the same delete, add, update reconciliation, keyed by the product's Id. Saving each BOM
    /// also reconciles that BOM's lines through SaveBOMAsync.
    /// </summary>
    private async Task SyncBoms(Product product, List<BOM> boms)
    {
        var bomsDB = await _bomRepository.GetByProductIdAsync(product.Id.Value);

        var bomsToAdd = boms.Where(b => b.Id == null).ToList();
        var bomsToUpdate = boms.Where(b => b.Id != null).ToList();
        var bomsToDelete = bomsDB.ExceptBy(bomsToUpdate.Select(b => b.Id), cb => cb.Id).ToList();

        foreach (var bom in bomsToDelete)
        {
            await _bomRepository.DeleteAsync(bom);
        }

        foreach (var bom in bomsToAdd)
        {
            bom.ProductId = product.Id.Value;
            await SaveBOMAsync(bom);
        }
        foreach (var bom in bomsToUpdate)
        {
            bom.ProductId = product.Id.Value;
            await SaveBOMAsync(bom);
        }
    }

    /// <summary>
    /// Runs from SaveBOMAsync after the BOM has been saved, so bom.Id holds the saved BOM's Id.
    /// Only lines stored under this BOM are candidates for deletion.
    /// </summary>
    private async Task SyncBomLines(BOM bom, List<BOMLine> bomLines)
    {
        var bomLinesDB = await _bomLineRepository.GetByBOMIdAsync(bom.Id.Value);

        var bomLinesToAdd = bomLines.Where(b => b.Id == null).ToList();
        var bomLinesToUpdate = bomLines.Where(b => b.Id != null).ToList();
        var bomLinesToDelete = bomLinesDB.ExceptBy(bomLinesToUpdate.Select(b => b.Id), cb => cb.Id).ToList();

        foreach (var bomLine in bomLinesToDelete)
        {
            await _bomLineRepository.DeleteAsync(bomLine);
        }

        foreach (var bomLine in bomLinesToAdd)
        {
            bomLine.BOMId = bom.Id.Value;
            await SaveBOMLineAsync(bomLine);
        }

        foreach (var bomLine in bomLinesToUpdate)
        {
            bomLine.BOMId = bom.Id.Value;
            await SaveBOMLineAsync(bomLine);
        }
    }

    /// <summary>
    /// A line needs both a unit of measure and a product, given either as an Id or as an object
    /// whose Id is copied in. A missing one throws ArgumentNullException, which rolls back the
    /// whole product save.
    /// </summary>
    private async Task<BOMLine> SaveBOMLineAsync(BOMLine bomLine)
    {
        if (bomLine.UOM != null)
        {
            bomLine.UOMId = bomLine.UOM.Id;
            bomLine.UOM = null;
        }

        if (bomLine.UOMId == null)
        {
            throw new ArgumentNullException(nameof(bomLine.UOMId));
        }

        if (bomLine.Product != null)
        {
            bomLine.ProductId = bomLine.Product.Id;
            bomLine.Product = null;
        }

        if (bomLine.ProductId == null)
        {
            throw new ArgumentNullException(nameof(bomLine.ProductId));
        }

        if (bomLine.Id == null)
        {
            bomLine = await _bomLineRepository.AddAsync(bomLine);
        }
        else
        {
            bomLine = await _bomLineRepository.UpdateAsync(bomLine);
        }

        return bomLine;
    }

    /// <summary>
    /// ActivityStatus is required the same way as on the product. The Lines collection is detached
    /// before the BOM is saved and reconciled afterwards with the saved BOM. A BOM sent with Lines
    /// null loses all of its stored lines.
    /// </summary>
    private async Task<BOM> SaveBOMAsync(BOM bom)
    {
        if (bom.ActivityStatus != null)
        {
            bom.ActivityStatusId = bom.ActivityStatus.Id;
            bom.ActivityStatus = null;
        }

        if (bom.ActivityStatusId == null)
        {
            throw new ArgumentNullException(nameof(bom.ActivityStatusId));
        }

        var bomLines = bom.Lines ?? new();
        bom.Lines = null;

        if (bom.Id == null)
        {
            bom = await _bomRepository.AddAsync(bom);
        }
        else
        {
            bom = await _bomRepository.UpdateAsync(bom);
        }

        // Lines are synced only after the BOM save, because a new BOM gets its Id from AddAsync
        // and SyncBomLines reads bom.Id.Value.
        await SyncBomLines(bom, bomLines);

        return bom;
    }

    /// <summary>
    /// Duplicates are judged on the pair of HandlingUnitTypeId and Quantity. Two rows with the same
    /// type and Quantity 12 throw, while the same type with Quantities 6 and 12 is allowed.
    /// </summary>
    private async Task SyncProductHandlingUnitTypeMappings(Product product, List<ProductHandlingUnitTypeMapping> recordsToSync)
    {
        if (recordsToSync.GroupBy(phutm => new { phutm.HandlingUnitTypeId, phutm.Quantity }).Any(g => g.Count() > 1))
        {
            throw new InvalidOperationException("Quantidade repetida.");
        }

        // Stored rows are loaded by filtering on this product's Id. Deletion candidates come only
        // from this product's mappings.
        var recordsDB = await _productHandlingUnitTypeMappingRepository.GetAllAsync(new()
        {
            ProductId = product.Id.Value
        }, null, false);

        var recordsToAdd = recordsToSync.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = recordsToSync.Where(ps => ps.Id != null).ToList();
        var recordsToDelete = recordsDB.ExceptBy(recordsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();

        foreach (var record in recordsToDelete)
        {
            await _productHandlingUnitTypeMappingRepository.DeleteAsync(record);
        }

        foreach (var record in recordsToAdd)
        {
            record.ProductId = product.Id;
            await SaveProductHandlingUnitTypeMappingAsync(record);
        }
        foreach (var record in recordsToUpdate)
        {
            record.ProductId = product.Id;
            await SaveProductHandlingUnitTypeMappingAsync(record);
        }
    }

    /// <summary>
    /// Both the handling unit type and the unit of measure are required, as an Id or as an object
    /// whose Id is copied in. A missing one throws ArgumentNullException.
    /// </summary>
    private async Task<ProductHandlingUnitTypeMapping> SaveProductHandlingUnitTypeMappingAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
    {
        if (productHandlingUnitTypeMapping.HandlingUnitType != null)
        {
            productHandlingUnitTypeMapping.HandlingUnitTypeId = productHandlingUnitTypeMapping.HandlingUnitType.Id;
            productHandlingUnitTypeMapping.HandlingUnitType = null;
        }
        if (productHandlingUnitTypeMapping.HandlingUnitTypeId == null)
        {
            throw new ArgumentNullException(nameof(productHandlingUnitTypeMapping.HandlingUnitTypeId));
        }
        if (productHandlingUnitTypeMapping.UOM != null)
        {
            productHandlingUnitTypeMapping.UOMId = productHandlingUnitTypeMapping.UOM.Id;
            productHandlingUnitTypeMapping.UOM = null;
        }
        if (productHandlingUnitTypeMapping.UOMId == null)
        {
            throw new ArgumentNullException(nameof(productHandlingUnitTypeMapping.UOMId));
        }

        if (productHandlingUnitTypeMapping.Id == null)
        {
            productHandlingUnitTypeMapping = await _productHandlingUnitTypeMappingRepository.AddAsync(productHandlingUnitTypeMapping);
        }
        else
        {
            productHandlingUnitTypeMapping = await _productHandlingUnitTypeMappingRepository.UpdateAsync(productHandlingUnitTypeMapping);
        }

        return productHandlingUnitTypeMapping;
    }

    /// <summary>
    /// Uses the same reconciliation as the other collections, with no duplicate check, so repeated
    /// egg sizes are saved as separate rows.
    /// </summary>
    private async Task SyncProductEggSizeMappings(Product product, List<ProductEggSizeMapping> productEggSizeMappings)
    {
        var productEggSizeMappingsDB = await _productEggSizeMappingRepository.GetAllAsync(new()
        {
            ProductId = product.Id.Value
        }, null, false);

        var productEggSizeMappingsToAdd = productEggSizeMappings.Where(ps => ps.Id == null).ToList();
        var productEggSizeMappingsToUpdate = productEggSizeMappings.Where(ps => ps.Id != null).ToList();
        var productEggSizeMappingsToDelete = productEggSizeMappingsDB.ExceptBy(productEggSizeMappingsToUpdate.Select(ps => ps.Id), cps => cps.Id).ToList();

        foreach (var productEggSizeMapping in productEggSizeMappingsToDelete)
        {
            await _productEggSizeMappingRepository.DeleteAsync(productEggSizeMapping);
        }

        foreach (var productEggSizeMapping in productEggSizeMappingsToAdd)
        {
            productEggSizeMapping.ProductId = product.Id;
            await SaveProductEggSizeMappingAsync(productEggSizeMapping);
        }

        foreach (var productEggSizeMapping in productEggSizeMappingsToUpdate)
        {
            productEggSizeMapping.ProductId = product.Id;
            await SaveProductEggSizeMappingAsync(productEggSizeMapping);
        }
    }

    /// <summary>
    /// Only the EggSize object is cleared. No key is checked here before the save.
    /// </summary>
    private async Task<ProductEggSizeMapping> SaveProductEggSizeMappingAsync(ProductEggSizeMapping productEggSizeMapping)
    {
        productEggSizeMapping.EggSize = null;

        if (productEggSizeMapping.Id == null)
        {
            productEggSizeMapping = await _productEggSizeMappingRepository.AddAsync(productEggSizeMapping);
        }
        else
        {
            productEggSizeMapping = await _productEggSizeMappingRepository.UpdateAsync(productEggSizeMapping);
        }

        return productEggSizeMapping;
    }

    /// <summary>
    /// Works like the other syncs, but the delete set is built with an explicit Id list instead of
    /// ExceptBy. Stored rows with a null Id are never deleted.
    /// </summary>
    private async Task SyncProductPackagings(Product product, List<ProductPackaging> recordsToSync)
    {
        var recordsDB = await _productPackagingRepository.GetByProductIdAsync(product.Id.Value);

        var recordsToAdd = recordsToSync.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = recordsToSync.Where(ps => ps.Id != null).ToList();
        // Every record in this list already has a non-null Id, so .Value cannot throw.
        var updateIds = recordsToUpdate.Select(ps => ps.Id.Value).ToList();
        var recordsToDelete = recordsDB.Where(cps => cps.Id != null && !updateIds.Contains(cps.Id.Value)).ToList();

        foreach (var record in recordsToDelete)
        {
            await _productPackagingRepository.DeleteAsync(record);
        }

        foreach (var record in recordsToAdd)
        {
            record.ProductId = product.Id;
            await SaveProductPackagingAsync(record);
        }

        foreach (var record in recordsToUpdate)
        {
            record.ProductId = product.Id;
            await SaveProductPackagingAsync(record);
        }
    }

    /// <summary>
    /// The ProductId check cannot fail when called from SyncProductPackagings, which sets it just
    /// before. The packaging lines are detached, the packaging is saved, then the lines are
    /// reconciled against the saved Id.
    /// </summary>
    private async Task<ProductPackaging> SaveProductPackagingAsync(ProductPackaging productPackaging)
    {
        productPackaging.Product = null;

        if (productPackaging.ProductId == null)
        {
            throw new ArgumentNullException(nameof(productPackaging.ProductId));
        }

        var productPackagingLines = productPackaging.ProductPackagingLines ?? new();
        productPackaging.ProductPackagingLines = null;

        if (productPackaging.Id == null)
        {
            productPackaging = await _productPackagingRepository.AddAsync(productPackaging);
        }
        else
        {
            productPackaging = await _productPackagingRepository.UpdateAsync(productPackaging);
        }

        // Runs after the save because a new packaging gets its Id from AddAsync, and
        // SyncProductPackagingLines reads productPackaging.Id.Value.
        await SyncProductPackagingLines(productPackaging, productPackagingLines);

        return productPackaging;
    }

    /// <summary>
    /// Reconciles the lines of one packaging. Stored lines are loaded by packaging Id, so lines of
    /// other packagings are never deleted here.
    /// </summary>
    private async Task SyncProductPackagingLines(ProductPackaging productPackaging, List<ProductPackagingLine> recordsToSync)
    {
        var recordsDB = await _productPackagingLineRepository.GetByProductPackagingIdAsync(productPackaging.Id.Value);

        var recordsToAdd = recordsToSync.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = recordsToSync.Where(ps => ps.Id != null).ToList();
        var updateIds = recordsToUpdate.Select(ps => ps.Id.Value).ToList();
        var recordsToDelete = recordsDB.Where(cps => cps.Id != null && !updateIds.Contains(cps.Id.Value)).ToList();

        foreach (var record in recordsToDelete)
        {
            await _productPackagingLineRepository.DeleteAsync(record);
        }

        foreach (var record in recordsToAdd)
        {
            record.ProductPackagingId = productPackaging.Id;
            await SaveProductPackagingLineAsync(record);
        }
        foreach (var record in recordsToUpdate)
        {
            record.ProductPackagingId = productPackaging.Id;
            await SaveProductPackagingLineAsync(record);
        }
    }

    /// <summary>
    /// Needs a packaging Id, a product and a unit of measure. The product and the unit may be given
    /// as objects whose Ids are copied in. Any of them missing throws ArgumentNullException, and
    /// the whole product save rolls back.
    /// </summary>
    private async Task<ProductPackagingLine> SaveProductPackagingLineAsync(ProductPackagingLine productPackagingLine)
    {
        productPackagingLine.ProductPackaging = null;

        if (productPackagingLine.ProductPackagingId == null)
        {
            throw new ArgumentNullException(nameof(productPackagingLine.ProductPackagingId));
        }

        if (productPackagingLine.Product != null)
        {
            productPackagingLine.ProductId = productPackagingLine.Product.Id;
            productPackagingLine.Product = null;
        }

        if (productPackagingLine.ProductId == null)
        {
            throw new ArgumentNullException(nameof(productPackagingLine.ProductId));
        }

        if (productPackagingLine.UOM != null)
        {
            productPackagingLine.UOMId = productPackagingLine.UOM.Id;
            productPackagingLine.UOM = null;
        }

        if (productPackagingLine.UOMId == null)
        {
            throw new ArgumentNullException(nameof(productPackagingLine.UOMId));
        }

        if (productPackagingLine.Id == null)
        {
            productPackagingLine = await _productPackagingLineRepository.AddAsync(productPackagingLine);
        }
        else
        {
            productPackagingLine = await _productPackagingLineRepository.UpdateAsync(productPackagingLine);
        }

        return productPackagingLine;
    }

    /// <summary>
    /// Reconciles PackSpecProduct rows for this product with the same delete, add, update order and
    /// the same explicit Id list as the packaging sync.
    /// </summary>
    private async Task SyncPackSpecProducts(Product product, List<PackSpecProduct> recordsToSync)
    {
        var recordsDB = await _packSpecProductRepository.GetByProductIdAsync(product.Id.Value);

        var recordsToAdd = recordsToSync.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = recordsToSync.Where(ps => ps.Id != null).ToList();
        var updateIds = recordsToUpdate.Select(ps => ps.Id.Value).ToList();
        var recordsToDelete = recordsDB.Where(cps => cps.Id != null && !updateIds.Contains(cps.Id.Value)).ToList();

        foreach (var record in recordsToDelete)
        {
            await _packSpecProductRepository.DeleteAsync(record);
        }

        foreach (var record in recordsToAdd)
        {
            record.ProductId = product.Id;
            await SavePackSpecProductAsync(record);
        }
        foreach (var record in recordsToUpdate)
        {
            record.ProductId = product.Id;
            await SavePackSpecProductAsync(record);
        }
    }

    /// <summary>
    /// ProductId and PackSpecId are required; the PackSpec object's Id is copied in first if given.
    /// </summary>
    private async Task<PackSpecProduct> SavePackSpecProductAsync(PackSpecProduct packSpecProduct)
    {
        packSpecProduct.Product = null;

        if (packSpecProduct.ProductId == null)
        {
            throw new ArgumentNullException(nameof(packSpecProduct.ProductId));
        }

        if (packSpecProduct.PackSpec != null)
        {
            packSpecProduct.PackSpecId = packSpecProduct.PackSpec.Id;
            packSpecProduct.PackSpec = null;
        }

        if (packSpecProduct.PackSpecId == null)
        {
            throw new ArgumentNullException(nameof(packSpecProduct.PackSpecId));
        }

        // Both quantity units are optional. Their objects are turned into keys when present, but
        // null keys are allowed through.
        if (packSpecProduct.QuantityUOM != null)
        {
            packSpecProduct.QuantityUOMId = packSpecProduct.QuantityUOM.Id;
            packSpecProduct.QuantityUOM = null;
        }

        if (packSpecProduct.TotalQuantityUOM != null)
        {
            packSpecProduct.TotalQuantityUOMId = packSpecProduct.TotalQuantityUOM.Id;
            packSpecProduct.TotalQuantityUOM = null;
        }

        if (packSpecProduct.Id == null)
        {
            packSpecProduct = await _packSpecProductRepository.AddAsync(packSpecProduct);
        }
        else
        {
            packSpecProduct = await _packSpecProductRepository.UpdateAsync(packSpecProduct);
        }

        return packSpecProduct;
    }
}
