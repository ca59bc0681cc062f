/*
 * Values for a message dialog's outcome, button set and icon.
 */
namespace Shared.Client.Enums
{
    public enum MessageDialogResult
    {
        /// <summary>
        /// None is zero, so it is the default result.
        /// </summary>
        None,
        OK,
        Cancel,
        Yes,
        No
    }

    public enum MessageDialogButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    public enum MessageDialogIcon
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Success
    }
}
