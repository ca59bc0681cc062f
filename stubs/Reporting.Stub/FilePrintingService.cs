// STAND-IN (stubs/Reporting.Stub): not the real report renderer. One fake printer; the report
// object records what it was given and writes it to a JSON file when printed.
using System.Collections;
using Reporting.Interfaces;

namespace Reporting.Stub;

public sealed class FilePrintingService : IPrintingService
{
    public const string StubPrinterName = "Stub printer (file)";

    private readonly PrintRecordWriter _writer;

    public FilePrintingService(PrintRecordWriter writer) => _writer = writer;

    public List<string> GetPrinters() => [StubPrinterName];

    public IReport GetReport() => new FileReport(_writer);
}

public sealed class FileReport : IReport
{
    private readonly PrintRecordWriter _writer;
    private readonly Dictionary<string, IEnumerable> _data = new();
    private string? _fileName;
    private bool _prepared;

    public FileReport(PrintRecordWriter writer) => _writer = writer;

    public string Printer { get; set; } = FilePrintingService.StubPrinterName;
    public bool ShowDialog { get; set; }

    public void RegisterData(IEnumerable data, string name) => _data[name] = data;

    public void Load(string fileName) => _fileName = fileName;

    public bool Prepare() => _prepared = true;

    public void PrintPrepared()
    {
        if (!_prepared) throw new InvalidOperationException("PrintPrepared called before Prepare");
        Print();
    }

    public void Print() => _writer.Write("Print", null, _fileName, Printer, 1, _data);
}
