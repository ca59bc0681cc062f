/*
 * Abstract event base whose JSON form carries a "type" discriminator property.
 */
using System.Text.Json.Serialization;

namespace Shared.Events;

[JsonPolymorphic(
    TypeDiscriminatorPropertyName = "type"
)]
public abstract class DomainEvent
{
    protected DomainEvent() { }
}
