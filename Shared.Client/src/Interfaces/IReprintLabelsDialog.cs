/*
 * Dialog contract exposing just ShowDialog with a nullable bool result.
 */
namespace Shared.Client.Interfaces
{
    public interface IReprintLabelsDialog
    {
        bool? ShowDialog();
    }
}
