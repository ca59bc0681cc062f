using Shared.Common.Common;

namespace Shared.Common.Interfaces;

/// <summary>
/// Interface that all progress-enabled tasks must implement
/// </summary>
public interface IProgressTask {
    /// <summary>
    /// Execute the task with progress reporting support
    /// </summary>
    /// <param name="progress">Progress reporter to send updates</param>
    /// <param name="cancellationToken">Cancellation support</param>
    Task ExecuteAsync(IProgress<ProgressReport> progress, CancellationToken cancellationToken);

    /// <summary>
    /// Indicates whether this task supports cancellation
    /// </summary>
    bool SupportsCancellation { get; }
}
