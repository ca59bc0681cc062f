/*
 * Events that report entity changes as created, updated and deleted counts, stamped with the UTC
 * time of construction. EntityChangedEvent reduces one entity and its EntityEventType to those
 * counts. The Created, Updated and Deleted subclasses each fix that type.
 */
using System;
using Shared.Data.Entities;
using Shared.Events.Models;

namespace Shared.Events;

public class EntitiesChangedEvent<TEntity> : DomainEvent
    where TEntity : BaseEntity
{
    public int CreatedCount { get; protected set; }
    public int UpdatedCount { get; protected set; }
    public int DeletedCount { get; protected set; }

    public DateTime OccurredOn { get; protected set; }

    /// <summary>
    /// OccurredOn is read from the UTC clock rather than passed in, so it marks when the event
    /// object was built.
    /// </summary>
    public EntitiesChangedEvent(int createdCount, int updatedCount, int deletedCount)
    {
        CreatedCount = createdCount;
        UpdatedCount = updatedCount;
        DeletedCount = deletedCount;
        OccurredOn = DateTime.UtcNow;
    }
}

public class EntityChangedEvent<TEntity> : EntitiesChangedEvent<TEntity>
    where TEntity: BaseEntity
{
    public TEntity Entity { get; private set; }
    
    /// <summary>
    /// At most one count becomes 1. For Updated the base receives 0, 1, 0, and a value outside the
    /// three named members gives all zeros.
    /// </summary>
    public EntityChangedEvent(TEntity entity, EntityEventType type) : base(
        createdCount: type == EntityEventType.Created ? 1 : 0,
        updatedCount: type == EntityEventType.Updated ? 1 : 0,
        deletedCount: type == EntityEventType.Deleted ? 1 : 0
    )
    {
        Entity = entity;
        OccurredOn = DateTime.UtcNow;
    }
}

public class EntityCreatedEvent<TEntity> : EntityChangedEvent<TEntity>
    where TEntity : BaseEntity
{
    public EntityCreatedEvent(TEntity entity) : base(entity, EntityEventType.Created)
    {
    }
}

public class EntityUpdatedEvent<TEntity> : EntityChangedEvent<TEntity>
    where TEntity : BaseEntity
{
    public EntityUpdatedEvent(TEntity entity) : base(entity, EntityEventType.Updated)
    {
    }
}

public class EntityDeletedEvent<TEntity> : EntityChangedEvent<TEntity>
    where TEntity : BaseEntity
{
    public EntityDeletedEvent(TEntity entity) : base(entity, EntityEventType.Deleted)
    {
    }
}
