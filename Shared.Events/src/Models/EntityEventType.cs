/*
 * Change kinds that EntityChangedEvent maps to created, updated or deleted counts.
 */
namespace Shared.Events.Models;

public enum EntityEventType
{
    Created,
    Updated,
    Deleted
}
