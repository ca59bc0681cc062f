/*
 * Holds the current user, terminal, application mode and offline flag, all set together by
 * StartSession.
 */
using Shared.Client.Enums;

namespace Shared.Client.Managers;

public class SessionManager
{
    public Guid? UserId { get; private set; }
    public Guid? TerminalId { get; private set; }
    public ApplicationMode? ApplicationMode { get; private set; }

    public bool HasOfflineSupport { get; private set; }

    public void StartSession(Guid userId, Guid terminalId, ApplicationMode applicationMode, bool hasOfflineSupport = false)
    {
        UserId = userId;
        TerminalId = terminalId;
        ApplicationMode = applicationMode;
        HasOfflineSupport = hasOfflineSupport;
    }
    /// <summary>
    /// Sets only the terminal id, leaving user, mode and offline flag unchanged.
    /// </summary>
    public void ShameStartSessionPrintServer(Guid terminalId)
    {
        TerminalId = terminalId;
    }

    /// <summary>
    /// Clears only the user; terminal, mode and offline flag keep their values.
    /// </summary>
    public void EndSession()
    {
        UserId = null;
    }
}
