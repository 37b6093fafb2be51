// Stand-in for the ABP package Volo.Abp.Ddd.Domain, which no registry serves here: the repository
// interface, with the members that its callers use.
using System.Linq;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : class
{
    /// <summary>
    /// Stores the entity at once.
    /// </summary>
    Task<TEntity> InsertAsync(TEntity entity);

    /// <summary>
    /// The entities with the details that the repository loads for them.
    /// </summary>
    Task<IQueryable<TEntity>> WithDetailsAsync();

    /// <summary>
    /// Deletes the entity at once.
    /// </summary>
    Task DeleteAsync(TEntity entity);
}
