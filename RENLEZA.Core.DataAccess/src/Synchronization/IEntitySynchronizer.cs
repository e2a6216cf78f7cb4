using RENLEZA.Core.DataAccess.Synchronization.Contex;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Provides an interface for an object to synchronize an entity with a target.
    /// </summary>
    public interface IEntitySynchronizer<in TEntity, in TContext, in TTarget> 
        where TContext : ISynchronizerContext
        where TTarget:IWriteableEntityProvider
    {
        /// <summary>
        /// Runs the synchronization, making the target location the same as the source location according to the context.
        /// </summary>
        /// <param name="sourceEntity">The entity in the source location.</param>
        /// <param name="targetEntity">The entity in the target location.</param>
        /// <param name="targetProvider">The target.</param>
        /// <param name="context">The context.</param>
        void RunSynchronization(TEntity sourceEntity, TEntity targetEntity, TTarget targetProvider, TContext context);
    }
}
