/*
 * Pairs a replenishment entry with one optional stock level, falling back to a fixed name and zero
 * quantity when there is none.
 */
using Shared.Data.Models;

namespace Shared.Common.Models;

public class ProductionReplenishmentLineModel
{
    public required ProductionReplenishmentModel Parent { get; set; }
    public StockLevel StockLevel { get; set; }

    public String Name => StockLevel?.Name ?? "Sem stock Disponível";
    public Decimal Quantity => StockLevel?.Quantity ?? Decimal.Zero;
}
