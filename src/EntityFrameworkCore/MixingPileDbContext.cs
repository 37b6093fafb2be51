/*
 * EF Core database context for the mixing-pile module, bound to the connection string named in
 * MixingPileDbProperties. It exposes sets for details, clients and records, and builds its model
 * from ABP's base setup, this module's own mappings and the setting-management tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.SettingManagement.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.Records;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore;

[ConnectionStringName(MixingPileDbProperties.ConnectionStringName)]
public class MixingPileDbContext : AbpDbContext<MixingPileDbContext>, IMixingPileDbContext
{
    public DbSet<MixingPileDetail> MixingPileDetails { get; set; }
    /// <summary>
    /// This set is declared only on the class: IMixingPileDbContext does not list it, so code typed
    /// against the interface cannot reach it through a property.
    /// </summary>
    public DbSet<MixingPileClient> MixingPileClients { get; set; }
    
    public DbSet<MixingPileRecord> MixingPileRecords { get; set; }

    public MixingPileDbContext(DbContextOptions<MixingPileDbContext> options)
        : base(options)
    {

    }



    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        builder.ConfigureMixingPile();

        /* Include modules to your migration db context */
        builder.ConfigureSettingManagement();
    }
}
