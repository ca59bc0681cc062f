/*
 * Shows a message toast; title and area default to empty strings.
 */
namespace Shared.Client.Interfaces;

public interface IToastManager
{
    void Show(string message, string title = "", string area = "");
}
