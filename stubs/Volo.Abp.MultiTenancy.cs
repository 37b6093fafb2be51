// Stand-in for the ABP package Volo.Abp.MultiTenancy, which no registry serves here: the tenant
// marker of entities and the current tenant, which a block can change.
using System;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

/// <summary>
/// An entity that belongs to a tenant; a null TenantId belongs to the host.
/// </summary>
public interface IMultiTenant
{
    Guid? TenantId { get; }
}

public interface ICurrentTenant
{
    /// <summary>
    /// The tenant of the current async flow, null for the host.
    /// </summary>
    Guid? Id { get; }

    /// <summary>
    /// Makes id the current tenant until the returned object is disposed.
    /// </summary>
    IDisposable Change(Guid? id);
}

public class CurrentTenant : ICurrentTenant, ISingletonDependency
{
    private readonly AsyncLocal<Guid?> _id = new();

    public Guid? Id => _id.Value;

    public IDisposable Change(Guid? id)
    {
        var previous = _id.Value;
        _id.Value = id;
        return new DisposeAction(() => _id.Value = previous);
    }
}
