using Shared.Common.Models;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Common.Services;

/// <summary>
/// Service for calculating product replenishments (eggs and consumables) for production runs based on grader configuration.
/// </summary>
public class ProductionReplenishmentService
{
    private readonly IInventoryService _inventoryService;
    private readonly IProductService _productService;
    private readonly IProductTypeService _productTypeService;

    public ProductionReplenishmentService(
        IInventoryService inventoryService,
        IProductService productService,
        IProductTypeService productTypeService)
    {
        _inventoryService = inventoryService;
        _productService = productService;
        _productTypeService = productTypeService;
    }

    /// <summary>
    /// Determines whether sufficient stock is available in the production run's origin location for all its defined replenishments (eggs and consumables).
    /// </summary>
    public async Task<bool> HasNecessaryReplenishmentsAsync(ProductionRunModel productionRunModel, Guid? productionRunProductId = null)
        => (await CalculateReplenishmentsAsync(productionRunModel, productionRunProductId)).All(r => r.Stock > 0);

    /// <summary>
    /// Calculates all product replenishments (eggs and consumables) needed for a production run based on the grader configuration.
    /// </summary>
    /// <param name="productionRunModel">The production run model.</param>
    /// <returns>List of replenishment requirements for all products.</returns>
    public async Task<List<ProductionReplenishmentModel>> CalculateReplenishmentsAsync(ProductionRunModel productionRunModel, Guid? productionRunProductId = null)
    {
        // Only the grader's track lane mappings define zones, so a run without a grader cannot be
        // resolved at all.
        if (productionRunModel.EggGrader == null)
            throw new ArgumentException("ProductionRunModel must have an EggGrader defined.");

        var grader = new EggGraderModel(productionRunModel.EggGrader);

        // Get zones from TrackGroupLaneMapping
        var zones = grader.TrackLaneMappings.Select(kvp => kvp.Key).ToList();

        // Without mappings no supply or product lane could ever match, so this fails early instead
        // of returning an empty list that would read as "nothing needed".
        if (zones.Count == 0)
            throw new Exception("EggGrader does not have any TrackGroupLaneMappings defined.");

        // If productRunId is specified, validate it exists and filter to only lanes used by that product
        if (productionRunProductId.HasValue)
        {
            // An ID that is not part of this run is an error rather than an empty result, so
            // callers cannot mistake a wrong ID for "no requirements".
            var productionRunProduct = productionRunModel.ProductionRunProducts.FirstOrDefault(prp => prp.Id == productionRunProductId);
            if (productionRunProduct == null)
                throw new ArgumentException("ProductionRunProduct with the specified ID not found in ProductionRunModel.");

            // Filter zones to only those that contain lanes used by the product run
            zones = grader.TrackLaneMappings
                .Where(kvp => kvp.Value.Intersect(productionRunProduct.Lanes).Any())
                .Select(kvp => kvp.Key)
                .ToList();
        }

        // First throws if no product type has the code "rawegg"; the egg lookup below cannot work
        // without it.
        var rawEggProductType = (await _productTypeService.GetAllAsync()).First(pt => pt.Code == "rawegg");

        var replenishments = new List<ProductionReplenishmentModel>();

        // A null origin location passes a null LocationId into the filter; what that returns is
        // decided by the inventory service.
        var originLocationStockLevels = await _inventoryService.GetStockLevelsAsync(new() { LocationId = productionRunModel.OriginLocation?.Id });
        // Only levels with positive availability are kept, so a product with zero or negative
        // stock gets no lines and a Stock of 0. Grouping by product lets each replenishment sum
        // all its levels, e.g. levels of 30 and 20 give Stock 50.
        var availableStockLevelsByProduct = originLocationStockLevels
            .Where(sl => sl.Available > 0)
            .GroupBy(sl => sl.Product.Id!.Value)
            .ToDictionary(g => g.Key, g => g.ToList());

        // 1. Look up stock levels for eggs
        // Add entries to replenishments for eggs in the production run supply that match relevant zones
        foreach (var productionRunSupply in productionRunModel.ProductionRunSupplies)
        {
            // Supply zones are stored as strings and int.Parse throws on any non-numeric entry
            // before they are compared with the grader zones.
            var supplyZones = productionRunSupply.Zones.Select(z => int.Parse(z)).ToList();
            var relevantZones = supplyZones.Intersect(zones).ToList();

            if (relevantZones.Any())
            {
                // Packing infeeds are not egg supply, so only the other infeed types add a raw egg
                // requirement.
                if (productionRunSupply.InfeedTypeCode != InfeedTypeCode.Packing)
                {
                    // Find the single product that matches rawEggProductType and EggGrade=A and EggProductionSystem
                    var filter = new ProductFilter
                    {
                        ProductTypeIds = [rawEggProductType.Id!.Value],
                        EggGradeId = EggGrade.AId,
                        EggProductionSystemId = productionRunSupply.EggProductionSystemId
                    };

                    var products = await _productService.GetAllAsync(filter, ["ProductType"]);

                    // The product is resolved only when exactly one match exists; zero or several
                    // matches silently skip this supply, so no egg row appears for it.
                    if (products.Count == 1)
                    {
                        var product = products.First();
                        // Several supplies sharing the same production system resolve to one
                        // product and share a single row, which keeps the later "unused stock"
                        // pass from adding it twice.
                        var rep = replenishments.FirstOrDefault(r => r.Product.Id == product.Id);

                        if (rep is null)
                        {
                            rep = new()
                            {
                                IsRequired = true,
                                Product = product,
                                Quantity = 0,
                                Stock = 0
                            };

                            foreach (var stockLevel in availableStockLevelsByProduct.TryGetValue(rep.Product.Id!.Value, out var levels) ? levels : [])
                            {
                                rep.Stock += stockLevel.Available;
                                var line = new ProductionReplenishmentLineModel
                                {
                                    Parent = rep,
                                    StockLevel = stockLevel
                                };
                                rep.Lines.Add(line);
                            }

                            replenishments.Add(rep);
                        }

                        // Grade A is assumed to have all relevant tracks flowing to 1 replenishment. Users /could/ have 2 grade A infeeds that split equally/half at the tracks, but we'll ignore this for now.
                        rep.Quantity += 0;
                    }
                }
            }
        }

        // The list is copied so that narrowing to one product never alters the run model's own
        // collection.
        List<ProductionRunProductModel> productionRunProducts = [.. productionRunModel.ProductionRunProducts];
        if (productionRunProductId.HasValue)
        {
            productionRunProducts = [.. productionRunProducts.Where(prp => prp.Id == productionRunProductId)];
        }

        // 2. Look up stock levels for consumables
        // Add entries to replenishments for packing materials in the ProductionRun BOMs and ProductionPackagings
        foreach (var productionRunProduct in productionRunProducts)
        {
            // A product missing its BOM or packaging adds no consumables at all, even if the other
            // one is present.
            if (productionRunProduct.Product is not null
                && productionRunProduct.BOM is not null
                && productionRunProduct.ProductPackaging is not null)
            {
                // From BOM, EG pellets, for storage in inventory production storage
                if (productionRunProduct.BOM.Lines is not null && productionRunProduct.BOM.Lines.Count > 0)
                {
                    foreach (var bomLine in productionRunProduct.BOM.Lines)
                    {
                        // Only packing material is replenished; other BOM line types are ignored.
                        if (bomLine.Product.ProductType.Code == "packingmaterial")
                        {
                            // BOM and packaging lines from all products are merged into one row
                            // per material, so a material used twice accumulates its quantities.
                            var rep = replenishments.FirstOrDefault(r => r.Product.Id == bomLine.Product.Id);

                            if (rep is null)
                            {
                                rep = new()
                                {
                                    IsRequired = true,
                                    Product = bomLine.Product,
                                    Quantity = 0,
                                    Stock = 0
                                };
                                foreach (var stockLevel in availableStockLevelsByProduct.TryGetValue(rep.Product.Id!.Value, out var levels) ? levels : [])
                                {
                                    rep.Stock += stockLevel.Available;

                                    var line = new ProductionReplenishmentLineModel
                                    {
                                        Parent = rep,
                                        StockLevel = stockLevel
                                    };
                                    rep.Lines.Add(line);
                                }

                                replenishments.Add(rep);
                            }

                            // Math.Max treats a planned quantity of zero or below as 1, so a
                            // requirement is still shown, e.g. a line of 2 with planned 0 gives 2,
                            // and with planned 500 gives 1000.
                            rep.Quantity += bomLine.ProductQuantity * Math.Max(productionRunProduct.PlannedQuantity, 1);
                        }
                    }
                }

                // From ProductionPackaging, For adding to final product
                if (productionRunProduct.ProductPackaging.ProductPackagingLines is not null && productionRunProduct.ProductPackaging.ProductPackagingLines.Count > 0)
                {
                    foreach (var packagingLine in productionRunProduct.ProductPackaging.ProductPackagingLines)
                    {
                        if (packagingLine.Product.ProductType.Code == "packingmaterial")
                        {
                            // Check if this consumable product already exists in replenishments (from step 2)
                            var rep = replenishments.FirstOrDefault(r => r.Product.Id == packagingLine.Product.Id);

                            // The row may already exist from this product's BOM or from an earlier
                            // product, in which case only the quantity is added.
                            if (rep is null)
                            {
                                rep = new()
                                {
                                    IsRequired = true,
                                    Product = packagingLine.Product,
                                    Quantity = 0,
                                    Stock = 0
                                };
                                foreach (var stockLevel in availableStockLevelsByProduct.TryGetValue(rep.Product.Id!.Value, out var levels) ? levels : [])
                                {
                                    rep.Stock += stockLevel.Available;
                                    var line = new ProductionReplenishmentLineModel
                                    {
                                        Parent = rep,
                                        StockLevel = stockLevel
                                    };
                                    rep.Lines.Add(line);
                                }

                                replenishments.Add(rep);
                            }

                            // Add the packaging material quantity multiplied by the planned quantity
                            rep.Quantity += packagingLine.Quantity * Math.Max(productionRunProduct.PlannedQuantity, 1);
                        }
                    }
                }
            }
        }

        // Add stock levels of eggs at origin location that weren't in the production run supply
        if (!productionRunProductId.HasValue)
        {
            var usedProductIds = new HashSet<Guid>(replenishments.Select(r => r.Product.Id!.Value));
            foreach (var kvp in availableStockLevelsByProduct)
            {
                var productId = kvp.Key;
                var stockLevels = kvp.Value;

                // These rows are marked not required with quantity 0, so they appear as available
                // stock only and do not take part in any quantity calculation.
                if (!usedProductIds.Contains(productId) && stockLevels.Any())
                {
                    // Every level in a group belongs to the same product, so the first one
                    // supplies it.
                    var product = stockLevels.First().Product;
                    var rep = new ProductionReplenishmentModel
                    {
                        IsRequired = false,
                        Product = product,
                        Quantity = 0,
                        Stock = stockLevels.Sum(sl => sl.Available)
                    };
                    foreach (var stockLevel in stockLevels)
                    {
                        rep.Lines.Add(new ProductionReplenishmentLineModel { Parent = rep, StockLevel = stockLevel });
                    }

                    replenishments.Add(rep);
                }
            }
        }

        return replenishments;
    }
}
