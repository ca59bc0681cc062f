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
        if (type == typeof(BaseEntity))
        {
            typeInfo.PolymorphismOptions = new JsonPolymorphismOptions { IgnoreUnrecognizedTypeDiscriminators = true };
            foreach (var derivedType in DerivedTypes)
                typeInfo.PolymorphismOptions.DerivedTypes.Add(derivedType);
        }
        return typeInfo;
    }
}
