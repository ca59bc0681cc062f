// STAND-IN (stubs/Reporting.Stub): not the real report renderer. It renders nothing and prints
// nothing; every print request becomes one JSON file holding the report file, printer, copies
// and the data it was given.
using System.Collections;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Shared.Data.Entities;

namespace Reporting.Stub;

/// <summary>
/// Writes one JSON file per request into <see cref="OutputDirectory"/> and returns its path.
/// </summary>
public sealed class PrintRecordWriter
{
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = true,
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        MaxDepth = 64,
    };

    public string OutputDirectory { get; }

    public PrintRecordWriter(string outputDirectory)
    {
        OutputDirectory = Path.GetFullPath(outputDirectory);
        Directory.CreateDirectory(OutputDirectory);
    }

    public string Write(string action, ReportFile reportFile, string printer, int copies,
        IReadOnlyDictionary<string, IEnumerable> data)
    {
        var now = DateTime.UtcNow;
        var dataNode = new JsonObject();
        foreach (var (name, items) in data)
            dataNode[name] = ToNode(items);

        var record = new JsonObject
        {
            ["stub"] = "Reporting.Stub: stand-in renderer; nothing was rendered or sent to a printer",
            ["action"] = action,
            ["timeUtc"] = now.ToString("O"),
            ["reportFile"] = new JsonObject
            {
                ["id"] = reportFile.Id,
                ["name"] = reportFile.Name,
                ["reportTypeId"] = reportFile.ReportTypeId,
                ["size"] = reportFile.Size,
                ["contentBytes"] = reportFile.Content?.Length,
            },
            ["printer"] = printer,
            ["copies"] = copies,
            ["data"] = dataNode,
        };

        var label = reportFile.Id ?? "report";
        var safe = string.Concat(label.Select(c => char.IsLetterOrDigit(c) || c is '-' or '.' ? c : '_'));
        var path = Path.Combine(OutputDirectory,
            $"{now:yyyyMMdd-HHmmss-fff}-{action.ToLowerInvariant()}-{safe}-{Guid.NewGuid().ToString("N")[..8]}.json");
        File.WriteAllText(path, record.ToJsonString(JsonOptions));
        return path;
    }

    /// <summary>
    /// Serializes one data source; a source that System.Text.Json cannot handle is written as its
    /// items' ToString() with the error, so a print is never lost to serialization.
    /// </summary>
    private static JsonNode? ToNode(IEnumerable? items)
    {
        if (items is null) return null;
        try
        {
            return JsonSerializer.SerializeToNode(items, items.GetType(), JsonOptions);
        }
        catch (Exception ex)
        {
            var list = new JsonArray();
            foreach (var item in items) list.Add(item?.ToString());
            return new JsonObject { ["serializationError"] = ex.Message, ["items"] = list };
        }
    }
}
