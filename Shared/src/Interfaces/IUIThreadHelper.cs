/*
 * Runs work on the UI thread, either synchronously or as an awaitable task.
 */
namespace Shared.Interfaces;

public interface IUIThreadHelper
{
    void RunOnUIThread(Action action);

    Task RunOnUIThreadAsync(Action action);

    /// <summary>
    /// When an async lambda is passed, C# overload resolution picks this Func&lt;Task&gt; overload
    /// over the Action one, because the lambda's inferred return type is Task.
    /// </summary>
    Task RunOnUIThreadAsync(Func<Task> asyncAction);
}
