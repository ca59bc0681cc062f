/*
 * Contract for subscribing and unsubscribing typed event handlers and raising events to them
 * asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Shared.Events.Interfaces;

public interface IEntityEventStore
{
    void RegisterHandler<TEvent>(Action<TEvent> handler);
    void UnregisterHandler<TEvent>(Action<TEvent> handler);
    Task Raise<TEvent>(TEvent eventItem);
}
