/*
 * Runs a cancellable operation that reports int progress behind a dialog, returning its T.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Client.Interfaces;

public interface IProgressDialogManager<T>
{
    T Show(Func<IProgress<int>, CancellationToken, Task<T>> Operation);
}
