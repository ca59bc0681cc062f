/*
 * Stock of one product at one location, handling unit, lot and batch, given in its own unit and in
 * a base unit. Quantity, UOMFactor and BaseQuantity are optional and default to 0. Name builds the
 * display label.
 */
using Data.Entities.Enums;
using Shared.Data.Entities;

namespace Shared.Data.Models;

public class RawStockLevel
{
    public required Product Product { get; set; }
    public required ProductPackaging ProductPackaging { get; set; }
    public required Location Location { get; set; }
    public required HandlingUnit HandlingUnit { get; set; }
    public required Lot Lot { get; set; }
    public required ProductionBatch ProductionBatch { get; set; }

    public required UOM UOM { get; set; }

    public required StockStatus Status { get; set; }

    public decimal Quantity { get; set; }

    public decimal UOMFactor { get; set; }

    public required UOM BaseUOM { get; set; }

    public decimal BaseQuantity { get; set; }

    /// <summary>
    /// Joins the location name, then the lot code, then the label code with " - ", skipping a lot
    /// or handling unit that is null; for example "Store - L1 - H7". Location is dereferenced
    /// without a null check.
    /// </summary>
    public string Name 
    {
        get 
        {
            var name = new List<string>{ Location.Name };
            
            if(Lot is not null) name.Add(Lot.Code);
            if(HandlingUnit is not null) name.Add(HandlingUnit.LabelCode);

            return string.Join(" - ", name);
        }
    }
}
