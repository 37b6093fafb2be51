// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry serves here: the base classes
// that the module's entities derive from.
using System;

namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; protected set; }
}

/// <summary>
/// An entity with a concurrency stamp, which ConfigureByConvention maps as a concurrency token.
/// </summary>
public abstract class AggregateRoot<TKey> : Entity<TKey>
{
    public virtual string ConcurrencyStamp { get; set; } = Guid.NewGuid().ToString("N");
}
