/*
 * Sets one material for a packing level: a product with its quantity, quantity per layer and unit,
 * plus an optional separator product with its own per-layer quantity and unit.
 */
namespace Shared.Data.Entities;

public class PackSpecMaterial : BaseDBEntity
{
    public Guid? PackSpecLevelId { get; set; }
    public PackSpecLevel? PackSpecLevel { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public decimal Quantity { get; set; }
    public decimal QuantityPerLayer { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public Guid? SeparatorProductId { get; set; }
    public Product? SeparatorProduct { get; set; }
    public decimal SeparatorQuantityPerLayer { get; set; }
    public Guid? SeparatorUOMId { get; set; }
    public UOM? SeparatorUOM { get; set; }
}
