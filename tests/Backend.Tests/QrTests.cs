/*
 * Checks that DocumentQRService packs documents into a QRCodeSeries and unpacks them again.
 * NewDocument builds a transport document with two lines, and SerializeDocuments turns a list of
 * documents into a series whose parts GetParts returns. DeserializeDocuments rebuilds the
 * documents from a series. On the scanner side, a QRCodeSeries is filled one part at a time
 * through AddPart, which reports whether each part was new. Decoding needs every part but takes
 * them in any order. The tests also fix the part size, the header of each part's code and which
 * Document fields survive the trip.
 */
using Shared.Data.Entities;
using Shared.QR;

namespace Backend.Tests;

public class QrTests
{
    /// <summary>
    /// Each call draws fresh Guids for the document and for every foreign key, so documents built
    /// in one test never share ids and a restored value can only match its own source.
    /// </summary>
    private static Document NewDocument(int number, string destination)
    {
        // The id is taken first because the local Line function captures it as the DocumentId of
        // every line; the tests use that to check that lines go back to their own document.
        var id = Guid.NewGuid();
        DocumentLine Line(int n, string description) => new()
        {
            Id = Guid.NewGuid(), DocumentId = id, LineNumber = n, ProductId = Guid.NewGuid(), Description = description,
            ProductReference = $"REF{n}", UOMId = Guid.NewGuid(), UOMName = "Unidade", UOMAbbreviation = "UN",
        };
        // Date and DispatchDate both carry a time of day, so the round trip can show which one
        // loses it. SupplierName is null to check that a missing value comes back as null.
        return new Document
        {
            Id = id, DocumentTypeId = Guid.NewGuid(), DocumentTypeCode = "GT", DocumentTypeDescription = "Guia de transporte",
            SeriesId = Guid.NewGuid(), SeriesCode = "2024", Number = number, Barcode = $"GT2024/{number}",
            Date = new DateTime(2024, 5, 17, 14, 30, 0), DestinationLocationId = Guid.NewGuid(),
            DestinationLocationName = destination, SupplierName = null,
            DispatchDate = new DateTime(2024, 5, 17, 15, 45, 10), DocumentLines = [Line(1, "Ovos classe A"), Line(2, "Ovos classe B")],
        };
    }

    [Fact]
    public void Document_with_two_lines_survives_a_round_trip()
    {
        var service = new DocumentQRService();
        var original = NewDocument(7, "Armazém Norte");

        // The single document is passed as a one-element collection. Assert.Single fails unless
        // exactly one document is decoded.
        var series = service.SerializeDocuments([original]);
        var restored = Assert.Single(service.DeserializeDocuments(series));

        Assert.Equal(original.Id, restored.Id);
        Assert.Equal(original.Number, restored.Number);
        Assert.Equal(original.Barcode, restored.Barcode);
        Assert.Equal(original.DestinationLocationName, restored.DestinationLocationName);
        Assert.Null(restored.SupplierName);
        Assert.Equal(original.Date.Date, restored.Date); // only the day is packed
        Assert.Equal(original.DispatchDate, restored.DispatchDate); // full time is kept
        // Restored lines are sorted by LineNumber before comparing, so the check holds whatever
        // order the decoder returns them in; NewDocument's lines are already in the order 1, 2.
        Assert.Equal(
            original.DocumentLines!.Select(l => (l.Id, l.DocumentId, l.LineNumber, l.ProductId, l.Description, l.UOMId)),
            restored.DocumentLines!.OrderBy(l => l.LineNumber).Select(l => (l.Id, l.DocumentId, l.LineNumber, l.ProductId, l.Description, l.UOMId)));
    }

    [Fact]
    public void Large_collection_is_split_into_parts_and_reassembled_in_any_scan_order()
    {
        var service = new DocumentQRService();
        // Eight two-line documents are enough to overflow one part, which the next assertions
        // require.
        var documents = Enumerable.Range(1, 8).Select(n => NewDocument(n, $"Destino {n}")).ToList();

        var series = service.SerializeDocuments(documents);
        var parts = series.GetParts();
        Assert.True(parts.Count > 1);
        // Every part carries the same total count, which is how a scanner can tell when the series
        // is complete.
        Assert.All(parts, p => Assert.Equal(parts.Count, p.TotalParts));
        // All parts but the last hold exactly 690 characters of data. The last holds what is left,
        // so it may be shorter.
        Assert.All(parts.SkipLast(1), p => Assert.Equal(690, p.Data.Length));
        // The printed code of part one starts with the mpQR marker, then its 1-based index, the
        // total, and '=' before the payload.
        Assert.StartsWith($"mpQR|1|{parts.Count}=", parts[0].Code);

        var scanned = new QRCodeSeries();
        // Parts are added from last to first to show that reassembly does not depend on scan
        // order. Each part is new here, so AddPart returns true every time.
        foreach (var part in Enumerable.Reverse(parts))
            Assert.True(scanned.AddPart(part));
        Assert.False(scanned.AddPart(parts[0])); // a repeated scan is ignored

        var restored = service.DeserializeDocuments(scanned);
        // The documents come back in the order they were serialized, not the order in which the
        // parts were scanned.
        Assert.Equal(documents.Select(d => d.Id), restored.Select(d => d.Id));
        // each document gets back its own lines only
        Assert.All(restored, d => Assert.Equal([d.Id, d.Id], d.DocumentLines!.Select(l => l.DocumentId)));
    }

    [Fact]
    public void Incomplete_series_cannot_be_decoded()
    {
        var service = new DocumentQRService();
        var partial = new QRCodeSeries();
        // Only the first of several parts is added, so the series stays incomplete.
        partial.AddPart(service.SerializeDocuments(Enumerable.Range(1, 8).Select(n => NewDocument(n, $"D{n}")).ToList()).GetParts()[0]);

        Assert.Throws<InvalidOperationException>(() => service.DeserializeDocuments(partial));
        // A series with no parts at all is refused the same way.
        Assert.Throws<InvalidOperationException>(() => service.DeserializeDocuments(new QRCodeSeries()));
    }
}
