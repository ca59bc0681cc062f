/*
 * Exercises LocalReportFileService directly on a temporary folder. Reports live as .frx files
 * under <data>/Reports/<type>, and a report's Id is '<type>/<name>.frx'. The constructor points a
 * fresh AppHelperService at _root, so each test starts with an empty Reports folder, and Dispose
 * removes it afterwards. The tests cover the add, update, find, duplicate and delete cycle,
 * listing by folder and by write time, and refusing ids or names that would lead outside the
 * Reports folder.
 */
using Microsoft.Extensions.Logging.Abstractions;
using Reporting.Services;
using Shared.Data.Entities;
using Shared.Common.Enums;
using Shared.Services;

namespace Backend.Tests;

public sealed class ReportFileServiceTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder.
    /// </summary>
    private readonly string _root = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
    private readonly LocalReportFileService _service;

    public ReportFileServiceTests()
    {
        // Only PermanentDataDirectory is set; the Reports tree is expected directly under it.
        var appHelper = new AppHelperService(ApplicationType.Server, isInstalled: false) { PermanentDataDirectory = _root };
        _service = new LocalReportFileService(appHelper, NullLogger<LocalReportFileService>.Instance, new ReportTypeService());
    }

    /// <summary>
    /// The existence check keeps Dispose quiet for a test that never created the folder.
    /// </summary>
    public void Dispose() { if (Directory.Exists(_root)) Directory.Delete(_root, recursive: true); }

    /// <summary>
    /// Builds the path on disk that the service is expected to use, for checks that go around the
    /// service.
    /// </summary>
    private string ReportsPath(params string[] parts) => Path.Combine([_root, "Reports", .. parts]);

    [Fact]
    public async Task Add_update_find_and_delete_a_report_on_disk()
    {
        // A new report starts with no content, so its Size is 0, yet the empty file already exists
        // on disk.
        var added = await _service.AddAsync(new ReportFile { ReportTypeId = "palletlabels", Name = "pallet" });
        Assert.Equal(("palletlabels/pallet.frx", "palletlabels", 0L), (added.Id, added.ReportTypeId, added.Size));
        Assert.True(File.Exists(ReportsPath("palletlabels", "pallet.frx")));

        // Content set on the returned object reaches disk only through UpdateAsync; Size then
        // reports 3, the number of bytes written.
        added.Content = [1, 2, 3];
        await _service.UpdateAsync(added);
        // The Id string alone is enough to find the report again.
        var found = await _service.FindByIdAsync("palletlabels/pallet.frx", includeContent: true);
        Assert.Equal(new byte[] { 1, 2, 3 }, found!.Content);
        Assert.Equal(3, found.Size);
        // Adding again under the same name leaves the stored layout as it was.
        await _service.AddAsync(new ReportFile { ReportTypeId = "palletlabels", Name = "pallet" });
        // This is checked straight on disk, since the return value of the second AddAsync is not
        // used.
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(ReportsPath("palletlabels", "pallet.frx")));

        // Delete returns true and removes the file, so a later lookup gives null rather than
        // throwing.
        Assert.True(await _service.DeleteAsync(found));
        Assert.Null(await _service.FindByIdAsync(found.Id));
    }

    [Fact]
    public async Task Names_with_capitals_resolve_to_their_file_on_disk()
    {
        // Capitals and spaces in the name go into the file name unchanged, as the listing of
        // "Copia A.frx" below shows.
        var added = await _service.AddAsync(new ReportFile { ReportTypeId = "palletlabels", Name = "Etiqueta Palete A" });
        added.Content = [1, 2];
        await _service.UpdateAsync(added);
        // The content comes back through the generated Id, so that Id maps to the same file.
        Assert.Equal(new byte[] { 1, 2 }, (await _service.FindByIdAsync(added.Id, includeContent: true))!.Content);
        Assert.Equal("Copia A", (await _service.DuplicateAsync(added.Id, "Copia A"))!.Name);
        Assert.True(await _service.DeleteAsync(added));
        // Only the copy remains: deleting the original did not touch it.
        Assert.Equal(["Copia A.frx"], Directory.GetFiles(ReportsPath("palletlabels")).Select(Path.GetFileName));

        // A file written without going through the service is still listed, so the listing reads
        // the folder's contents.
        File.WriteAllText(ReportsPath("palletlabels", "Palete Grande.frx"), "x");
        var listed = (await _service.GetByTypeIdAsync("palletlabels")).Single(r => r.Name == "Palete Grande");
        // The listed Id opens the file, and its content is the UTF-8 bytes of "x".
        Assert.Equal("x"u8.ToArray(), (await _service.FindByIdAsync(listed.Id, includeContent: true))!.Content);
    }

    [Fact]
    public async Task Listing_covers_top_level_frx_files_of_known_types_and_filters_by_write_time()
    {
        // With no reports at all, the last update time is null.
        Assert.Null(await _service.GetLastUpdatedAt());
        // Times are UTC, and the same values are expected back from GetLastUpdatedAt.
        var t1 = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // SyncAsync writes each file by Id and sets its write time from LastModified: old.frx on
        // day 0, new.frx on day 1, p.frx on day 2.
        foreach (var (id, time) in new[] { ("documents/old.frx", t1), ("documents/new.frx", t1.AddDays(1)), ("palletlabels/p.frx", t1.AddDays(2)) })
            await _service.SyncAsync(new ReportFile { Id = id, Content = [1], LastModified = time });
        // The files written below must not be listed: a .frx in a subfolder, a file that is not
        // .frx, and a .frx under a type folder the ReportTypeService does not know.
        Directory.CreateDirectory(ReportsPath("documents", "sub"));
        File.WriteAllText(ReportsPath("documents", "sub", "nested.frx"), "");
        File.WriteAllText(ReportsPath("documents", "notes.txt"), "");
        Directory.CreateDirectory(ReportsPath("unknowntype"));
        File.WriteAllText(ReportsPath("unknowntype", "x.frx"), "");

        var all = await _service.GetAllAsync();
        // Worked case: the cutoff is day 1, so new.frx, written exactly at the cutoff, is left out
        // and only p.frx from day 2 is returned.
        var updated = await _service.GetUpdatedSinceAsync(t1.AddDays(1));

        // The ids are sorted before comparing, since listing order is not what is being checked.
        Assert.Equal(["documents/new.frx", "documents/old.frx", "palletlabels/p.frx"], all.Select(r => r.Id).Order());
        Assert.Equal(["palletlabels/p.frx"], updated.Select(r => r.Id)); // strictly later
        // The newest write time among the listed reports, which is day 2.
        Assert.Equal(t1.AddDays(2), await _service.GetLastUpdatedAt());
    }

    [Fact]
    public async Task Duplicate_copies_into_the_same_type_and_never_overwrites()
    {
        // UpdateAsync with only an Id creates the file when none exists, without a prior AddAsync.
        await _service.UpdateAsync(new ReportFile { Id = "documents/invoice.frx", Content = [7, 8] });

        // The copy takes the new name inside the source's type folder.
        var copy = await _service.DuplicateAsync("documents/invoice.frx", "invoice2");

        Assert.Equal(("documents/invoice2.frx", "documents"), (copy!.Id, copy.ReportTypeId));
        Assert.Equal(new byte[] { 7, 8 }, File.ReadAllBytes(ReportsPath("documents", "invoice2.frx")));
        // A second copy to the same name throws rather than overwriting. ThrowsAsync<Exception>
        // requires exactly the base Exception type, not a subclass.
        await Assert.ThrowsAsync<Exception>(() => _service.DuplicateAsync("documents/invoice.frx", "invoice2"));
    }

    [Fact]
    public async Task Paths_outside_the_report_folder_are_rejected()
    {
        // A lookup whose Id climbs out with ".." throws ArgumentException.
        await Assert.ThrowsAsync<ArgumentException>(() => _service.FindByIdAsync("documents/../../secret.frx"));
        // A name that climbs out is refused with a different exception type,
        // InvalidOperationException.
        await Assert.ThrowsAsync<InvalidOperationException>(() => _service.AddAsync(new ReportFile { ReportTypeId = "documents", Name = "../../escaped" }));
        // Nothing was written at the place the name pointed to.
        Assert.False(File.Exists(Path.Combine(_root, "escaped.frx")));
    }
}
