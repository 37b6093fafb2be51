using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MixingPile;

/// <summary>
/// Holds the module's entities and repository interfaces, which the EF Core module maps.
/// </summary>
public class MixingPileDomainModule : AbpModule
{
}
