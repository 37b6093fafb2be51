using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.MixingPile.Clients;

/// <summary>
/// A rig (device) that sends pile data, known by its code, at the given coordinates.
/// </summary>
public class MixingPileClient : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public bool IsDeleted { get; set; }
    public string Code { get; set; }
    public double Lat { get; set; }
    public double Lng { get; set; }
}
