/*
 * Repository of PileRealTimeData readings, adding no members to the base.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MixingPile.Records;

public interface IPileRealTimeDataRepository : IRepository<PileRealTimeData, Guid>
{
}
