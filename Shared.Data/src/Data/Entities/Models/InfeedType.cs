/*
 * Closed set of infeed kinds, each with a code and a display name. Instances exist only as the
 * static fields. List and FromCode both read the same name-sorted list.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Shared.Data.ValueObjects;

namespace Data.Entities.Models;
using Shared.Data.Entities;
using Shared.Data.Enums;


public class InfeedType
{
    public static readonly InfeedType Accumulator = new(InfeedTypeCode.Accumulator, "Acumulador");
    public static readonly InfeedType Loader = new(InfeedTypeCode.Loader, "Loader");
    /// <summary>
    /// This has to stay after the instance fields, because static fields initialise in textual
    /// order and earlier placement would fill the list with nulls. Every call to List returns this
    /// same instance, so any change a caller makes to it is seen by all later callers.
    /// </summary>
    private static readonly List<InfeedType> _all = new[] { Accumulator, Loader }.OrderBy(x => x.Name).ToList();

    public InfeedTypeCode Code { get; }
    public string Name { get; }

    private InfeedType(InfeedTypeCode code, string name)
    {
        Code = code;
        Name = name;
    }
    public static List<InfeedType> List() => _all;
    /// <summary>
    /// Returns the matching instance and throws ArgumentException when no entry has the given code.
    /// </summary>
    public static InfeedType FromCode(InfeedTypeCode code) =>
        List().FirstOrDefault(x => x.Code == code) ?? throw new ArgumentException($"Invalid code: {code}");
}
