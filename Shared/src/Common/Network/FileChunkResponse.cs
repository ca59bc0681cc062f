using System.Linq;

namespace Shared.Common.Network
{
    /// <summary>
    /// Represents a chunk received back from the server.
    /// </summary>
    public record FileChunkResponse
    {
        /// <summary>
        /// Gets a value indicating whether this is the first chunk of the file.
        /// </summary>
        public required bool IsFirst { get; set; }

        /// <summary>
        /// Gets a value indicating whether this is the last chunk of the file.
        /// </summary>
        public required bool IsLast { get; set; }

        /// <summary>
        /// Gets the name of the file being transferred.
        /// </summary>
        required public string FileName { get; set; }

        /// <summary>
        /// Gets the total number of bytes in the file being transferred.
        /// </summary>
        public required long TotalBytes { get; set; }

        /// <summary>
        /// Gets the number of bytes that have been processed so far.
        /// </summary>
        public required long ProcessedBytes { get; set; }

        /// <summary>
        /// Gets the base64 encoded chunk data.
        /// </summary>
        public required string EncodedChunk { get; set; }

        /// <summary>
        /// Gets the checksum of the chunk for integrity verification.
        /// </summary>
        public required string Checksum { get; set; }
    }
}
