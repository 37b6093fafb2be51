using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MixingPile.Clients;

public interface IMixingPileClientRepository : IRepository<MixingPileClient, Guid>
{
    /// <summary>
    /// The device with this code, of any tenant, or null.
    /// </summary>
    Task<MixingPileClient> GetAsync(string code);
}
