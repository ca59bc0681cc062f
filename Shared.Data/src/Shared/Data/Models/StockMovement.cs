/*
 * One stock movement tied to a document, product, location and counterpart location, with optional
 * handling unit and lot. The direction tells which side the stock leaves and which it enters.
 * Available and Total are optional running figures that default to 0.
 */
using Data.Entities.Enums;
using Shared.Data.Entities;

namespace Shared.Data.Models;

public class StockMovement
{    
    public required Guid MovementId { get; set; }
    public required DateTime Date { get; set; }
    public required Document Document { get; set; }
    public required Product Product { get; set; }
    public required UOM ProductUOM { get; set; }
    public required ProductPackaging ProductPackaging { get; set; }
    public required Location Location { get; set; }
    public required Location CounterpartLocation { get; set; }
    public required UOM UOM { get; set; }
    public HandlingUnit? HandlingUnit { get; set; }
    public Lot? Lot { get; set; }
    public required ProductionBatch ProductionBatch { get; set; }
    public decimal Quantity { get; set; }
    public decimal UOMFactor { get; set; }
    public StockStatus Status { get; set; }
    public required StockMovementDirection Direction { get; set; } // In - Out
    public string Type { get; set; } = string.Empty;

    /// <summary>
    /// On Out the stock leaves Location; on any other direction it leaves CounterpartLocation.
    /// </summary>
    public Location FromLocation => Direction == StockMovementDirection.Out ? Location : CounterpartLocation;
    /// <summary>
    /// The reverse of FromLocation: In means the stock enters Location, any other direction means
    /// it enters CounterpartLocation. For an In movement the stock therefore goes from
    /// CounterpartLocation to Location.
    /// </summary>
    public Location ToLocation => Direction == StockMovementDirection.In ? Location : CounterpartLocation;

    public decimal Available { get; set; }
    public decimal Total { get; set; }
}
