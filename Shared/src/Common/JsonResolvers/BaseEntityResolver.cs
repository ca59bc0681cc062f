using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Shared.Data.Entities;

namespace Shared.Common.JsonResolvers;

/// <summary>
/// Lets a value typed as BaseEntity (Entity_Updated) travel as its concrete entity: every entity
/// class is registered as a derived type, discriminated by its class name.
/// </summary>
public class BaseEntityResolver : DefaultJsonTypeInfoResolver
{
    private static readonly JsonDerivedType[] DerivedTypes = typeof(BaseEntity).Assembly.GetTypes()
        .Where(t => t.IsClass && !t.IsAbstract && typeof(BaseEntity).IsAssignableFrom(t))
        .Select(t => new JsonDerivedType(t, t.Name))
        .ToArray();

    public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
    {
        JsonTypeInfo typeInfo = base.GetTypeInfo(type, options);
        // Every entity type reads and writes the discriminator, so an entity sent as object (a hub
        // argument) is read back as its declared entity type too.
        if (typeof(BaseEntity).IsAssignableFrom(type))
        {
            typeInfo.PolymorphismOptions = new JsonPolymorphismOptions { IgnoreUnrecognizedTypeDiscriminators = true };
            foreach (var derivedType in DerivedTypes.Where(d => type.IsAssignableFrom(d.DerivedType)))
                typeInfo.PolymorphismOptions.DerivedTypes.Add(derivedType);
        }
        return typeInfo;
    }
}
