/*
 * Holds the construction totals and averages of one mixing pile. The record is found by its pile
 * driver number and pile number together, and it is stored in the IcsRecords table, whose column
 * types the schema test checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.MixingPile.Records;

/// <summary>
/// The construction record of one mixing pile, with the totals and averages of its per-depth details.
/// </summary>
public class MixingPileRecord : AggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// With the tenant filter on, the row shows only to its own tenant, and a null value shows only
    /// to the host.
    /// </summary>
    public Guid? TenantId { get; set; }
    public Guid EquipmentId { get; set; }
    /// <summary>
    /// Name is capped at 128 characters.
    /// </summary>
    [MaxLength(128)]
    public string Name { get; set; }
    public DateTime BeginTime { get; set; }
    public int AlarmState { get; set; }
    public int CloseState { get; set; }
    public double EmptyStirDepth { get; set; }
    public double WaterCementRatio { get; set; }
    public double SumDepth2 { get; set; }
    /// <summary>
    /// The schema test expects float(13,3), so the storage test reads 1.23456 back as 1.235.
    /// </summary>
    public double SumDepth { get; set; }
    public double AverageDown { get; set; }
    public double AverageDown1 { get; set; }
    public double AverageDown3 { get; set; }
    public double AverageUp { get; set; }
    public double AverageUp2 { get; set; }
    public double AverageUp4 { get; set; }
    public double SumPulpvolume { get; set; }
    public double AveragePulpvolume { get; set; }
    public double SumAshquantity { get; set; }
    public double AverageAshquantity { get; set; }
    public double MaxVertical { get; set; }
    public double MaxOutRodEle { get; set; }
    public double EndCurrent { get; set; }
    public double Belowpath { get; set; }
    public double PilecoorX { get; set; }
    public double PilecoorY { get; set; }
    public double BelowCement { get; set; }
    public double DownSpeed { get; set; }
    public double Length { get; set; }
    public double Pilespacing { get; set; }
    public double UpSpeed { get; set; }
    public double DesignMAsh { get; set; }
    public double DesignMPulp { get; set; }
    public double Density { get; set; }
    public double Pressure { get; set; }
    /// <summary>
    /// Stored as bigint(20), and the storage test expects the same DateTime back (DateTime equality
    /// compares ticks, not Kind).
    /// </summary>
    public DateTime HavestTimestamp { get; set; }
    /// <summary>
    /// GetAsync(piledriverNo, pileNo) needs both this number and PiledriverNo to match. For
    /// example, a lookup of (PD-2, P-2) returns null even though PD-2 and P-2 each appear in other
    /// records.
    /// </summary>
    [MaxLength(64)]
    public string PileNo { get; set; }
    [MaxLength(64)]
    public string PiledriverNo { get; set; }
}
