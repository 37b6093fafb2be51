// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry serves here: the full-audited
// base class, with its creation, modification and deletion columns.
using System;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Entities.Auditing;

public abstract class FullAuditedAggregateRoot<TKey> : AggregateRoot<TKey>
{
    public virtual DateTime CreationTime { get; set; }
    public virtual Guid? CreatorId { get; set; }
    public virtual DateTime? LastModificationTime { get; set; }
    public virtual Guid? LastModifierId { get; set; }
    public virtual bool IsDeleted { get; set; }
    public virtual Guid? DeleterId { get; set; }
    public virtual DateTime? DeletionTime { get; set; }
}
