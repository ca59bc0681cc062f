/*
 * Contract for objects that initialize asynchronously through one awaitable method.
 */
using System.Threading.Tasks;

namespace Shared.Client.ViewModels;

public interface IAsyncInitializable
{
    Task EnsureInitializedAsync();
}
