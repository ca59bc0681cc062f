/*
 * Stock of one product at one location, handling unit and lot, carrying quantity and available
 * amounts in its own unit and in a base unit, plus the factor between units. Every value is
 * required.
 */
using Data.Entities.Enums;
using Shared.Data.Entities;

namespace Shared.Data.Models;

public class StockLevel
{
    public required Product Product { get; set; }
    public required ProductPackaging ProductPackaging { get; set; }
    public required Location Location { get; set; }
    public required HandlingUnit HandlingUnit { get; set; }
    public required Lot Lot { get; set; }
    public required UOM UOM { get; set; }
    public required decimal Quantity { get; set; }
    public required decimal Available { get; set; }

    public required UOM BaseUOM { get; set; }
    public required decimal BaseQuantity { get; set; }
    public required decimal BaseAvailable { get; set; }

    public required decimal UOMFactor { get; set; }

    /// <summary>
    /// Location.Name is read without a check, while a null lot or handling unit is simply left out.
    /// With a null lot the result is "Store - H7".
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
