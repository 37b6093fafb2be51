/*
 * Its IncludeDetails extension hands back the same queryable it receives, whether include is true
 * or false, so it adds no eager loading.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.MultiTenancy;
using Volo.Abp.EntityFrameworkCore;


namespace Zalvotia.Ics.MixingPile.Clients
{
    public static class MixingPileClientEfCoreQueryableExtensions
    {
        public static IQueryable<MixingPileClient> IncludeDetails(this IQueryable<MixingPileClient> queryable, bool include = true)
        {
            return queryable;
        }
    }
}
