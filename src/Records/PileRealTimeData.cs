using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MixingPile.Records;

/// <summary>
/// A real-time reading of a pile under construction.
/// </summary>
public class PileRealTimeData : AggregateRoot<Guid>
{
    public DateTime RecordTime { get; set; }
    [MaxLength(64)]
    public string PileNo { get; set; }
    [MaxLength(64)]
    public string PiledriverNo { get; set; }
    public Guid PileRecordId { get; set; }
}
