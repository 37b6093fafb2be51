using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.MixingPile.Records;

/// <summary>
/// A heartbeat that a rig sends while it works on a detail; it is deleted with its detail.
/// </summary>
public class MixingPileHeartBeat : FullAuditedAggregateRoot<Guid>
{
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
    public Guid DetailId { get; set; }
    public MixingPileDetail Detail { get; set; }
    [MaxLength(64)]
    public string PileNo { get; set; }
    [MaxLength(64)]
    public string PiledriverNo { get; set; }
}
