using Zalvotia.Ics.MixingPile.Records;
using Zalvotia.Ics.MixingPile.Clients;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore;

/// <summary>
/// Resolves the connection string named "MixingPile", letting this module use its own database
/// apart from the host's.
/// </summary>
public partial interface IMixingPileDbContext : IEfCoreDbContext
{
    /// <summary>
    /// With the two sets of the other part, the interface exposes only three sets, although the module
    /// registers more repositories against this context.
    /// </summary>
    DbSet<MixingPileClient> MixingPileClients { get; set; }
}
