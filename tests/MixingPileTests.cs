/*
 * Checks the module end to end through the example's ExampleModule host. The tests cover the
 * dependency registrations, the created tables and column types, which connection string the
 * context gets, the device and pile-record lookups, and a store-read-delete round trip for each
 * entity. xUnit makes a new instance for each test, and InitializeAsync gives each one a fresh
 * application whose configuration holds only the given settings, on an emptied and recreated
 * database. Writes and reads run in separate service scopes, each with its own scoped DbContext,
 * so a read shows what the database stored rather than objects the context already tracks.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.MixingPile.Clients;
using Zalvotia.Ics.MixingPile.EntityFrameworkCore;
using Zalvotia.Ics.MixingPile.Records;

namespace Zalvotia.Ics.MixingPile.Tests;

/// <summary>
/// Runs through the example's host module on the MariaDB that .ci/mariadb starts, in a database
/// made anew for each test.
/// </summary>
public class MixingPileTests : IAsyncLifetime
{
    /// <summary>
    /// The prefix ends in "Database=", so appending a name picks the database: mixingpile_tests,
    /// host or own.
    /// </summary>
    private const string Server = "Server=localhost;User=mixingpile;Password=mixingpile;Database=";

    private IAbpApplicationWithInternalServiceProvider _application;

    public async Task InitializeAsync()
    {
        // Only Default is given, so the context falls back to it, as the connection string test
        // expects.
        _application = Start(("Default", Server + "mixingpile_tests"));
        using var scope = _application.ServiceProvider.CreateScope();
        var database = Get<MixingPileDbContext>(scope).Database;
        // Dropping the database first removes rows and tables left by an earlier test. Counts and
        // Assert.Single then start from empty, and the schema matches the current model.
        await database.EnsureDeletedAsync();
        await database.EnsureCreatedAsync();
    }

    public Task DisposeAsync()
    {
        _application.Dispose();
        return Task.CompletedTask;
    }

    private static IAbpApplicationWithInternalServiceProvider Start(params (string Name, string Value)[] connectionStrings)
    {
        // Keys take the ConnectionStrings:Name form that GetConnectionString reads; for example,
        // ("MixingPile", x) becomes ConnectionStrings:MixingPile.
        var settings = connectionStrings.ToDictionary(c => "ConnectionStrings:" + c.Name, c => c.Value);
        settings["Abp:Telemetry:IsEnabled"] = "false";
        // ReplaceConfiguration swaps the host configuration for this in-memory one, so only the
        // given connection strings and the telemetry switch apply.
        var application = AbpApplicationFactory.Create<ExampleModule>(options =>
            options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(settings).Build()));
        application.Initialize();
        return application;
    }

    private static T Get<T>(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<T>();

    private static async Task<int> CountAsync<TEntity>(IRepository<TEntity, Guid> repository) where TEntity : class
    {
        // Counts through WithDetailsAsync, so the tenant query filter applies just as it does for
        // any caller of the repository.
        return await (await repository.WithDetailsAsync()).CountAsync();
    }

    [Fact]
    public void ModuleStart_ResolvesTheContextAndTheNamedRepositories()
    {
        using var scope = _application.ServiceProvider.CreateScope();
        // AddAbpDbContext also registers the context under its interfaces that extend
        // IEfCoreDbContext.
        Assert.IsType<MixingPileDbContext>(Get<IMixingPileDbContext>(scope));
        foreach (var (repositoryInterface, entity, repository) in new[]
        {
            (typeof(IMixingPileRecordRepository), typeof(MixingPileRecord), typeof(MixingPileRecordRepository)),
            (typeof(IMixingPileDetailRepository), typeof(MixingPileDetail), typeof(MixingPileDetailRepository)),
            (typeof(IMixingPileHeartBeatRepository), typeof(MixingPileHeartBeat), typeof(MixingPileHeartBeatRepository)),
            (typeof(IPileRealTimeDataRepository), typeof(PileRealTimeData), typeof(PileRealTimeDataRepository)),
            (typeof(IMixingPileDataRepository), typeof(MixingPileData), typeof(MixingPileDataRepository)),
            (typeof(IMixingPileClientRepository), typeof(MixingPileClient), typeof(MixingPileClientRepository)),
        })
        {
            Assert.IsType(repository, scope.ServiceProvider.GetRequiredService(repositoryInterface));
            // AddRepository registers the class under every interface it implements, so the
            // generic IRepository of the entity yields the same class. StoreReadAndDeleteAsync
            // depends on this.
            Assert.IsType(repository, scope.ServiceProvider.GetRequiredService(typeof(IRepository<,>).MakeGenericType(entity, typeof(Guid))));
        }
    }

    [Fact]
    public async Task Schema_CreatesEveryMappedTableWithItsColumnTypes()
    {
        using var scope = _application.ServiceProvider.CreateScope();
        var database = Get<MixingPileDbContext>(scope).Database;
        // EF Core's scalar SqlQuery reads a column named Value, and DATABASE() limits the result
        // to the test database.
        var tables = await database.SqlQuery<string>(
            $"SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").ToListAsync();
        // Sorting makes the check independent of the order information_schema returns; AbpSettings
        // comes from the setting management mapping.
        Assert.Equal(new[] { "AbpSettings", "IcsMixingPileClients", "IcsMixingPileData", "IcsMixingPileHeartbeats",
            "IcsPileDetails", "IcsRealTimeData", "IcsRecords" }, tables.Order());
        var columns = await database.SqlQuery<string>(
            $"SELECT CONCAT(TABLE_NAME, '.', COLUMN_NAME, ' ', COLUMN_TYPE) AS Value FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()").ToListAsync();
        // Three decimals here are why the storage test reads 1.23456 back as 1.235.
        Assert.Contains("IcsRecords.SumDepth float(13,3)", columns);
        Assert.Contains("IcsRecords.HavestTimestamp bigint(20)", columns);
        Assert.Contains("IcsPileDetails.StartTime bigint(20)", columns);
        Assert.Contains("IcsMixingPileClients.Lat float(20,10)", columns);
    }

    [Fact]
    public void ConnectionString_IsTheMixingPileOneElseTheDefault()
    {
        // Starts a separate application with only these connection strings and returns the
        // database named in the context's connection string, without opening it.
        string DatabaseOf(params (string, string)[] connectionStrings)
        {
            using var application = Start(connectionStrings);
            using var scope = application.ServiceProvider.CreateScope();
            return Get<MixingPileDbContext>(scope).Database.GetDbConnection().Database;
        }

        // With both present, the MixingPile connection string wins over Default.
        Assert.Equal("own", DatabaseOf(("Default", Server + "host"), ("MixingPile", Server + "own")));
        Assert.Equal("host", DatabaseOf(("Default", Server + "host")));
    }

    [Fact]
    public async Task DeviceLookup_FindsADeviceOfAnyTenantAndLeavesTheFilterOn()
    {
        var tenantId = Guid.NewGuid();
        using var scope = _application.ServiceProvider.CreateScope();
        var clients = Get<IMixingPileClientRepository>(scope);
        var currentTenant = Get<ICurrentTenant>(scope);
        // The host is current, but TenantId is set explicitly to another tenant.
        await clients.InsertAsync(new MixingPileClient { TenantId = tenantId, Code = "RIG-7" });

        // The host context has the filter on, so a row with a non-null TenantId stays hidden.
        Assert.Equal(0, await CountAsync(clients));
        using (currentTenant.Change(Guid.NewGuid()))
        {
            Assert.Equal(0, await CountAsync(clients));
            Assert.Equal(tenantId, (await clients.GetAsync("RIG-7")).TenantId);
            Assert.Null(await clients.GetAsync("RIG-8"));
            // The count is still 0 after both lookups, which shows that GetAsync left the tenant
            // filter on for the scope.
            Assert.Equal(0, await CountAsync(clients));
        }
        using (currentTenant.Change(tenantId))
        {
            // Only the owning tenant sees the row.
            Assert.Equal(1, await CountAsync(clients));
        }
    }

    [Fact]
    public async Task PileRecordLookup_NeedsBothNumbersToMatch()
    {
        using var scope = _application.ServiceProvider.CreateScope();
        var records = Get<IMixingPileRecordRepository>(scope);
        // Each pair shares one number with another pair, so only a match on both numbers picks a
        // single record.
        foreach (var (piledriverNo, pileNo) in new[] { ("PD-1", "P-1"), ("PD-1", "P-2"), ("PD-2", "P-1") })
        {
            await records.InsertAsync(new MixingPileRecord { PiledriverNo = piledriverNo, PileNo = pileNo, Name = piledriverNo + pileNo });
        }

        Assert.Equal("PD-1P-2", (await records.GetAsync("PD-1", "P-2")).Name);
        Assert.Equal("PD-2P-1", (await records.GetAsync("PD-2", "P-1")).Name);
        // PD-2 and P-2 are each stored, but never together.
        Assert.Null(await records.GetAsync("PD-2", "P-2"));
    }

    [Fact]
    public async Task Storage_EachRepositoryInsertsListsAndDeletes()
    {
        // DateTime equality compares ticks only, so the value read back counts as equal whatever
        // Kind it comes with.
        var harvested = new DateTime(2026, 5, 1, 8, 30, 15, DateTimeKind.Utc);
        var record = await StoreReadAndDeleteAsync(new MixingPileRecord { SumDepth = 1.23456, HavestTimestamp = harvested });
        Assert.Equal(1.235, record.SumDepth, 1e-6);
        Assert.Equal(harvested, record.HavestTimestamp);
        Assert.Equal(30.5, (await StoreReadAndDeleteAsync(new MixingPileClient { Code = "RIG-1", Lat = 30.5 })).Lat);
        await StoreReadAndDeleteAsync(new PileRealTimeData { PileNo = "P-1", RecordTime = harvested });
        await StoreReadAndDeleteAsync(new MixingPileData());

        var detail = new MixingPileDetail { Depth = 2.0004, StartTime = harvested };
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IMixingPileDetailRepository>(scope).InsertAsync(detail);
            // detail.Id is read after InsertAsync has added the detail, so both heartbeats carry
            // the key it was stored with.
            await Get<IMixingPileHeartBeatRepository>(scope).InsertAsync(new MixingPileHeartBeat { DetailId = detail.Id, StartTime = harvested });
            await Get<IMixingPileHeartBeatRepository>(scope).InsertAsync(new MixingPileHeartBeat { DetailId = detail.Id, StartTime = harvested });
        }
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var details = Get<IMixingPileDetailRepository>(scope);
            var stored = Assert.Single(await (await details.WithDetailsAsync()).ToListAsync());
            Assert.Equal(2.0, stored.Depth, 1e-6);
            Assert.Equal(harvested, stored.StartTime);
            Assert.Equal(2, await CountAsync(Get<IMixingPileHeartBeatRepository>(scope)));
            // Deleting the detail is expected to take both heartbeats with it, which the zero
            // count below checks.
            await details.DeleteAsync(stored);
            Assert.Equal(0, await CountAsync(details));
            Assert.Equal(0, await CountAsync(Get<IMixingPileHeartBeatRepository>(scope)));
        }
    }

    /// <summary>
    /// Inserts the entity in one scope, then in another lists it through the repository, deletes it
    /// and returns what was read.
    /// </summary>
    private async Task<TEntity> StoreReadAndDeleteAsync<TEntity>(TEntity entity) where TEntity : Entity<Guid>
    {
        // The insert scope is disposed before reading, so its DbContext and the entity it tracks
        // are gone.
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IRepository<TEntity, Guid>>(scope).InsertAsync(entity);
        }
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var repository = Get<IRepository<TEntity, Guid>>(scope);
            // Single needs the table empty beforehand; the recreated database and the delete below
            // keep it so for later calls.
            var stored = Assert.Single(await (await repository.WithDetailsAsync()).ToListAsync());
            await repository.DeleteAsync(stored);
            Assert.Equal(0, await CountAsync(repository));
            return stored;
        }
    }
}
