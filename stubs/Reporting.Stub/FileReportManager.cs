// STAND-IN (stubs/Reporting.Stub): not the real report renderer. Print, Preview and Design each
// write one JSON file (report file, printer, copies, data) through PrintRecordWriter.
using System.Collections;
using Reporting.Interfaces;
using Shared.Data.Entities;

namespace Reporting.Stub;

public sealed class FileReportManager : IReportManager
{
    private readonly PrintRecordWriter _writer;

    public FileReportManager(string outputDirectory) => _writer = new PrintRecordWriter(outputDirectory);

    public void Init() { }

    public Task Print(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data)
    {
        _writer.Write("Print", reportFile, printer, numCopies, data);
        return Task.CompletedTask;
    }

    public Task Preview(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data)
    {
        _writer.Write("Preview", reportFile, printer, numCopies, data);
        return Task.CompletedTask;
    }

    /// <summary>There is no designer: records the request and reports that nothing was edited.</summary>
    public Task<bool> Design(ReportFile reportFile, Dictionary<string, IEnumerable> data, Func<ReportFile, Task> callback)
    {
        _writer.Write("Design", reportFile, string.Empty, 0, data);
        return Task.FromResult(false);
    }
}
