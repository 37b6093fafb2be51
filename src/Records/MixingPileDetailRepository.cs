/*
 * Repository for MixingPileDetail rows on the module's context, built on ABP's generic EF Core
 * repository with no queries of its own.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.EntityFrameworkCore;

namespace Zalvotia.Ics.MixingPile.Records;

public static class MixingPileDetailEfCoreQueryableExtensions
{
    /// <summary>
    /// Returns the query as given whether include is true or false, and no navigation is added.
    /// </summary>
    public static IQueryable<MixingPileDetail> IncludeDetails(this IQueryable<MixingPileDetail> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

public class MixingPileDetailRepository : EfCoreRepository<IMixingPileDbContext, MixingPileDetail, Guid>, IMixingPileDetailRepository
{

    public MixingPileDetailRepository(IDbContextProvider<IMixingPileDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    public override async Task<IQueryable<MixingPileDetail>> WithDetailsAsync()
    {
        // The override yields the plain entity query, with nothing eager-loaded.
        return (await GetQueryableAsync()).IncludeDetails();
    }

}
