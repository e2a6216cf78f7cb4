/*
 * Decides whether a source and target event pair differs and marks the pair as changed when it
 * does, stopping at the first difference found. Checks run in a fixed order: common properties
 * first (an equal result ends the run here), then the entity with its relations, then each
 * synchronization culture's localized content, then tags when the context asks for them, and
 * finally user-defined columns. Comparing can add an empty localization to the target for any
 * culture it lacks, so the target may be altered even when no difference is reported.
 */
using System;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Comparers
{
    public class EventComparer : EntityComparerBase<SyncEvent, IComparerContext>
    {
        public override void RunDiffer(SyncEvent source, SyncEvent target, IComparerContext context)
        {
            var areCommonPropsEqual = CompareCommon(target, source, context);
            if (areCommonPropsEqual)
                return;

            if (!CompareEntityWithRelations(target, source, context.IgnoredProperties))
            {
                SetSyncStatusChanged(target, source);
                return;
            }

            int i;

            for (i = 0; i < context.SynchronizationCultures.Count(); i++)
            {
                var locale = context.SynchronizationCultures.ElementAt(i);

                // When the target has no content for this locale, a blank one is created and
                // attached so the comparison has something to work on. A locale missing on the
                // source is skipped, which counts as equal.
                var sourceLocalization = target.TryGetLocalizedContent(locale);
                if (sourceLocalization == null)
                {
                    sourceLocalization = target.Localizations.AddNew();
                    sourceLocalization.Locale = locale.Name;
                }

                var targetLocalization = source.TryGetLocalizedContent(locale);

                if (targetLocalization != null)
                {
                    var ignoredProperties = context.IgnoredLocalizedProperties;
                    var areLocalizedContentEqual = CompareEntityWithRelations(sourceLocalization, targetLocalization,
                        ignoredProperties);

                    if (!areLocalizedContentEqual)
                    {
                        source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
                        return;
                    }
                }
            }
            
            if (context.SynchronizeTags)
            {
                var areEqualsTags = CompareEntityCollections(source.Tags.Select(tag => tag.AppTag), target.Tags.Select(tag => tag.AppTag), IgnoredPropertiesNames);
                if (!areEqualsTags)
                {
                    source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
                    return;
                }

            }

            var sameColumnData = !CheckColumns(source, target);
            if (sameColumnData)
                return;

            source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
        }
    }
}
