using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MixingPile.Records;

public interface IMixingPileRecordRepository : IRepository<MixingPileRecord, Guid>
{
    /// <summary>
    /// The record whose pile driver number and pile number both match, or null.
    /// </summary>
    Task<MixingPileRecord> GetAsync(string piledriverNo, string pileNo);
}
