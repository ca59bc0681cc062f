/*
 * Abstracts showing a message dialog; its default ShowError shows an OK-only dialog with the error
 * icon.
 */
using Shared.Client.Enums;

namespace Shared.Client.Interfaces;

public interface IMessageDialogManager
{
    MessageDialogResult Show(string messageBoxText, string caption = "", MessageDialogButton button = MessageDialogButton.OK, MessageDialogIcon icon = MessageDialogIcon.None);   
    void ShowError(string messageBoxText, string caption = "") => Show(messageBoxText, caption, MessageDialogButton.OK, MessageDialogIcon.Error);
}
