using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MixingPile.Records;

/// <summary>
/// Raw data sent by a rig; it has only its Id and the base-class columns.
/// </summary>
public class MixingPileData : AggregateRoot<Guid>
{
}
