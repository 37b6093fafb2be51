// Stand-in for the ABP package Volo.Abp.EntityFrameworkCore, which no registry serves here: the base
// of the module's repositories. A write saves at once; there is no unit of work beyond the scope.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : IEfCoreDbContext
    where TEntity : class
{
    private readonly IDbContextProvider<TDbContext> _dbContextProvider;

    public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
    {
        _dbContextProvider = dbContextProvider;
    }

    /// <summary>
    /// The scope that resolved the repository; AddRepository sets it.
    /// </summary>
    public IServiceProvider ServiceProvider { get; set; }

    public IDataFilter DataFilter => ServiceProvider.GetRequiredService<IDataFilter>();

    public EfCoreAsyncQueryableExecuter AsyncExecuter { get; } = new();

    public async Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
    }

    public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
    {
        return GetQueryableAsync();
    }

    /// <summary>
    /// The first entity that matches the predicate, or null.
    /// </summary>
    public async Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = true)
    {
        var queryable = includeDetails ? await WithDetailsAsync() : await GetQueryableAsync();
        return await queryable.FirstOrDefaultAsync(predicate);
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        var dbContext = await _dbContextProvider.GetDbContextAsync();
        dbContext.Set<TEntity>().Add(entity);
        await dbContext.SaveChangesAsync();
        return entity;
    }

    public async Task DeleteAsync(TEntity entity)
    {
        var dbContext = await _dbContextProvider.GetDbContextAsync();
        dbContext.Set<TEntity>().Remove(entity);
        await dbContext.SaveChangesAsync();
    }
}

/// <summary>
/// Runs a query asynchronously through EF Core.
/// </summary>
public class EfCoreAsyncQueryableExecuter
{
    public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable)
    {
        return EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(queryable);
    }
}
