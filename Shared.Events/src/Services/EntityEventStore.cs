using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Events.Interfaces;

namespace Shared.Events.Services;

public class EntityEventStore : IEntityEventStore
{
    /// <summary>
    /// Plain Dictionary with no locking, so registering while raising is unsynchronized.
    /// </summary>
    private readonly Dictionary<Type, List<Delegate>> handlers = new();

    /// <summary>
    /// Duplicate registrations are kept and each runs once per raise.
    /// </summary>
    public void RegisterHandler<TEvent>(Action<TEvent> handler)
    {
        Type eventType = typeof(TEvent);

        if (!handlers.ContainsKey(eventType))
        {
            handlers[eventType] = new List<Delegate>();
        }

        // Register handler for the event type
        handlers[eventType].Add(handler);
    }

    public void UnregisterHandler<TEvent>(Action<TEvent> handler)
    {
        if (handlers.TryGetValue(typeof(TEvent), out var eventHandlers))
        {
            eventHandlers.Remove(handler);
        }
    }

    public async Task Raise<TEvent>(TEvent eventItem)
    {
        // Start with the exact type of the event
        var eventType = eventItem.GetType();
        var tasks = new List<Task>();

        // Loop through the inheritance chain to call handlers for the exact type and all parent types
        while (eventType != null && eventType != typeof(object))
        {
            if (handlers.TryGetValue(eventType, out var eventHandlers))
            {
                foreach (var handler in eventHandlers)
                {
                    // Only handlers whose delegate type is exactly Action<TEvent> run; a base-type
                    // handler stored as Action<Base> is skipped when TEvent is a subclass.
                    if (handler is Action<TEvent> typedHandler)
                    {
                        // Run the handler in a background task to avoid blocking
                        tasks.Add(Task.Run(() => typedHandler(eventItem)));
                    }
                }
            }

            // Move to the base type for inheritance support
            eventType = eventType.BaseType;
        }

        // Wait for all handlers to complete before proceeding
        await Task.WhenAll(tasks);
    }
}
