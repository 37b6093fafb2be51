/*
 * Stores one row of per-depth readings for a pile, linked to other rows by its Guid fields and to
 * the rig and pile by PiledriverNo and PileNo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.MixingPile.Records;

/// <summary>
/// The readings of one pile record at one depth.
/// </summary>
public class MixingPileDetail : AggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// While the tenant filter is on, the row shows only when this equals the current tenant; null
    /// matches only the host.
    /// </summary>
    public Guid? TenantId { get; set; }
    public Guid RecordId { get; set; }
    public DateTime RecordTime { get; set; }
    /// <summary>
    /// The storage test expects 2.0004 to be read back as 2.0, so the column keeps fewer decimals
    /// than a double.
    /// </summary>
    public double Depth { get; set; }
    public double Flow { get; set; }
    public double Pulpvolume { get; set; }
    public double Ashquantity { get; set; }
    public double MaxOutRodEle { get; set; }
    public double OutRodEle { get; set; }
    public double MaxInRodEle { get; set; }
    public double InRodEle { get; set; }
    public double Pressure { get; set; }
    public double DownUpSpeed { get; set; }
    public double RodSpeed { get; set; }
    public double MaxRodSpeed { get; set; }
    public double MaxDownSpeed { get; set; }
    public double MaxUpSpeed { get; set; }
    public double Density { get; set; }
    public double MaxVertical { get; set; }
    public double XDipangle { get; set; }
    public double YDipangle { get; set; }
    public double SegmentAge { get; set; }
    public double SegmentDensity { get; set; }
    /// <summary>
    /// The schema test expects a bigint(20) column, and the storage test expects the same DateTime
    /// back.
    /// </summary>
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    /// <summary>
    /// Both numbers are capped at 64 characters, the same as in the record, heartbeat and real-time
    /// tables.
    /// </summary>
    [MaxLength(64)]
    public string PileNo { get; set; }
    [MaxLength(64)]
    public string PiledriverNo { get; set; }
    public Guid PileRecordId { get; set; }
}
