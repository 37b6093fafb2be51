/*
 * Repository for MixingPileRecord rows. Besides ABP's generic operations, it looks up one record
 * by pile-driver number and pile number through the context's record set.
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

public static class MixingPileRecordEfCoreQueryableExtensions
{
    public static IQueryable<MixingPileRecord> IncludeDetails(this IQueryable<MixingPileRecord> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

public class MixingPileRecordRepository : EfCoreRepository<IMixingPileDbContext, MixingPileRecord, Guid>, IMixingPileRecordRepository
{

    public MixingPileRecordRepository(IDbContextProvider<IMixingPileDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    /// <summary>
    /// Filters on both numbers, which the (PileNo, PiledriverNo) index covers, and returns the
    /// first match or null when none exists. With no ordering, which row comes back when several
    /// share the pair is not fixed.
    /// </summary>
    public async Task<MixingPileRecord> GetAsync(string piledriverNo, string pileNo)
    {
        var queryable = (await GetQueryableAsync()).Where(x => x.PiledriverNo == piledriverNo && x.PileNo == pileNo);
        return await AsyncExecuter.FirstOrDefaultAsync(queryable);
    }

    public override async Task<IQueryable<MixingPileRecord>> WithDetailsAsync()
    {
        // IncludeDetails returns its input, so this is the plain record query.
        return (await GetQueryableAsync()).IncludeDetails();
    }

}
