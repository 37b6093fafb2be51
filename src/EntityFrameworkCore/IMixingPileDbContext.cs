using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.Records;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore;

/// <summary>
/// 定义工程机械管理系统的数据库上下文
/// </summary>
[ConnectionStringName(MixingPileDbProperties.ConnectionStringName)]
public partial interface IMixingPileDbContext : IEfCoreDbContext
{
    /// <summary>
    /// 混凝土灌注桩施工记录
    /// </summary>
    DbSet<MixingPileRecord> MixingPileRecords { get; set; }

    /// <summary>
    /// 灌注桩明细
    /// </summary>
    DbSet<MixingPileDetail> MixingPileDetails { get; set; }
}
