/*
 * Mirrors tags and user-defined column values from a source entity onto a target entity.
 * SynchronizeTags first detaches live target tags whose names the source lacks. It then resolves
 * each source tag to a tag held by the provider, creating and registering one when needed, and
 * attaches it if the target lacks that name. Subclasses perform the actual attach and detach
 * through the two abstract hooks. SynchronizeUserColumnsValues copies values between columns
 * matched by name and value type name.
 */
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public abstract class TaggableEntitySynchronizerBase<TEntity, TContext, TTarget> : EntitySynchronizerBase<TEntity, TContext, TTarget>
        where TContext : ISynchronizerContext
        where TTarget : IWriteableEntityProvider
    {
        /// <summary>
        /// Metoda dodaje tag do encji
        /// </summary>
        /// <param name="target">Encja do której ma zostac dodany tag</param>
        /// <param name="tagEntity">tag</param>
        protected abstract void AddTagToEntity(ITaggableEntity target, AppTagEntity tagEntity);
        /// <summary>
        /// Metoda usuwa tag z encji
        /// </summary>
        /// <param name="target">Encja z ktorej ma zostac usuniety tag</param>
        /// <param name="tagEntity">tag</param>
        protected abstract void RemoveTagFromEntity(ITaggableEntity target, AppTagEntity tagEntity);

        public void SynchronizeTags(ITaggableEntity source, ITaggableEntity target, IWriteableEntityProvider provider)
        {
            // A null source leaves the target untouched.
            if (source == null) return;

            // The snapshot keeps the loop valid if RemoveTagFromEntity changes target.Tags.
            var targetTags = target.Tags.Cast<IEntityTag>().ToArray();
            foreach (var deletableTag in targetTags)
            {
                // Target tags whose AppTag is deleted are kept even when the source lacks them.
                if (!deletableTag.AppTag.IsDeleted)
                {
                    var sourceDeletableTag = source.TryGetTag(deletableTag.AppTag.TagName);
                    if (sourceDeletableTag == null)
                    {
                        RemoveTagFromEntity(target, deletableTag.AppTag);
                    }
                }
            }

            foreach (IEntityTag copyingTag in source.Tags)
            {
                // A deleted source tag skips the provider lookup, so a fresh tag with the same
                // name is always created and registered.
                AppTagEntity newTag = copyingTag.AppTag.IsDeleted ? null : provider.TryGetTag(copyingTag.AppTag.TagName);

                if (newTag == null)
                {
                    newTag = CreateNewTag(copyingTag.AppTag);
                    provider.RegisterTag(newTag);
                }

                // Matching is by name, so a target that already carries "X" is not given a second
                // "X".
                var targetCopyingTag = target.TryGetTag(copyingTag.AppTag.TagName);
                if (targetCopyingTag == null)
                {
                    AddTagToEntity(target, newTag);
                }
            }
        }

        public static void SynchronizeUserColumnsValues(IUserColumnsEntity source, IUserColumnsEntity target, Contex.IComparerContext context)
        {
            // With a null source, each target column is matched against its own list and gets its
            // own value back.
            var list = source != null ? source.ColumnsList : target.ColumnsList;
            foreach (var column in target.ColumnsList)
            {
                var column1 = column;
                var scol = list.FirstOrDefault(col => col.Descriptor.Name == column1.Descriptor.Name && col.Descriptor.TypeDescriptor.ValueTypeName == column1.Descriptor.TypeDescriptor.ValueTypeName);

                // The first column with the same name and value type wins, and names listed in
                // IgnoredProperties keep their target value.
                if (scol != null && !context.IgnoredProperties.Contains(column.Descriptor.Name))
                {
                    column.SetValue(scol.GetValue());
                }
            }
        }

        private static AppTagEntity CreateNewTag(AppTagEntity appTagEntity)
        {
            // Only TagName is carried over to the new tag.
            return new AppTagEntity() { TagName = appTagEntity.TagName };
        }
    }
}
