namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Provides an interface for a object that creates the differance between the provided entity providers.
    /// </summary>
    /// <typeparam name="TTarget">The type of target entity provider</typeparam>
    /// <typeparam name="TSource">The type of the source entity provier</typeparam>
    public interface IDiffer<in TTarget, in TSource> 
        where TSource : IEntityProvider
        where TTarget : IWriteableEntityProvider
    {
        /// <summary>
        /// Runs the differ.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="source">The source.</param>
        void RunDiffer(TTarget target, TSource source);
    }
}
