/*
 * Event carrying the Terminal that disconnected, built without deriving from DomainEvent.
 */
using Shared.Data.Entities;

namespace Shared.Events;

public class TerminalDisconnectedEvent
{
    public Terminal Terminal { get; private set; }

    public TerminalDisconnectedEvent(Terminal terminal)
    {
        Terminal = terminal;
    }
}
