/*
 * Handles release tasks for the client. Querying the server's version and checking for or applying
 * a server update are passed straight to the API client's hub. DownloadApplicationUpdate fetches
 * an update package for this application type over HTTP and streams it into a randomly named temp
 * file, reporting progress as it goes. It takes the final name from the Content-Disposition header
 * and requires the resolved target to stay inside the packages directory. It then replaces any
 * existing file of that name and moves the temp file there.
 */
using Microsoft.Extensions.Logging;
using NuGet.Versioning;
using Shared.Interfaces;
using Shared.Client.Interfaces;

namespace Shared.Client.Services;

public class ApiReleaseService : ApiBaseService
{
    private readonly ILogger _logger;

    public ApiReleaseService(IAppHelperService appHelperService, IApiClient apiClient, ILogger<ApiReleaseService> logger)
        : base(appHelperService, apiClient)
    {
        _logger = logger;
    }

    public async Task<SemanticVersion> GetServerVersionAsync()
    {
        return await _apiClient.Hub.Release_GetServerVersionAsync();
    }

    public async Task<SemanticVersion> CheckForServerUpdatesAsync()
    {
        return await _apiClient.Hub.Release_CheckForServerUpdatesAsync();
    }

    /// <summary>
    /// Passes the hub's boolean result through unchanged; this method neither inspects nor acts on
    /// it.
    /// </summary>
    public async Task<bool> ApplyServerUpdateAsync(SemanticVersion version)
    {
        return await _apiClient.Hub.Release_ApplyServerUpdateAsync(version);
    }

    /// <summary>
    /// Returns the full path of the downloaded package inside the packages directory. Progress
    /// values are whole percentages, and a final 100 is always reported once the file is in place.
    /// </summary>
    public async Task<string> DownloadApplicationUpdate(
        IProgress<int>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // Checking here means a request that is already cancelled stops before any directory is
        // created or any network call is made.
        cancellationToken.ThrowIfCancellationRequested();

        // The packages directory sits under the permanent directory and is created on first use.
        var packagesDirectory = Path.Join(_appHelperService.PermanentDirectory, "packages");
        if (!Directory.Exists(packagesDirectory))
        {
            Directory.CreateDirectory(packagesDirectory);
        }

        // The URL is built from the client's Domain and Port with the application type as the last
        // path segment, over plain http.
        var apiUrl = $"http://{_apiClient.Domain}:{_apiClient.Port}/api/update/{_appHelperService.ApplicationType}";

        // Generate a random name for the temp file
        var randomFileName = Path.GetRandomFileName();
        var tempFilePath = Path.Join(_appHelperService.TempDirectory, randomFileName);
        var finalFileName = string.Empty;
        var finalFilePath = string.Empty;

        // Clears any leftover file at the random temp path. File.Delete does not throw when the
        // file is absent.
        File.Delete(tempFilePath);

        using var httpClient = new HttpClient();
        // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed to
        // disk rather than buffered in memory.
        using (var response = await httpClient.GetAsync(apiUrl, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
        {
            // A non-success status throws here, before the temp file is opened, so nothing is
            // written to disk.
            response.EnsureSuccessStatusCode();

            // Both this check and the length check run before the temp file is created, so failing
            // either one leaves no temp file behind.
            finalFileName = GetFileNameFromContentDisposition(response)
                ?? throw new Exception("Erro - resposta do servidor");

            // The length is required because the progress percentage is computed against it.
            var contentLength = response.Content.Headers.ContentLength
                ?? throw new Exception("Could not determine content length.");

            await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken);
            await using var fileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true);

            var buffer = new byte[8192];
            long totalBytesRead = 0;
            int bytesRead;

            while ((bytesRead = await stream.ReadAsync(buffer.AsMemory(0, buffer.Length), cancellationToken)) > 0)
            {
                await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken);
                totalBytesRead += bytesRead;

                // Report progress
                if (progress != null)
                {
                    // Multiplying as long keeps large files from overflowing, and integer division
                    // truncates. For example, 8192 bytes read of 20000 gives 819200 / 20000 = 40.
                    var percentage = (int)((totalBytesRead * 100L) / contentLength);
                    progress.Report(percentage);
                }
            }
        }

        // Move temp file to packages directory, preserving the original filename
        finalFilePath = Path.Join(packagesDirectory, finalFileName);

        // Appending the separator stops a sibling folder such as "packages2" from passing the
        // prefix test. The comparison is ordinal, so it is case-sensitive.
        var packagesRoot = Path.TrimEndingDirectorySeparator(Path.GetFullPath(packagesDirectory)) + Path.DirectorySeparatorChar;
        if (!Path.GetFullPath(finalFilePath).StartsWith(packagesRoot, StringComparison.Ordinal))
        {
            // The temp file is removed before throwing, so a rejected name leaves nothing behind.
            File.Delete(tempFilePath);
            throw new Exception("Erro - resposta do servidor");
        }

        if (File.Exists(finalFilePath))
        {
            // File.Move without overwrite throws if the target exists, so an earlier package of
            // the same name is deleted first.
            File.Delete(finalFilePath);
        }

        File.Move(tempFilePath, finalFilePath);
        progress?.Report(100);

        return finalFilePath;
    }

    /// <summary>
    /// Returns a bare file name from the Content-Disposition header, or null if the header is
    /// missing, cannot be parsed, or yields no usable name. FileNameStar is preferred over
    /// FileName.
    /// </summary>
    private string? GetFileNameFromContentDisposition(HttpResponseMessage response)
    {
        if (response.Content.Headers.TryGetValues("Content-Disposition", out var values))
        {
            var contentDisposition = values.FirstOrDefault();

            if (!string.IsNullOrEmpty(contentDisposition) &&
                System.Net.Http.Headers.ContentDispositionHeaderValue.TryParse(contentDisposition, out var cd))
            {
                var fileName = cd.FileNameStar ?? cd.FileName;

                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    // Backslashes become forward slashes so that Path.GetFileName strips any
                    // folder part on every platform. For example, "..\x\app.zip" becomes
                    // "../x/app.zip" and then "app.zip".
                    var name = Path.GetFileName(fileName.Trim('"').Replace('\\', '/'));
                    if (!string.IsNullOrWhiteSpace(name) && name != "." && name != "..")
                        return name;
                }
            }
        }

        return null;
    }
}
