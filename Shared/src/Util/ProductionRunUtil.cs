/*
 * A fixed list of dotted navigation paths rooted at a production run. The paths reach from its
 * grader and locations down to the product type, unit and stock tracking type of every BOM line
 * product and packaging-line product.
 */
namespace Shared.Util;

public static class ProductionRunUtil
{
    /// <summary>
    /// What counting a production run's output reads: grader, origin and destination, batches, products with their
    /// BOM and packaging-line materials, and supplies.
    /// </summary>
    public static readonly string[] Includes =
    [
        "EggGrader",
        "PackingCenterLocation",
        "OriginLocation",
        "DestinationLocation",
        "ProductionBatches",
        "ProductionBatches.PackingCenterLocation",
        "ProductionRunProducts",
        "ProductionRunProducts.Product",
        "ProductionRunProducts.ProductPackaging",
        "ProductionRunProducts.ProductPackaging.ProductPackagingLines",
        "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product",
        "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product.ProductType",
        "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product.UOM",
        "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product.StockTrackingType",
        "ProductionRunProducts.ProductionOrderDocument",
        "ProductionRunProducts.BOM",
        "ProductionRunProducts.BOM.Lines",
        "ProductionRunProducts.BOM.Lines.Product",
        "ProductionRunProducts.BOM.Lines.Product.ProductType",
        "ProductionRunProducts.BOM.Lines.Product.UOM",
        "ProductionRunProducts.BOM.Lines.Product.StockTrackingType",
        "ProductionRunSupplies",
        "ProductionRunSupplies.EggProductionSystem",
        "ProductionRunSupplies.Pavillion",
        "ProductionRunSupplies.Lot",
        "ProductionRunSupplies.ProductionRunSupplyStatus",
    ];
}
