/*
 * Holds a product's reference, barcode and name for a label.
 */
namespace Shared.Common.Dtos;

public class ProductLabelDto {
    public required string Reference { get; set; }
    public required string Barcode { get; set; }
    public required string Name { get; set; }
    /// <summary>
    /// Returns a new instance on each call, with all fields empty.
    /// </summary>
    public static ProductLabelDto Empty() => new() {
        Reference = string.Empty,
        Barcode = string.Empty,
        Name = string.Empty
    };
}
