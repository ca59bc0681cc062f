// STAND-IN (stubs/Reporting.Stub): not the real report renderer. Print, Preview and Design each
// write one JSON file (report file, printer, copies, data) through PrintRecordWriter.
using System.Collections;
using Reporting.Interfaces;
using Shared.Data.Entities;

namespace Reporting.Stub;

public sealed class FileReportManager : IReportManager
{
    private readonly PrintRecordWriter _writer;

    public FileReportManager(PrintRecordWriter writer) => _writer = writer;

    public FileReportManager(string outputDirectory) : this(new PrintRecordWriter(outputDirectory)) { }

    /// <summary>Path of the last file written, or null.</summary>
    public string? LastFile { get; private set; }

    public void Init() { }

    public Task Print(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data)
    {
        LastFile = _writer.Write("Print", reportFile, null, printer, numCopies, data);
        return Task.CompletedTask;
    }

    public Task Preview(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data)
    {
        LastFile = _writer.Write("Preview", reportFile, null, printer, numCopies, data);
        return Task.CompletedTask;
    }

    /// <summary>There is no designer: records the request and reports that nothing was edited.</summary>
    public Task<bool> Design(ReportFile reportFile, Dictionary<string, IEnumerable> data, Func<ReportFile, Task> callback)
    {
        LastFile = _writer.Write("Design", reportFile, null, string.Empty, 0, data);
        return Task.FromResult(false);
    }
}
