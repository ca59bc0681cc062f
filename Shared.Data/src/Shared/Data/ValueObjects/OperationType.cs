using Shared.Data.Enums;
using System;

namespace Shared.Data.ValueObjects;

/// <summary>
/// Closed set of stock operation types; each carries a flag for use in a pack spec.
/// </summary>
public sealed record OperationType
{
    // Static instances of all possible operations with name
    public static readonly OperationType Incoming = new(OperationTypeCode.Incoming, "Receção", true);
    public static readonly OperationType Outgoing = new(OperationTypeCode.Outgoing, "Expedição", true);
    public static readonly OperationType Internal = new(OperationTypeCode.Internal, "Movimento Interno", false);
    public static readonly OperationType External = new(OperationTypeCode.External, "Movimento Externo", false);
    public static readonly OperationType Hatchery = new(OperationTypeCode.Hatchery, "Recolha", true);
    public static readonly OperationType Adjustment = new(OperationTypeCode.Adjustment, "Ajuste",false);
    public static readonly OperationType Production = new(OperationTypeCode.Production, "Produção", true);
    public static readonly OperationType ProductionIn = new(OperationTypeCode.ProductionIn, "Entrada Produção", true);
    /// <summary>
    /// A new instance must also be added to the _all array below, or List omits it and FromCode
    /// throws for its code.
    /// </summary>
    public static readonly OperationType ProductionOut = new(OperationTypeCode.ProductionOut, "Saida Produção", true);
    

    // List of all operation types, ordered by name
    private static readonly List<OperationType> _all = new[] { Incoming, Outgoing, Internal, External, Hatchery, Adjustment, Production, ProductionIn, ProductionOut }.OrderBy(x => x.Name).ToList();

    // Code and Name of the operation type
    public OperationTypeCode Code { get; }
    public string Name { get; }

    /// <summary>
    /// True for Incoming, Outgoing, Hatchery, Production, ProductionIn and ProductionOut; false for
    /// Internal, External and Adjustment.
    /// </summary>
    public bool CanBeUsedInPackSpec { get; }


    /// <summary>
    /// Private, so no instances exist beyond the nine declared above.
    /// </summary>
    private OperationType(OperationTypeCode code, string name, bool canBeUsedInPackSpec)
    {
        Code = code;
        Name = name;
        CanBeUsedInPackSpec = canBeUsedInPackSpec;
    }

    // Getter to retrieve the list of all operations
    public static List<OperationType> List() => _all;

    // Method to retrieve an operation by its Code
    public static OperationType FromCode(OperationTypeCode code) =>
        List().FirstOrDefault(x => x.Code == code) ?? throw new ArgumentException($"Invalid code: {code}");
}
