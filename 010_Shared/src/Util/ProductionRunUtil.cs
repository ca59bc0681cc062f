namespace Shared.Util;

public static class ProductionRunUtil
{
    /// <summary>
    /// What counting a production run's output reads: grader, batches, products and supplies.
    /// </summary>
    public static readonly string[] Includes =
    [
        "EggGrader",
        "PackingCenterLocation",
        "ProductionBatches",
        "ProductionBatches.PackingCenterLocation",
        "ProductionRunProducts",
        "ProductionRunProducts.Product",
        "ProductionRunProducts.ProductPackaging",
        "ProductionRunProducts.ProductionOrderDocument",
        "ProductionRunProducts.BOM",
        "ProductionRunProducts.BOM.Lines",
        "ProductionRunProducts.BOM.Lines.Product",
        "ProductionRunProducts.BOM.Lines.Product.ProductType",
        "ProductionRunProducts.BOM.Lines.Product.UOM",
        "ProductionRunSupplies",
        "ProductionRunSupplies.EggProductionSystem",
        "ProductionRunSupplies.Pavillion",
        "ProductionRunSupplies.Lot",
        "ProductionRunSupplies.ProductionRunSupplyStatus",
    ];
}
