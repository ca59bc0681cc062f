/*
 * Serialized form of one document line. Each short is a key into a pool of the collection model,
 * for example Id and ProductId into Guids, LineNumber into Ints and Description into Strings.
 */
using MessagePack;

namespace Shared.QR.MessagePack.Models;

[MessagePackObject]
public class DocumentLineMPModel
{
    /// <summary>
    /// A default of 1 points at the first entry of a pool until AddDocument sets a real key.
    /// </summary>
    [Key(0)]
    public short Id { get; set; } = 1;

    [Key(1)]
    public short DocumentId { get; set; } = 1;

    [Key(2)]
    public short LineNumber { get; set; } = 1;

    [Key(3)]
    public short? OriginDocumentLineId { get; set; }

    [Key(4)]
    public short ProductId { get; set; } = 1;

    [Key(5)]
    public short Description { get; set; } = 1;

    [Key(6)]
    public short ProductReference { get; set; } = 1;

    [Key(7)]
    public short Quantity { get; set; } = 1;

    [Key(8)]
    public short UOMId { get; set; } = 1;

    [Key(9)]
    public short UOMName { get; set; } = 1;

    [Key(10)]
    public short UOMAbbreviation { get; set; } = 1;

    [Key(11)]
    public short? LotId { get; set; }

    [Key(12)]
    public short? HandlingUnitId { get; set; }

    /// <summary>
    /// Key 13 is skipped, so MessagePack writes nil at that array index.
    /// </summary>
    [Key(14)]
    public short? LayDate { get; set; }

    [Key(15)]
    public short? ProductionDate { get; set; }

    [Key(16)]
    public short? ExpirationDays { get; set; }

    [Key(17)]
    public short? BestBeforeDate { get; set; }
}
