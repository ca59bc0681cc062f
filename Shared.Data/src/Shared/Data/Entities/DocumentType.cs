/*
 * Describes a kind of document by code and description, with an operation type code and a flag for
 * whether it affects stock. The six static ids name particular document type rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Shared.Data.Enums;
using Shared.Data.ValueObjects;

namespace Shared.Data.Entities;

public class DocumentType : BaseDBEntity
{
    public static readonly Guid ECId = new("a1bfca22-4622-489a-8cd7-af398c983009");
    public static readonly Guid OPId = new("e5a5d53f-970e-409c-acfc-e72876b2bf35");
    public static readonly Guid GTId = new("9a8d35a9-db03-4725-9e34-f01ff85d696d");
    public static readonly Guid EXId = new("5b6c87dd-55c7-49f3-a0ce-b2131d09a190");
    public static readonly Guid MSId = new("36ee2dce-beb4-434a-89d7-921cadf8aed2");
    public static readonly Guid RMId = new("6d064491-dd82-4862-9c67-f84323ae71ee");

    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public OperationTypeCode OperationTypeCode { get; set; }
    public bool AffectsStock { get; set; }

    /// <summary>
    /// NotMapped keeps this out of storage, and it is rebuilt from OperationTypeCode on every read,
    /// so setting the code changes it at once. A new instance reports Incoming, the enum's zero
    /// value.
    /// </summary>
    [NotMapped]
    public OperationType OperationType => OperationType.FromCode(OperationTypeCode);
}
