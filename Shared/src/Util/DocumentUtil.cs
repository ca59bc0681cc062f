namespace Shared.Util;

public static class DocumentUtil
{
    /// <summary>
    /// A production order (OP) with its lines, allocations and batches.
    /// </summary>
    public static readonly string[] DocumentOPIncludes =
    [
        "DocumentType",
        "DocumentStatus",
        "EggGrader",
        "BOM",
        "Series",
        "OriginLocation",
        "DestinationLocation",
        "Product",
        "ProductPackaging",
        "DocumentLines",
        "DocumentLines.Product.ProductType",
        "DocumentLines.ProductPackaging",
        "DocumentLines.UOM",
        "DocumentLines.DocumentLineAllocations.Product.ProductType",
        "DocumentLines.DocumentLineAllocations.Product.StockTrackingType",
        "DocumentLines.DocumentLineAllocations.Lot.LotType",
        "DocumentLines.DocumentLineAllocations.Lot.Series",
        "DocumentLines.DocumentLineAllocations.Lot.Product",
        "DocumentLines.DocumentLineAllocations.ProductionBatch",
        "DocumentProductionBatches",
        "DocumentProductionBatches.ProductionBatch",
    ];

    /// <summary>
    /// An order whose lines become the lines of a new shipment (EX).
    /// </summary>
    public static readonly string[] DocumentEXIncludes =
    [
        "DocumentLines",
        "DocumentLines.Product.ProductType",
        "DocumentLines.Product.StockTrackingType",
        "DocumentLines.Product.UOM",
        "DocumentLines.ProductPackaging",
        "DocumentLines.UOM",
    ];
}
