/*
 * EF Core repository for MixingPileData that reaches its context through IMixingPileDbContext and
 * relies on ABP's generic repository queries.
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

public static class MixingPileDataEfCoreQueryableExtensions
{
    /// <summary>
    /// Both branches return the query unchanged, so the include flag has no effect and no related
    /// data is loaded.
    /// </summary>
    public static IQueryable<MixingPileData> IncludeDetails(this IQueryable<MixingPileData> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

public class MixingPileDataRepository : EfCoreRepository<IMixingPileDbContext, MixingPileData, Guid>, IMixingPileDataRepository
{

    public MixingPileDataRepository(IDbContextProvider<IMixingPileDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    public override async Task<IQueryable<MixingPileData>> WithDetailsAsync()
    {
        // This returns the same query as GetQueryableAsync.
        return (await GetQueryableAsync()).IncludeDetails();
    }

}
