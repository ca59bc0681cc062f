/*
 * Dialog contract: ShowDialog returns a nullable outcome, and Result holds a document.
 */
using Shared.Data.Entities;

namespace Shared.Client.Interfaces
{
    public interface IDocumentECSearchDialog
    {
        Document Result { get; }
        bool? ShowDialog();
    }
}
