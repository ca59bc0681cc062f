using System.Text.Json;
using System.Text.Json.Serialization;
using NuGet.Versioning;

namespace Shared.Common.JsonConverters;

/// <summary>
/// Writes a SemanticVersion as its normalized string and reads it back.
/// </summary>
public class SemanticVersionJsonConverter : JsonConverter<SemanticVersion>
{
    public override SemanticVersion? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        reader.TokenType == JsonTokenType.Null ? null : SemanticVersion.Parse(reader.GetString()!);

    public override void Write(Utf8JsonWriter writer, SemanticVersion value, JsonSerializerOptions options) =>
        writer.WriteStringValue(value.ToNormalizedString());
}
