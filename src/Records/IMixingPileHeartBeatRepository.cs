/*
 * Repository of rig heartbeats; the tests expect them deleted with their detail.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MixingPile.Records;

public interface IMixingPileHeartBeatRepository : IRepository<MixingPileHeartBeat, Guid>
{
}
