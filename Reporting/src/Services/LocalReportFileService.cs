/*
 * Keeps reports as .frx files under a Reports folder of the permanent data directory, one
 * subfolder per report type. An id is the lowercased relative path with forward slashes, e.g.
 * "documents/invoice.frx", and its first segment is the type. Id-based calls resolve paths through
 * NormalizeId and IdToFullPath, and name-based ones through EnsureInsideReportDirectory; both
 * adopt an existing file's casing. Metadata come from the file system, and bytes are read only
 * when includeContent asks for them.
 */
using Microsoft.Extensions.Logging;
using Reporting.Interfaces;
using Shared.Interfaces;
using Shared.Data.Entities;

namespace Reporting.Services;

public class LocalReportFileService : IReportFileService
{
  private readonly ILogger<LocalReportFileService> _logger;
  /// <summary>
  /// Read once at construction; listings search only these types' subfolders.
  /// </summary>
  private readonly List<ReportType> _reportTypes;
  private const string _reportExtension = "frx";
  private readonly string _reportDirectory;


  public LocalReportFileService(
    IAppHelperService appHelperService,
    ILogger<LocalReportFileService> logger,
    ReportTypeService reportTypeService
  )
  {
    _logger = logger;
    _reportDirectory = Path.Combine(appHelperService.PermanentDataDirectory, "Reports");
    _reportTypes = reportTypeService.GetAll();
  }

  /// <summary>
  /// Example: "\Documents\Invoice.frx" becomes "documents/invoice.frx". Blank ids, any ".." (even
  /// inside a name like "a..b.frx") and rooted results throw ArgumentException.
  /// </summary>
  private static string NormalizeId(string id)
  {
    if (string.IsNullOrWhiteSpace(id))
    {
      throw new ArgumentException("Invalid id", nameof(id));
    }

    // Normalize separators to forward slash
    string normalized = id.Replace('\\', '/').Trim();

    // Remove leading slashes (treat ids as relative)
    if (normalized.StartsWith("/"))
    {
      normalized = normalized.TrimStart('/');
    }

    // Disallow path traversal
    if (normalized.Contains(".."))
    {
      throw new ArgumentException("Path traversal not allowed", nameof(id));
    }

    // Disallow rooted paths
    if (Path.IsPathRooted(normalized))
    {
      throw new ArgumentException("Id must be relative", nameof(id));
    }

    // Lowercasing makes ids case-insensitive; MatchOnDiskCasing finds the file's real casing.
    normalized = normalized.ToLowerInvariant();

    return normalized;
  }

  private string IdToFullPath(string id)
  {
    // The relative part is lowercase, so a file not yet on disk resolves to a lowercase name.
    string normalized = NormalizeId(id).Replace('/', Path.DirectorySeparatorChar);
    string combined = Path.Combine(_reportDirectory, normalized);
    string fullPath = Path.GetFullPath(combined);
    string rootFullPath = Path.GetFullPath(_reportDirectory);
    // Second check, on the resolved full path, after NormalizeId's text checks.
    if (!fullPath.StartsWith(rootFullPath, StringComparison.OrdinalIgnoreCase))
    {
      throw new InvalidOperationException("Resolved path escapes the report root.");
    }

    return MatchOnDiskCasing(fullPath);
  }

  /// <summary>
  /// An existing file whose path differs only in casing stands for the given path, so every id or
  /// name resolves to the one file on a case-sensitive file system too.
  /// </summary>
  private static string MatchOnDiskCasing(string path)
  {
    // Only the file name's casing is corrected, since the listed paths start with the given
    // folder; with no folder or no match the path returns unchanged.
    string? directory = Path.GetDirectoryName(path);
    return Directory.Exists(directory)
      ? Directory.EnumerateFiles(directory).FirstOrDefault(file => string.Equals(file, path, StringComparison.OrdinalIgnoreCase)) ?? path
      : path;
  }

  /// <summary>
  /// Checks paths built from caller-supplied names rather than ids. The separator added to the root
  /// means the path must lie below it, e.g. type "documents" with name "../../x" throws. The name's
  /// casing is kept.
  /// </summary>
  private string EnsureInsideReportDirectory(string path)
  {
    string fullPath = Path.GetFullPath(path);
    string rootFullPath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(_reportDirectory)) + Path.DirectorySeparatorChar;
    if (!fullPath.StartsWith(rootFullPath, StringComparison.OrdinalIgnoreCase))
    {
      throw new InvalidOperationException("Resolved path escapes the report root.");
    }

