/*
 * Closed set of egg producer kinds, built as private-constructor record instances and listed by
 * name. EggProducer uses FromCode to turn its stored code into one of these.
 */
using Shared.Data.Enums;
using System;

namespace Shared.Data.ValueObjects;

public sealed record EggProducerType
{
    public static readonly EggProducerType Internal = new(EggProducerTypeCode.Internal, "Interno");
    public static readonly EggProducerType External = new(EggProducerTypeCode.External, "Externo");
    /// <summary>
    /// This must come after Internal and External for static initialisation to see them. Every List
    /// call hands out this one list, so any change a caller makes to it affects all callers.
    /// </summary>
    private static readonly List<EggProducerType> _all = new[] { Internal, External }.OrderBy(x => x.Name).ToList();

    public EggProducerTypeCode Code { get; }
    public string Name { get; }

    public bool CanBeUsedInPackSpec { get; }


    private EggProducerType(EggProducerTypeCode code, string name)
    {
        Code = code;
        Name = name;
    }

    public static List<EggProducerType> List() => _all;

    /// <summary>
    /// Linear search over the two entries; an unknown code throws ArgumentException.
    /// </summary>
    public static EggProducerType FromCode(EggProducerTypeCode code) =>
        List().FirstOrDefault(x => x.Code == code) ?? throw new ArgumentException($"Invalid code: {code}");

}
