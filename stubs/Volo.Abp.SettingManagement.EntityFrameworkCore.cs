// Stand-in for the ABP package Volo.Abp.SettingManagement.EntityFrameworkCore, which no registry
// serves here: the module and the plain settings table that it maps.
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Volo.Abp.SettingManagement.EntityFrameworkCore;

[DependsOn(typeof(AbpEntityFrameworkCoreModule))]
public class AbpSettingManagementEntityFrameworkCoreModule : AbpModule
{
}

/// <summary>
/// A setting value, stored for a provider (such as a tenant or a user) and its key.
/// </summary>
public class Setting : Entity<Guid>
{
    public string Name { get; set; }
    public string Value { get; set; }
    public string ProviderName { get; set; }
    public string ProviderKey { get; set; }
}

public static class SettingManagementDbContextModelCreatingExtensions
{
    public static void ConfigureSettingManagement(this ModelBuilder builder)
    {
        builder.Entity<Setting>(b =>
        {
            b.ToTable("AbpSettings");
            b.Property(x => x.Name).IsRequired().HasMaxLength(128);
            b.Property(x => x.Value).IsRequired().HasMaxLength(2048);
            b.Property(x => x.ProviderName).HasMaxLength(64);
            b.Property(x => x.ProviderKey).HasMaxLength(64);
        });
    }
}
