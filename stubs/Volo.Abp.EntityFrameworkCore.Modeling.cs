// Stand-in for the ABP package Volo.Abp.EntityFrameworkCore, which no registry serves here: the
// mapping conventions of ABP's base-class properties.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>
    /// Maps the concurrency stamp of an aggregate root as a concurrency token; safe to call twice.
    /// </summary>
    public static void ConfigureByConvention(this EntityTypeBuilder b)
    {
        if (b.Metadata.ClrType.GetProperty("ConcurrencyStamp") != null)
        {
            b.Property("ConcurrencyStamp").IsConcurrencyToken().HasMaxLength(40);
        }
    }

    /// <summary>
    /// Adds to ConfigureByConvention the soft-delete flag of a full-audited entity, false by default.
    /// </summary>
    public static void ConfigureFullAuditedByConvention(this EntityTypeBuilder b)
    {
        b.ConfigureByConvention();
        b.Property("IsDeleted").IsRequired().HasDefaultValue(false);
    }
}
