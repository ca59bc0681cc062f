/*
 * Works out which packaging materials a pack spec product needs for a given quantity, and how many
 * of each. It also works out how much of each is in stock at a location.
 * GetPackagingMaterialsAsync walks the pack spec's levels from the lowest level number upward,
 * deriving each level's count from the level below it and adding a separator entry where a level
 * spreads its contents over several layers. GetPackagingMaterialStockAsync takes that list and
 * fills in the available quantity by querying inventory for each material.
 */
using Shared.Data.Entities;
using Shared.Data.Models;
using Shared.DB.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBPackagingMaterialService : IPackagingMaterialService
{
    private readonly IInventoryRepository _inventoryRepository;
    private readonly IUOMService _uomService;

    public DBPackagingMaterialService(
        Data.DbContexts.AppDbContext dbContext, 
        IInventoryRepository inventoryRepository,
        IUOMService uomService) 
    {
        _inventoryRepository = inventoryRepository;
        _uomService = uomService;
    }
    
 
    public async Task<List<PackagingMaterialStockModel>> GetPackagingMaterialsAsync(
        PackSpecProduct packSpecProduct,
        decimal quantity)
    {
        var packSpec = packSpecProduct.PackSpec;

        // Without a pack spec there are no levels to walk, so the result is an empty list rather
        // than an error.
        if (packSpec == null)
        {
            return new List<PackagingMaterialStockModel>();
        }
        
        var layers = packSpec.PackSpecLevels ?? [];
        var orderedLayers = layers.OrderBy(m => m.LevelNumber);

        // This starts at zero, so at level one the separator formula below gives a negative count
        // and no separator is added.
        decimal previousLayerQuantity = 0;
        
        List<PackagingMaterialStockModel> packagingMaterialsStock = [];

        var baseUOM = await _uomService.GetSystemBaseUnitAsync();
        
        // Generate PackagingMaterialStock
        foreach (var layer in orderedLayers)
        {
            // Only 1 baseline material per layer - there is no option to choose
            var material = layer.PackSpecMaterials.First();
            
            decimal requiredQuantity = 0;

            // Packaging - Quantity from TotalQuantity / unit quantity
            if (layer.LevelNumber == 1)
            {
                decimal unitQuantity= material.Quantity * material.UOM.Factor;
                decimal totalQuantity = quantity * packSpecProduct.TotalQuantityUOM.Factor;
                
                // Both sides are converted to base units by their UOM factors. For example, a
                // quantity of 120 with factor 1 against 6 per pack with factor 1 gives 20 packs,
                // and Math.Floor drops any remainder.
                requiredQuantity = Math.Floor(totalQuantity / unitQuantity);
            } // Bales - Return 1, as we crate 1 Bale per batch
            else if (layer.LevelNumber == orderedLayers.Count())
            {
                // This branch is reached when LevelNumber equals the number of levels. A pack spec
                // with a single level takes the level-one branch above instead.
                requiredQuantity = 1;
            }
            // Inner, Outer
            else
            {
                // Each item on this level holds material.Quantity items of the level below, so 12
                // packs divided by 6 gives 2.
                requiredQuantity = Math.Floor(previousLayerQuantity / material.Quantity); 
            }
            
            // Every required quantity is expressed in the system base unit. AvailableQuantity
            // stays zero until GetPackagingMaterialStockAsync fills it in.
            var stockModel = new PackagingMaterialStockModel()
            {
                Product = material.Product,
                
                UOM = baseUOM, 
                
                RequiredQuantity = requiredQuantity,
                
                AvailableQuantity = 0
            };


            // Consider separator
            if (material.QuantityPerLayer > 0)
            {
                if (material.SeparatorProductId.HasValue)
                {

                    // Separators go between the layers of the level below. With 20 packs and 5 per
                    // layer there are 4 layers, so floor(19 / 5) gives 3 separators.
                    decimal requiredDividerQuantity = Math.Floor((previousLayerQuantity - 1) /  material.QuantityPerLayer);

                    if (requiredDividerQuantity > 0)
                    {
                        var separatorMaterial = new PackagingMaterialStockModel()
                        {
                            Product = material.SeparatorProduct!,
                            
                            UOM = baseUOM, 
                
                            RequiredQuantity = requiredDividerQuantity,
                            
                            AvailableQuantity = 0
                        };
                        
                        // The separator is added before this level's own material, so it comes
                        // first in the result.
                        packagingMaterialsStock.Add(separatorMaterial);
                    }
                    
                }
            }

            packagingMaterialsStock.Add(stockModel);

            // This carries the quantity up so the next level can divide from it.
            previousLayerQuantity = requiredQuantity;
        }
        
        
        return packagingMaterialsStock;

    }

    public async Task<List<PackagingMaterialStockModel>> GetPackagingMaterialStockAsync(
        PackSpecProduct packSpecProduct,
        decimal quantity, Guid locationId)
    {
        // Generate packaging material stock
        var packagingMaterials = await GetPackagingMaterialsAsync(packSpecProduct, quantity);
   
        // Calculate available quantity
        foreach (var material in packagingMaterials)
        {
            // StockLevel first by Location, then by Product
            var stockLevels = await _inventoryRepository.GetStockLevelsAsync(
                new Data.Filters.InventoryFilter()
                {
                    LocationId = locationId,
                    ProductId = material.Product.Id.Value
                });
            
            // Stock is summed over every stock level row the filter returns for this product at
            // the location. With no rows, the sum is 0.
            decimal available = stockLevels.Where(sl => sl.Product.Id == material.Product.Id).Sum(sl => sl.Available);
            
            material.AvailableQuantity = available;
        }

        return packagingMaterials;
    }
}
