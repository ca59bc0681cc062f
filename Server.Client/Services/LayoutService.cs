/*
 * Broadcasts text to every subscriber; nothing happens when none have subscribed.
 */
namespace Server.Client.Services;

public class LayoutService
{
    public event Action<string> OnTextInputAction;

    public void BroadcastTextInput(string text)
    {
        OnTextInputAction?.Invoke(text);
    }
}
