/*
 * Holds a product's replenishment need and stock figures, and exposes the product name plus a
 * mutable list of stock-level lines that starts empty.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class ProductionReplenishmentModel
{
    public required Product Product { get; set; }
    public required decimal Quantity { get; set; }
    public required decimal Stock { get; set; }
    public required bool IsRequired { get; set; }

    public String Name => Product?.Name ?? String.Empty;

    public List<ProductionReplenishmentLineModel> Lines = new List<ProductionReplenishmentLineModel>();
}
