using RENLEZA.Core.DataAccess.Synchronization.Contex;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Provides and interface for an object to perform deferences on to entities.
    /// </summary>
    /// <typeparam name="TEntity">The type of entity to edit..</typeparam>
    public interface IEntityDiffer<in TEntity , in TContext> where TContext : IComparerContext
    {
        void RunDiffer(TEntity source, TEntity target,  TContext context);
    }
}
