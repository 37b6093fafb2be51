/*
 * Registers the module's EF Core database context with ABP and binds a custom repository class to
 * each of six entity types.
 */
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.MixingPile.Records;
using Zalvotia.Ics.MixingPile.Clients;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.SettingManagement.EntityFrameworkCore;
using Volo.Abp.Uow;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore;

/// <summary>
/// ABP initializes the domain module, setting-management EF Core and the EF Core integration before
/// this module.
/// </summary>
[DependsOn(
    typeof(MixingPileDomainModule),
    typeof(AbpSettingManagementEntityFrameworkCoreModule),
    typeof(AbpEntityFrameworkCoreModule)
    )]
public class MixingPileEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The options lambda runs as the context is registered. The repositories it names are tied
        // to this context.
        context.Services.AddAbpDbContext<MixingPileDbContext>(options =>
        {
            // AddRepository makes the generic repository for the entity resolve to the named
            // custom class.
            options.AddRepository<MixingPileDetail, MixingPileDetailRepository>();
            options.AddRepository<MixingPileClient, MixingPileClientRepository>();
            options.AddRepository<MixingPileRecord, MixingPileRecordRepository>();
            options.AddRepository<MixingPileData, MixingPileDataRepository>();
            options.AddRepository<MixingPileHeartBeat, MixingPileHeartBeatRepository>();
            options.AddRepository<PileRealTimeData, PileRealTimeDataRepository>();
        });
    }
}
