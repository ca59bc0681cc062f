namespace Shared.Util;

public static class DocumentUtil
{
    /// <summary>
    /// A production order (OP) with its lines, allocations and batches.
    /// </summary>
    public static readonly string[] DocumentOPIncludes =
    [
        "Series",
        "OriginLocation",
        "DestinationLocation",
        "Product",
        "ProductPackaging",
        "DocumentLines",
        "DocumentLines.Product",
        "DocumentLines.UOM",
        "DocumentLines.DocumentLineAllocations",
        "DocumentLines.DocumentLineAllocations.Lot",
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
        "DocumentLines.Product",
        "DocumentLines.Product.StockTrackingType",
        "DocumentLines.Product.UOM",
        "DocumentLines.ProductPackaging",
        "DocumentLines.UOM",
    ];
}
