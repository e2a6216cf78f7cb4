namespace RENLEZA.Core.DataAccess.Synchronization
{
    using System;

    /// <summary>
    /// Specifies methods for matching entities which extended <see cref="ISynchronizable{T}"/>.
    /// </summary>
    /// <typeparam name="TTarget">The type of the target data.</typeparam>
    /// <typeparam name="TSource">The type of the source data.</typeparam>
    public abstract class Matcher<TTarget, TSource> : IDiffer<TTarget, TSource> where TTarget : class, IWriteableEntityProvider where TSource : class, IEntityProvider
    {
        /// <summary>
        /// Matches the target with source data.
        /// </summary>
        /// <param name="target">The target data entity provider.</param>
        /// <param name="source">The source data entity provider.</param>
        public abstract void RunDiffer(TTarget target, TSource source);

        /// <summary>
        /// Links the entities by assigning the <paramref name="target"/> entity to the <see cref="ISynchronizable{T}.SyncItem"/> property
        /// of <paramref name="source"/> entity and vice versa. 
        /// </summary>
        /// <typeparam name="T">The type of the entities being linked.</typeparam>
        /// <param name="source">The entity being source of the diff.</param>
        /// <param name="target">The entity being target of the diff.</param>
        /// <exception cref="InvalidOperationException">Both parameters cannot be null.</exception>
        protected void LinkEntities<T>(ISynchronizable<T> source, ISynchronizable<T> target) where T : class
        {   
            if (source == null && target == null)
            {
                throw new InvalidOperationException("Only one parameter can be null.");    
            }

            if (source == null)
            {
                target.SyncItem = default(T);
                return;
            }

            if (target == null)
            {
                source.SyncItem = default(T);
                return;
            }

            source.SyncItem = (T)target;
            target.SyncItem = (T)source;
        }
    }
}