    return MatchOnDiskCasing(fullPath);
  }

  /// <summary>
  /// Example: &lt;root&gt;/documents/Invoice.frx gives Id "documents/invoice.frx" and Name
  /// "Invoice"; LastModified is the UTC write time, Size is in bytes, and Content is not set here.
  /// </summary>
  private ReportFile CreateReportFromPath(string filePath, string typeId)
  {
    string reportRelativePath = Path.GetRelativePath(_reportDirectory, filePath);
    ReportFile report = new()
    {
      Id = NormalizeId(reportRelativePath),
      Name = Path.GetFileNameWithoutExtension(filePath),
      ReportTypeId = typeId,
      LastModified = File.GetLastWriteTimeUtc(filePath),
      Size = new FileInfo(filePath).Length
    };
    return report;
  }

  /// <summary>
  /// Text before the first '/', or the whole id when there is none.
  /// </summary>
  private string GetTypeIdFromId(string id)
  {
    int indexOfFirstSlash = id.IndexOf('/');
    if (indexOfFirstSlash >= 0)
    {
      return id.Substring(0, indexOfFirstSlash);
    }
    return id;
  }

  public async Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false)
  {
    string fullPath = IdToFullPath(id);
    if (!File.Exists(fullPath))
    {
      return null;
    }
    // Uses the id as given, not the normalized form, so "/documents/a.frx" yields an empty type
    // and null.
    string typeId = GetTypeIdFromId(id);
    if (string.IsNullOrWhiteSpace(typeId))
    {
      return null;
    }
    ReportFile report = CreateReportFromPath(fullPath, typeId);
    if (includeContent)
    {
      await IncludeContent(report);
    }
    return report;
  }

  /// <summary>
  /// A missing file leaves Content untouched; read errors are logged and printed, not thrown.
  /// </summary>
  private async Task IncludeContent(ReportFile reportFile)
  {
    string fullPath = IdToFullPath(reportFile.Id);
    if (File.Exists(fullPath))
    {
      try
      {
        reportFile.Content = await File.ReadAllBytesAsync(fullPath);
      }
      catch (Exception ex)
      {
        _logger.LogError(ex, $"LocalReportFileService.IncludeContent");
        Console.WriteLine($"Error reading file '{fullPath}': {ex.Message}");
      }
    }
  }

  public async Task<List<ReportFile>> GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false)
  {
    // Only the matches get their bytes read. The comparison ignores DateTime.Kind, so dateTime
    // should be UTC like LastModified.
    List<ReportFile> all = await GetAllAsync();
    List<ReportFile> filtered = all.Where(report => report.LastModified > dateTime).ToList();
    if (includeContent)
    {
      foreach (ReportFile report in filtered)
      {
        await IncludeContent(report);
      }
    }
    return filtered;
  }

  public async Task<List<ReportFile>> GetAllAsync(bool includeContent = false)
  {
    List<ReportFile> result = [];
    // Results follow the type list order, then each folder's file order.
    foreach (ReportType reportType in _reportTypes)
    {
      List<ReportFile> reportsForType = await GetByTypeIdAsync(reportType.Id, includeContent);
      result.AddRange(reportsForType);
    }
    return result;
  }

  public async Task<List<ReportFile>> GetByTypeIdAsync(string typeId, bool includeContent = false)
  {
    string directory = Path.Combine(_reportDirectory, typeId);
    if (!Directory.Exists(directory))
    {
      return [];
    }

    List<ReportFile> result = [];
    try
    {
      // An error anywhere here is logged and leaves the list empty, since files are added only
      // after the whole projection succeeds.
      List<ReportFile> files = Directory.GetFiles(directory, $"*.{_reportExtension}")
        .Select((file) => CreateReportFromPath(file, typeId)).ToList();
      result.AddRange(files);
    }
    catch (Exception e)
    {
      _logger.LogError(e, "LocalReportFileService.GetByTypeIdAsync");
      Console.WriteLine("LocalReportFileService.GetByTypeIdAsync: " + e.Message);
    }

    if (includeContent)
    {
      foreach (ReportFile report in result)
      {
        await IncludeContent(report);
      }
    }

    return result;
  }

  /// <summary>
  /// Null when no listed type has files.
  /// </summary>
  public async Task<DateTime?> GetLastUpdatedAt()
  {
    List<ReportFile> reports = await GetAllAsync();
    if (reports.Count == 0)
    {
      return null;
    }

    return reports.Max(report => report.LastModified);
  }

  public async Task<ReportFile> AddAsync(ReportFile reportFile)
  {
    // Content of the passed record is not written; only an empty file is created.
    string path = EnsureInsideReportDirectory(Path.Combine(Path.Combine(_reportDirectory, reportFile.ReportTypeId), reportFile.Name + "." + _reportExtension));
    string id = NormalizeId(Path.GetRelativePath(_reportDirectory, path));

    // Creation errors are swallowed below, so the record read back may describe a file that
    // already existed under this name.
    CreateEmptyFile(path);

    return await FindByIdAsync(id);
  }

  /// <summary>
  /// Creates missing folders; failures are printed and not rethrown.
  /// </summary>
  private static void CreateEmptyFile(string filePath)
  {
    Console.WriteLine("CreateEmptyFile - filePath: " + filePath);
    try
    {
      string? directory = Path.GetDirectoryName(filePath);
      Console.WriteLine("CreateEmptyFile - directory: " + directory);

      if (directory == null)
      {
        return;
      }

      if (!Directory.Exists(directory))
      {
        Console.WriteLine("CreateEmptyFile - directory doesnt exist");
        Directory.CreateDirectory(directory);
      }

      // FileMode.CreateNew fails on an existing file, so adding under an existing name leaves it intact.
      File.Open(filePath, FileMode.CreateNew).Dispose(); // Dispose to release file handle immediately
    }
    catch (Exception ex)
    {
      Console.WriteLine($"Error creating file: {ex.Message}");
    }
  }

  /// <summary>
  /// Writes the whole content, replacing any existing file, so its write time becomes the current
  /// time; metadata are read back without content.
  /// </summary>
  public async Task<ReportFile?> UpdateAsync(ReportFile reportFile)
  {
    if (reportFile.Content == null)
    {
      throw new ArgumentNullException(nameof(reportFile.Content), "Report content cannot be null.");
    }

    string path = IdToFullPath(reportFile.Id);
    string? directory = Path.GetDirectoryName(path);
    if (directory == null)
    {
      throw new Exception("Diretorio inválido");
    }
    if (!Directory.Exists(directory))
    {
      Directory.CreateDirectory(directory);
    }
    await File.WriteAllBytesAsync(path, reportFile.Content);
    return await FindByIdAsync(reportFile.Id);
  }

  /// <summary>
  /// The source must have content, though the copy is made from the file on disk into the same
  /// folder.
  /// </summary>
  public async Task<ReportFile?> DuplicateAsync(string id, string reportName)
  {
    ReportFile reportFile = await FindByIdAsync(id, true)
      ?? throw new Exception($"Report with id {id} was not found");

    if (reportFile.Content == null)
    {
      throw new ArgumentNullException(nameof(reportFile.Content), "Report content cannot be null.");
    }

    string originPath = IdToFullPath(reportFile.Id);
    string? directory = Path.GetDirectoryName(originPath);
    if (directory == null)
    {
      throw new Exception("Diretorio inválido");
    }
    if (!Directory.Exists(directory))
    {
      Directory.CreateDirectory(directory);
    }

    string newFileName = $"{reportName}.{_reportExtension}";

    string destinationPath = EnsureInsideReportDirectory(Path.Combine(directory, newFileName));

    try
    {
      // An existing target raises IOException, rethrown wrapped, so no report is replaced.
      File.Copy(originPath, destinationPath, overwrite: false);
    }
    catch (IOException ex)
    {
      throw new Exception($"Failed to duplicate report: {ex.Message}", ex);
    }

    // Example: "documents/a.frx" with name "Copy" gives "documents/Copy.frx".
    string reportRelativePath = Path.Combine(GetTypeIdFromId(reportFile.Id), newFileName).Replace('\\', '/');

    ReportFile? newFile = await FindByIdAsync(reportRelativePath);

    return newFile ?? throw new Exception("Relatorio nao criado");
  }

  /// <summary>
  /// A missing file counts as deleted; a failed delete prints the error and returns false.
  /// </summary>
  public async Task<bool> DeleteAsync(ReportFile reportFile)
  {
    string path = IdToFullPath(reportFile.Id);
    if (!File.Exists(path))
    {
      return true;
    }

    try
    {
      File.Delete(path);
      return true;
    }
    catch (Exception e)
    {
      Console.WriteLine(e.ToString());
      return false;
    }
  }

  /// <summary>
  /// Unlike UpdateAsync, stamps the file with the incoming LastModified, so GetUpdatedSinceAsync
  /// and GetLastUpdatedAt see the source's time, not the time of this write.
  /// </summary>
  public async Task<ReportFile> SyncAsync(ReportFile reportFile)
  {
    if (reportFile.Content == null)
    {
      throw new ArgumentNullException(nameof(reportFile.Content), "Report content cannot be null.");
    }

    string path = IdToFullPath(reportFile.Id);
    string? directory = Path.GetDirectoryName(path);
    if (directory == null)
    {
      throw new Exception("Diretorio inválido");
    }
    if (!Directory.Exists(directory))
    {
      Directory.CreateDirectory(directory);
    }
    await File.WriteAllBytesAsync(path, reportFile.Content);
    File.SetLastWriteTimeUtc(path, reportFile.LastModified);

    // Keeps creation no later than the stamp: a file created at 10:00 with LastModified 08:00 gets
    // creation 08:00.
    DateTime creationDate = File.GetCreationTimeUtc(path);
    if (creationDate > reportFile.LastModified)
    {
      File.SetCreationTimeUtc(path, reportFile.LastModified);
    }

    return await FindByIdAsync(reportFile.Id);
  }

  public async Task<List<ReportFile>> SyncManyAsync(List<ReportFile> entities)
  {
    // Syncs one file at a time in list order; an exception stops the rest. Returns the input list,
    // not the records read back.
    foreach (ReportFile reportFile in entities)
    {
      await SyncAsync(reportFile);
    }
    return entities;
  }
}
