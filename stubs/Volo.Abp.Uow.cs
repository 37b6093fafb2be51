// Stand-in for the ABP package Volo.Abp.Uow, which no registry serves here: the DbContext provider of
// the repositories, which hands on the DbContext of the current service scope.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Uow;

public class UnitOfWorkDbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
{
    private readonly IServiceProvider _serviceProvider;

    public UnitOfWorkDbContextProvider(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public Task<TDbContext> GetDbContextAsync()
    {
        return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
    }
}
