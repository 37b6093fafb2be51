// Stand-in for the ABP package Volo.Abp.EntityFrameworkCore, which no registry serves here: the
// DbContext base with its tenant filter, the context's registration with its repositories, and
// the options through which the host picks the database provider.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Uow;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
    DbSet<TEntity> Set<TEntity>() where TEntity : class;

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Shows IMultiTenant rows of the current tenant only, while IDataFilter has that filter on.
/// </summary>
public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
    where TDbContext : DbContext
{
    private readonly IServiceProvider _serviceProvider;

    protected AbpDbContext(DbContextOptions<TDbContext> options)
        : base(options)
    {
        _serviceProvider = options.FindExtension<CoreOptionsExtension>()?.ApplicationServiceProvider;
    }

    protected bool IsMultiTenantFilterEnabled =>
        _serviceProvider?.GetService<IDataFilter>()?.IsEnabled<IMultiTenant>() ?? false;

    protected Guid? CurrentTenantId => _serviceProvider?.GetService<ICurrentTenant>()?.Id;

    /// <summary>
    /// Puts the tenant filter on every IMultiTenant entity that the model holds so far.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var configure = typeof(AbpDbContext<TDbContext>).GetMethod(nameof(ConfigureTenantFilter), BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Where(t => typeof(IMultiTenant).IsAssignableFrom(t.ClrType)).ToList())
        {
            configure.MakeGenericMethod(entityType.ClrType).Invoke(this, new object[] { modelBuilder });
        }
    }

    private void ConfigureTenantFilter<TEntity>(ModelBuilder modelBuilder) where TEntity : class, IMultiTenant
    {
        modelBuilder.Entity<TEntity>().HasQueryFilter(e => !IsMultiTenantFilterEnabled || e.TenantId == CurrentTenantId);
    }
}

public interface IDbContextProvider<TDbContext>
{
    Task<TDbContext> GetDbContextAsync();
}

/// <summary>
/// Lets the host pick the database provider of every registered DbContext.
/// </summary>
public class AbpDbContextOptions
{
    internal Action<AbpDbContextConfigurationContext> Configurer { get; private set; }

    public void Configure(Action<AbpDbContextConfigurationContext> configure)
    {
        Configurer = configure;
    }
}

public class AbpDbContextConfigurationContext
{
    public string ConnectionString { get; }

    public DbContextOptionsBuilder DbContextOptions { get; }

    public AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
    {
        ConnectionString = connectionString;
        DbContextOptions = dbContextOptions;
    }
}

public class AbpDbContextRegistrationOptions
{
    private readonly IServiceCollection _services;

    public AbpDbContextRegistrationOptions(IServiceCollection services)
    {
        _services = services;
    }

    /// <summary>
    /// Registers the repository of an entity under the repository class and each of its interfaces.
    /// </summary>
    public void AddRepository<TEntity, TRepository>() where TRepository : class
    {
        _services.AddTransient(sp =>
        {
            var repository = ActivatorUtilities.CreateInstance<TRepository>(sp);
            typeof(TRepository).GetProperty("ServiceProvider")?.SetValue(repository, sp);
            return repository;
        });
        foreach (var serviceType in typeof(TRepository).GetInterfaces())
        {
            _services.AddTransient(serviceType, sp => sp.GetRequiredService<TRepository>());
        }
    }
}

public static class AbpEfCoreServiceCollectionExtensions
{
    /// <summary>
    /// Registers the DbContext, also under its IEfCoreDbContext interfaces, on the connection string
    /// that its [ConnectionStringName] names, else on "Default".
    /// </summary>
    public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<AbpDbContextRegistrationOptions> optionsBuilder = null)
        where TDbContext : AbpDbContext<TDbContext>
    {
        optionsBuilder?.Invoke(new AbpDbContextRegistrationOptions(services));
        services.AddDbContext<TDbContext>((sp, builder) =>
        {
            var configuration = sp.GetRequiredService<IConfiguration>();
            var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name;
            var connectionString = (name == null ? null : configuration.GetConnectionString(name)) ?? configuration.GetConnectionString("Default");
            sp.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configurer?.Invoke(new AbpDbContextConfigurationContext(connectionString, builder));
        });
        foreach (var serviceType in typeof(TDbContext).GetInterfaces().Where(i => i != typeof(IEfCoreDbContext) && typeof(IEfCoreDbContext).IsAssignableFrom(i)))
        {
            services.AddScoped(serviceType, sp => sp.GetRequiredService<TDbContext>());
        }
        return services;
    }
}

public class AbpEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddScoped(typeof(IDbContextProvider<>), typeof(UnitOfWorkDbContextProvider<>));
    }
}
