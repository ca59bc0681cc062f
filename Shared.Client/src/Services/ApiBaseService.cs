/*
 * Gives derived client services a shared way to save a file that a hub sends as a stream of base64
 * chunks. Chunks go to a random temp file under the app helper's temp directory. The file's
 * SHA-256 is checked against the checksum on the last chunk, and only then is it moved into the
 * destination folder under the name from the first chunk.
 */
using Shared.Client.Interfaces;
using Shared.Common.Network;
using Shared.Interfaces;
using System.Security.Cryptography;

namespace Shared.Client.Services
{
    public class ApiBaseService
    {
        protected readonly IAppHelperService _appHelperService;
        protected readonly IApiClient _apiClient;

        public ApiBaseService(IAppHelperService appHelperService,
                              IApiClient apiClient)
        {
            _appHelperService = appHelperService;
            _apiClient = apiClient;
        }

        /// <summary>
        /// Returns the final full path. Progress is reported as 0, then once per chunk, then 100.
        /// Throws on a checksum mismatch, on a name that resolves outside destinationPath, or on
        /// cancellation.
        /// </summary>
        protected async Task<string> DownloadStream(IAsyncEnumerable<FileChunkResponse> stream,
                                                    string destinationPath,
                                                    IProgress<int>? progress = null,
                                                    CancellationToken cancellationToken = default)
        {
            progress?.Report(0);

            // Temp file path
            string tempFileName = Path.GetRandomFileName();
            string tempFilePath = Path.Join(_appHelperService.TempDirectory, tempFileName);

            string finalFileName = string.Empty;
            string checksum = string.Empty;

            // Ensure temp file not existing
            File.Delete(tempFilePath);

            long totalBytes = 0;

            // The buffered stream is flushed and closed when this block ends, so every byte is on
            // disk before the file is reopened for hashing.
            await using (var fileStream = new BufferedStream(File.Create(tempFilePath)))
            {
                await using var enumerator = stream.WithCancellation(cancellationToken).GetAsyncEnumerator();
                while (await enumerator.MoveNextAsync())
                {
                    // Checked after each item arrives as well, so a cancel during receipt stops
                    // before that chunk is written.
                    cancellationToken.ThrowIfCancellationRequested();

                    var chunk = enumerator.Current;

                    // Decode chunk
                    byte[] decodedChunk = Convert.FromBase64String(chunk.EncodedChunk);

                    // Stream chunk directly to file
                    await fileStream.WriteAsync(decodedChunk, 0, decodedChunk.Length);

                    // extract data from FIRST chunk
                    if (chunk.IsFirst)
                    {
                        totalBytes = chunk.TotalBytes;
                        finalFileName = chunk.FileName;
                    }

                    // extract data from LAST chunk
                    if (chunk.IsLast)
                    {
                        checksum = chunk.Checksum;
                    }

                    // Report progress
                    var percent = (int)(chunk.ProcessedBytes * 100 / totalBytes);
                    // The percent uses totalBytes from the first chunk. For example, 250 processed
                    // of 1000 gives 250 * 100 / 1000 = 25.
                    progress?.Report(percent);
                }
            }

            // Calculate checksum
            string calculatedChecksum;
            using (var sha256 = SHA256.Create())
            await using (var fs = File.OpenRead(tempFilePath))
            {
                var checksumBytes = sha256.ComputeHash(fs);
                // BitConverter gives text like "AB-01"; removing dashes gives "AB01". The sent
                // checksum must therefore be uppercase hex with no separators to be equal under
                // the ordinal comparison below.
                calculatedChecksum = BitConverter.ToString(checksumBytes).Replace("-", string.Empty);
            }

            if (checksum != calculatedChecksum)
            {
                throw new Exception("Checksum mismatch");
            }

            // final file path
            var finalFilePath = Path.Join(destinationPath, finalFileName);

            // final file must stay inside the destination folder
            string baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(destinationPath) ? "." : destinationPath);
            // The trailing separator stops a sibling such as "/data/outside/x" from passing a
            // prefix test against "/data/out". An empty destinationPath means the current
            // directory.
            if (!Path.EndsInDirectorySeparator(baseDirectory))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            if (!Path.GetFullPath(finalFilePath).StartsWith(baseDirectory, StringComparison.Ordinal))
            {
                throw new Exception("Invalid file name");
            }

            // delete if already exists
            File.Delete(finalFilePath);

            // move temp file to final file path
            File.Move(tempFilePath, finalFilePath);

            progress?.Report(100);

            return finalFilePath;
        }
    }
}
