/*
 * Maps three entities to their tables: pile details, clients and pile records. It also sets their
 * indexes and the storage type of their decimal-valued columns. Each entity gets its table name
 * from the shared prefix and schema, then ABP's convention mapping, then single-column indexes,
 * then explicit column types. The method runs against a ModelBuilder while the model is being
 * created. It is one part of a partial static class that splits model setup across files.
 */
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.SettingManagement.EntityFrameworkCore;

namespace Zalvotia.Ics.MixingPile.EntityFrameworkCore
{
    public static partial class MixingPileDbContextModelCreatingExtensions
    {
        /// <summary>
        /// Call this while the model is being built. The column types it sets are what migrations
        /// generate for these properties.
        /// </summary>
        public static void ConfigureMixingPileColumnTypes(
            this ModelBuilder builder)
        {
            // A null builder fails here with ABP's argument exception, before any entity is
            // touched.
            Check.NotNull(builder, nameof(builder));
            builder.Entity<Records.MixingPileDetail>(b =>
            {
                // The table name is the module prefix joined to a fixed name. If the schema is
                // null, EF Core uses the provider's default schema.
                b.ToTable(MixingPileDbProperties.DbTablePrefix + "MixingPileDetails", MixingPileDbProperties.DbSchema);
                // ABP's convention mapping sets up the framework base properties, such as
                // TenantId, IsDeleted and audit fields. TenantId and IsDeleted are then indexed
                // below.
                b.ConfigureByConvention();
                // Each HasIndex call adds its own non-unique, single-column index. None of them is
                // composite or unique.
                b.HasIndex(u => u.Id);
                b.HasIndex(u => u.TenantId);
                b.HasIndex(u => u.RecordId);
                b.HasIndex(u => u.RecordTime);
                // The type string goes to the database as is. In MySQL syntax, FLOAT(13,3) keeps
                // 13 digits in total, 3 of them after the point. So 1234.5678 is stored as
                // 1234.568, and the integer part is limited to 10 digits.
                b.Property(q => q.Depth).HasColumnType("float(13,3)");
                b.Property(q => q.Flow).HasColumnType("float(13,3)");
                b.Property(q => q.Pulpvolume).HasColumnType("float(13,3)");
                b.Property(q => q.Ashquantity).HasColumnType("float(13,3)");
                b.Property(q => q.MaxOutRodEle).HasColumnType("float(13,3)");
                b.Property(q => q.OutRodEle).HasColumnType("float(13,3)");
                b.Property(q => q.MaxInRodEle).HasColumnType("float(13,3)");
                b.Property(q => q.InRodEle).HasColumnType("float(13,3)");
                b.Property(q => q.Pressure).HasColumnType("float(13,3)");
                b.Property(q => q.DownUpSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.RodSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.MaxRodSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.MaxDownSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.MaxUpSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.Density).HasColumnType("float(13,3)");
                b.Property(q => q.MaxVertical).HasColumnType("float(13,3)");
                b.Property(q => q.XDipangle).HasColumnType("float(13,3)");
                b.Property(q => q.YDipangle).HasColumnType("float(13,3)");
                b.Property(q => q.SegmentAge).HasColumnType("float(13,3)");
                b.Property(q => q.SegmentDensity).HasColumnType("float(13,3)");
            });
            // Client rows keep coordinates at a much finer precision than the measurement columns
            // of the other two tables.
            builder.Entity<Clients.MixingPileClient>(b =>
            {
                b.ToTable(MixingPileDbProperties.DbTablePrefix + "MixingPileClients", MixingPileDbProperties.DbSchema);
                b.ConfigureByConvention();
                b.HasIndex(u => u.Id);
                b.HasIndex(u => u.TenantId);
                // The IsDeleted index covers the soft-delete column that the convention mapping
                // added.
                b.HasIndex(u => u.IsDeleted);
                // FLOAT(20,10) allows 10 digits before the point and 10 after. A latitude of
                // 31.2304167 fits with its full fraction kept.
                b.Property(q => q.Lat).HasColumnType("float(20,10)");
                b.Property(q => q.Lng).HasColumnType("float(20,10)");

            });
            // Record columns follow the same pattern as the detail table. Any new decimal property
            // that needs fixed scale must be given its own HasColumnType line here.
            builder.Entity<Records.MixingPileRecord>(b =>
            {
                b.ToTable(MixingPileDbProperties.DbTablePrefix + "MixingPileRecords", MixingPileDbProperties.DbSchema);
                b.ConfigureByConvention();
                b.HasIndex(u => u.Id);
                b.HasIndex(u => u.TenantId);
                b.HasIndex(u => u.EquipmentId);
                b.HasIndex(u => u.Name);
                b.HasIndex(u => u.BeginTime);
                b.HasIndex(u => u.AlarmState);
                b.HasIndex(u => u.CloseState);
                // Every listed measurement, speed, coordinate and design value here shares the
                // three-decimal type.
                b.Property(q => q.EmptyStirDepth).HasColumnType("float(13,3)");
                b.Property(q => q.WaterCementRatio).HasColumnType("float(13,3)");
                b.Property(q => q.SumDepth2).HasColumnType("float(13,3)");
                b.Property(q => q.SumDepth).HasColumnType("float(13,3)");
                b.Property(q => q.AverageDown).HasColumnType("float(13,3)");
                b.Property(q => q.AverageDown1).HasColumnType("float(13,3)");
                b.Property(q => q.AverageDown3).HasColumnType("float(13,3)");
                b.Property(q => q.AverageUp).HasColumnType("float(13,3)");
                b.Property(q => q.AverageUp2).HasColumnType("float(13,3)");
                b.Property(q => q.AverageUp4).HasColumnType("float(13,3)");
                b.Property(q => q.SumPulpvolume).HasColumnType("float(13,3)");
                b.Property(q => q.AveragePulpvolume).HasColumnType("float(13,3)");
                b.Property(q => q.SumAshquantity).HasColumnType("float(13,3)");
                b.Property(q => q.AverageAshquantity).HasColumnType("float(13,3)");
                b.Property(q => q.MaxVertical).HasColumnType("float(13,3)");
                b.Property(q => q.MaxOutRodEle).HasColumnType("float(13,3)");
                b.Property(q => q.EndCurrent).HasColumnType("float(13,3)");
                b.Property(q => q.Belowpath).HasColumnType("float(13,3)");
                b.Property(q => q.PilecoorX).HasColumnType("float(13,3)");
                b.Property(q => q.PilecoorY).HasColumnType("float(13,3)");
                b.Property(q => q.BelowCement).HasColumnType("float(13,3)");
                b.Property(q => q.DownSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.Length).HasColumnType("float(13,3)");
                b.Property(q => q.Pilespacing).HasColumnType("float(13,3)");
                b.Property(q => q.UpSpeed).HasColumnType("float(13,3)");
                b.Property(q => q.DesignMAsh).HasColumnType("float(13,3)");
                b.Property(q => q.DesignMPulp).HasColumnType("float(13,3)");
                b.Property(q => q.Density).HasColumnType("float(13,3)");
                b.Property(q => q.Pressure).HasColumnType("float(13,3)");
            });

        }
    }
}
