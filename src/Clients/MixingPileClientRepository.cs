/*
 * The repository stores MixingPileClient entities in the module's database context and can look a
 * client up by code across all tenants.
 */
using Zalvotia.Ics.MixingPile.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.Clients;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using System.Linq;
using Volo.Abp.MultiTenancy;


namespace Zalvotia.Ics.MixingPile.Clients;

public class MixingPileClientRepository : EfCoreRepository<IMixingPileDbContext, MixingPileClient, Guid>, IMixingPileClientRepository
{
    public MixingPileClientRepository(IDbContextProvider<IMixingPileDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    public async Task<MixingPileClient> GetAsync(string code)
    {
        // Switches off ABP's multi-tenant filter so the code lookup also matches clients of other
        // tenants. The filter comes back when the using block ends.
        using (DataFilter.Disable<IMultiTenant>())
        {
            // ABP's FindAsync returns null rather than throwing when no client has this code.
            return await FindAsync(x => x.Code == code, includeDetails: true);
        }
    }

    /// <summary>
    /// The override is the path includeDetails takes, and it currently adds nothing beyond the base
    /// queryable.
    /// </summary>
    public override async Task<IQueryable<MixingPileClient>> WithDetailsAsync()
    {
        return (await GetQueryableAsync())
            .IncludeDetails();
    }
}
