// Stand-in for the ABP package Volo.Abp.Data, which no registry serves here: the connection string
// name attribute and the data filter switches that the module's code calls.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data;

/// <summary>
/// Names the connection string that a DbContext reads; "Default" is used when it is not configured.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}

/// <summary>
/// Turns data filters, such as the tenant filter, off for a block; every filter is on by default.
/// </summary>
public interface IDataFilter
{
    /// <summary>
    /// Turns the filter off until the returned object is disposed, which restores the earlier state.
    /// </summary>
    IDisposable Disable<TFilter>() where TFilter : class;

    bool IsEnabled<TFilter>() where TFilter : class;
}

/// <summary>
/// Keeps each filter's state per async flow, so a block that disables a filter leaves other flows alone.
/// </summary>
public class DataFilter : IDataFilter, ISingletonDependency
{
    private readonly ConcurrentDictionary<Type, AsyncLocal<bool?>> _states = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        var state = _states.GetOrAdd(typeof(TFilter), _ => new AsyncLocal<bool?>());
        var previous = state.Value;
        state.Value = false;
        return new DisposeAction(() => state.Value = previous);
    }

    public bool IsEnabled<TFilter>() where TFilter : class
    {
        return !_states.TryGetValue(typeof(TFilter), out var state) || state.Value != false;
    }
}
