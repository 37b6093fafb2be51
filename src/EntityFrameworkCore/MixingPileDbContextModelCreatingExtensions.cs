/*
 * Maps the mixing-pile entity types onto tables that share the prefix and schema from
 * MixingPileConsts. It applies ABP conventions, stores time values as 64-bit integer columns and
 * adds composite indexes on pile and pile-driver numbers for lookups. Because builder.Entity
 * registers each type in the model, a type is mapped even when the context has no DbSet for it.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Zalvotia.Ics.MixingPile.Records;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore;

/// <summary>
/// Context拓展方法
/// </summary>
public static partial class MixingPileDbContextModelCreatingExtensions
{
    /// <summary>
    /// 配置工程机械混凝土灌注桩数据库实体
    /// </summary>
    /// <param name="builder"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public static void ConfigureMixingPile(this ModelBuilder builder)
    {
        Check.NotNull(builder, nameof(builder));
        // Runs first, so the table names given below replace the ones that it gives.
        builder.ConfigureMixingPileColumnTypes();

        builder.Entity<MixingPileRecord>(b =>
        {
            b.ToTable(MixingPileConsts.DbTablePrefix + "Records", MixingPileConsts.DbSchema);
            b.Property(x=>x.HavestTimestamp).HasConversion<long>();
            // Adds ABP's standard mapping for the properties inherited from its base entity
            // classes.
            b.ConfigureByConvention();
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo });
        });

        builder.Entity<PileRealTimeData>(b =>
        {
            b.ToTable(MixingPileConsts.DbTablePrefix + "RealTimeData", MixingPileConsts.DbSchema);
            b.ConfigureByConvention();
            b.Property(x => x.RecordTime).HasConversion<long>();
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo });
            // Serves queries that also filter on PileRecordId, while the two-column index above
            // serves queries on pile and driver alone.
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo, x.PileRecordId });
        });

        builder.Entity<MixingPileDetail>(b =>
        {
            b.ToTable(MixingPileConsts.DbTablePrefix + "PileDetails", MixingPileConsts.DbSchema);
            b.ConfigureByConvention();
            // The nullable conversion stores a missing start or end time as a NULL column rather
            // than as a number.
            b.Property(x => x.StartTime).HasConversion<long?>();
            b.Property(x => x.EndTime).HasConversion<long?>();
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo });
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo, x.PileRecordId });
        });

        builder.Entity<MixingPileData>(b =>
        {
            b.ToTable(MixingPileConsts.DbTablePrefix + "MixingPileData", MixingPileConsts.DbSchema);
            b.ConfigureByConvention();
        });

        builder.Entity<MixingPileHeartBeat>(b =>
        {
            b.ToTable(MixingPileConsts.DbTablePrefix + "MixingPileHeartbeats", MixingPileConsts.DbSchema);
            b.ConfigureFullAuditedByConvention();
            b.Property(x => x.StartTime).HasConversion<long>();
            b.Property(x => x.EndTime).HasConversion<long>();
            // Each heartbeat points at one detail through DetailId, with no collection on the
            // detail side, and deleting a detail deletes its heartbeats in the database.
            b.HasOne(e => e.Detail)
             .WithMany()
             .HasForeignKey(e => e.DetailId)
             .OnDelete(DeleteBehavior.Cascade); // 级联删除
            b.HasIndex(x => new { x.PileNo, x.PiledriverNo });
        });
    }
}
