namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Provides an interface for an object to synchronize entires between different objects. 
    /// </summary>
    /// <typeparam name="TTarget">The target type.</typeparam>
    /// <typeparam name="TSource">The source type.</typeparam>
    public interface ISynchronizer<in TSource, in TTarget>
        where TSource : IEntityProvider
        where TTarget : IWriteableEntityProvider
    {
        void SynchronizeProviders(TSource source, TTarget target);
    }
}
