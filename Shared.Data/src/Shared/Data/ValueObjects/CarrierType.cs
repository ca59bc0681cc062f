/*
 * Closed set of carrier kinds held as a sealed record. Since the constructor is private, the
 * static Internal and External fields are the only instances it builds. Record equality compares
 * Code and Name.
 */
using Shared.Data.Enums;
using System;

namespace Shared.Data.ValueObjects;


public sealed record CarrierType
{
    public static readonly CarrierType Internal = new(CarrierTypeCode.Internal, "Transportadora Interna");
    public static readonly CarrierType External = new(CarrierTypeCode.External, "Transportadora Externa");
    /// <summary>
    /// This must follow both instance fields, or static initialisation order would put nulls in the
    /// list. The list is sorted by display name.
    /// </summary>
    private static readonly List<CarrierType> _all = new[] { Internal, External }.OrderBy(x => x.Name).ToList();
    
    public CarrierTypeCode Code { get; }
    public string Name { get; }

    private CarrierType(CarrierTypeCode code, string name)
    {
        Code = code;
        Name = name;
    }

    public static List<CarrierType> List() => _all;

    /// <summary>
    /// Throws ArgumentException when no instance has the given code.
    /// </summary>
    public static CarrierType FromCode(CarrierTypeCode code) =>
        List().FirstOrDefault(x => x.Code == code) ?? throw new ArgumentException($"Invalid code: {code}");
}
