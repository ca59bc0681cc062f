/*
 * Describes a product: references, name, GTIN, barcode and expiration days, with its type, stock
 * unit, default purchase and sales units, egg grade, production system, size, defect, stock
 * tracking type and activity status. Flags mark quality control and whether it can be bought or
 * sold. Lists hold its BOMs, suppliers, handling unit type quantities, egg sizes, packing
 * specification entries and packagings, and each may be null.
 */
namespace Shared.Data.Entities;

public class Product : BaseDBEntity
{
    public string Reference { get; set; } = string.Empty;
    public string AltReference { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string GTIN { get; set; } = string.Empty;
    /// <summary>
    /// A plain int with no range set here; this class does not reject zero or negative values.
    /// </summary>
    public int ExpirationDays { get; set; }
    public string Barcode { get; set; } = string.Empty;
    public Guid? ProductTypeId { get; set; }
    public ProductType? ProductType { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public Guid? DefaultPurchaseUOMId { get; set; }
    public UOM? DefaultPurchaseUOM { get; set; }
    public Guid? DefaultSalesUOMId { get; set; }
    public UOM? DefaultSalesUOM { get; set; }
    public Guid? EggGradeId { get; set; }
    public EggGrade? EggGrade { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? EggSizeId { get; set; }
    public EggSize? EggSize { get; set; }
    public Guid? EggDefectId { get; set; }
    public EggDefect? EggDefect { get; set; }
    public Guid? StockTrackingTypeId { get; set; }
    public StockTrackingType? StockTrackingType { get; set; }
    public Guid? ActivityStatusId { get; set; }
    public ActivityStatus? ActivityStatus { get; set; }
    public bool HasQualityControl { get; set; }
    public bool CanBePurchased { get; set; }
    public bool CanBeSold { get; set; }
    public List<BOM>? BOMs { get; set; }
    public List<ProductSupplier>? ProductSuppliers { get; set; }
    public List<ProductHandlingUnitTypeMapping>? ProductHandlingUnitTypeMappings { get; set; }
    public List<ProductEggSizeMapping>? ProductEggSizeMappings { get; set; }
    public List<PackSpecProduct>? PackSpecProducts { get; set; }
    public List<ProductPackaging>? ProductPackagings { get; set; }
}
