/*
 * Describes an egg producer by its code, production system and type code, linking it to either a
 * location or a supplier. The type code decides which of the two supplies the display name. The
 * type object is looked up again from the code on every access.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.ValueObjects;

namespace Data.Entities.Models;

public class EggProducer
{
    /// <summary>
    /// External producers take the supplier's name and all other codes take the location's name. If
    /// the chosen one is null the result is empty: an external producer with no supplier gives "",
    /// so Description becomes ", " followed by the code.
    /// </summary>
    public string SupplierName =>
        EggProducerTypeCode == EggProducerTypeCode.External ? Supplier?.Name ?? string.Empty :
                                                              Location?.Name ?? string.Empty;
    public string Description => $"{SupplierName}, {Code}";
    public required string Code { get; init; }
    public required EggProducerTypeCode EggProducerTypeCode { get; init; }
    /// <summary>
    /// FromCode throws ArgumentException for any code outside Internal and External.
    /// </summary>
    public EggProducerType EggProducerType => EggProducerType.FromCode(EggProducerTypeCode);
    public required EggProductionSystem EggProductionSystem { get; init; }
    public required Location? Location { get; init; }
    public required Supplier? Supplier { get; init; }    
}
