/*
 * Dialog contract with ShowDialog and a settable Document result.
 */
using Shared.Data.Entities;

namespace Shared.Client.Interfaces
{
    public interface ISearchOpenShippingsDialog
    {
        bool? ShowDialog();

        Document Result { get; set; }
    }
}
