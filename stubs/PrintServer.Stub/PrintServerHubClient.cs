// STAND-IN (stubs/PrintServer.Stub): the hub client of the print-server stand-in. It keeps the
// base client's event routing and answers the two print requests the server relays to a
// printServer terminal through the real DocumentPrintingService.
using Shared.Client.Hubs;
using Shared.Client.Services;
using Shared.Events.Interfaces;

namespace PrintServer.Stub;

public sealed class PrintServerHubClient : BaseApiHubClient
{
    private readonly DocumentPrintingService _printing;

    public PrintServerHubClient(IEntityEventStore entityEventStore, DocumentPrintingService printing)
        : base(entityEventStore)
    {
        _printing = printing;
    }

    public override Task<bool> Terminal_PrintPalletLabelsAsync(Guid documentId, string printer, string reportId, int numCopies)
        => Run("pallet labels", documentId, printer, reportId, numCopies,
               () => _printing.PrintPalletLabels(documentId, printer, reportId, numCopies));

    public override Task<bool> Terminal_PrintDocumentAsync(Guid documentId, string printer, string reportId, int numCopies)
        => Run("document", documentId, printer, reportId, numCopies,
               () => _printing.PrintDocument(documentId, printer, reportId, numCopies));

    /// <summary>True when the printing service finished; false (and a log line) when it threw.</summary>
    private static async Task<bool> Run(string what, Guid documentId, string printer, string reportId, int numCopies, Func<Task> print)
    {
        Console.WriteLine($"[{DateTime.Now:T}] print {what}: document {documentId}, report '{reportId}', printer '{printer}', copies {numCopies}");
        try
        {
            await print();
            Console.WriteLine($"[{DateTime.Now:T}] print {what}: done");
            return true;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"[{DateTime.Now:T}] print {what}: failed: {ex.Message}");
            return false;
        }
    }
}
