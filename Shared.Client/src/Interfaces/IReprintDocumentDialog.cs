/*
 * Dialog contract with only ShowDialog, returning a nullable bool.
 */
namespace Shared.Client.Interfaces
{
    public interface IReprintDocumentDialog
    {
        bool? ShowDialog();
    }
}
