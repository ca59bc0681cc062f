/*
 * Lists the two modes a client application can run in.
 */
namespace Shared.Client.Enums
{
    public enum ApplicationMode
    {
        Backoffice,
        Touch,
    }
}
