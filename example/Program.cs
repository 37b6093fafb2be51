using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.Records;

// Plays the ABP host that loads the module: creates the schema, stores a device and a pile record
// through their repositories and prints what the two lookups return.
using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(
    options => options.Configuration.BasePath = AppContext.BaseDirectory);
await application.InitializeAsync();
var run = DateTime.Now.ToString("HHmmss");
using (var scope = application.ServiceProvider.CreateScope())
{
    await scope.ServiceProvider.GetRequiredService<MixingPileDbContext>().Database.EnsureCreatedAsync();
    await scope.ServiceProvider.GetRequiredService<IMixingPileClientRepository>().InsertAsync(
        new MixingPileClient { Code = "RIG-" + run, Lat = 30.2741, Lng = 120.1551 });
    await scope.ServiceProvider.GetRequiredService<IMixingPileRecordRepository>().InsertAsync(new MixingPileRecord
    {
        Name = "Pile " + run, PiledriverNo = "PD-01", PileNo = run, BeginTime = DateTime.Now,
        HavestTimestamp = DateTime.Now, SumDepth = 12.34567, AveragePulpvolume = 0.0625
    });
}

// A new scope, so the lookups read what the database stored.
using (var scope = application.ServiceProvider.CreateScope())
{
    var client = await scope.ServiceProvider.GetRequiredService<IMixingPileClientRepository>().GetAsync("RIG-" + run);
    Console.WriteLine($"Device {client.Code} ({client.Id}) at {client.Lat}, {client.Lng}");
    var record = await scope.ServiceProvider.GetRequiredService<IMixingPileRecordRepository>().GetAsync("PD-01", run);
    Console.WriteLine($"Record {record.Name}: driver {record.PiledriverNo}, pile {record.PileNo}, " +
        $"depth {record.SumDepth}, pulp {record.AveragePulpvolume}, harvested {record.HavestTimestamp:s}");
}

/// <summary>
/// The host's start module: loads the EF Core module and picks MariaDB through Pomelo.
/// </summary>
[DependsOn(typeof(MixingPileEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.Configure(c =>
            c.DbContextOptions.UseMySql(c.ConnectionString, new MariaDbServerVersion(new Version(10, 11)))));
    }
}
