/*
 * Event carrying the Terminal that connected, built without deriving from DomainEvent.
 */
using Shared.Data.Entities;

namespace Shared.Events;

public class TerminalConnectedEvent
{
    public Terminal Terminal { get; private set; }

    public TerminalConnectedEvent(Terminal terminal)
    {
        Terminal = terminal;
    }
}
