/*
 * Compares a packaging product's required quantity against its available quantity to choose a row
 * colour.
 */
using Shared.Data.Entities;

namespace Shared.Data.Models;

public class PackagingMaterialStockModel
{
    public required Product Product { get; init; }
    public required UOM UOM { get; init; }
    public required decimal RequiredQuantity { get; init; }
    public required decimal AvailableQuantity { get; set; } = 0;

    /// <summary>
    /// The first colour is used only when required is strictly greater than available, so 5
    /// required with 5 available gets the second.
    /// </summary>
    public string Color => RequiredQuantity > AvailableQuantity ? "#ffcccc" : "#dcffdc";
}
