using System;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Handles the synchronization of events.
    /// </summary>
    public class EventSynchronizer : TaggableEntitySynchronizerBase<SyncEvent, ISynchronizerContext, IWriteableEventEntityProvider>
    {
        private const string BothEventsAreNull = "Both source and target events are null";

        private const string SourceEventIsNullMessage
            = "Source event is null although target event '{0}' is linked to event '{1}'.";

        private const string TargetEventCanOnlyBeNull
            = "Target event can only be null if the status of source event '{0}' is set to [New].";

        private const string TargetEventIsNullMessage
            = "Target event is null although source event '{0}' is linked to event '{1}'.";

        private const string SourceEventHasNoValidReference
            = "Source event '{0}' has no valid reference link to the target item.";

        private const string TargetEventHasNoValidReference
            = "Target has no valid reference link to the source event '{0}'.";

        /// <summary>
        /// Runs the synchronization of the specified source and target events.
        /// </summary>
        /// <param name="source">The source event.</param>
        /// <param name="target">The target event.</param>
        /// <param name="targetProvider">The target provider.</param>
        /// <param name="context">The context of the synchronization.</param>
        /// <exception cref="System.ArgumentNullException">Gets thrown if context is null.</exception>
        public override void RunSynchronization(
            SyncEvent source,
            SyncEvent target,
            IWriteableEventEntityProvider targetProvider,
            ISynchronizerContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Check if it is possible to sync those events
            ValidateEventParameters(source, target);

            ColumnSynchronizer<IWriteableEntityProvider> columnSynchronizer
                = new ColumnSynchronizer<IWriteableEntityProvider>(UserDefinedColumnType.Event);
            columnSynchronizer.RunSynchronization(targetProvider, context);

            var sourceIsNewAndSynchronized = false;

            if (source != null && source.SyncStatus == SyncStatus.New)
            {
                sourceIsNewAndSynchronized = true;

                if (!context.ImportNewData) { return; }

                target = new SyncEvent
                             {
                                 QualifiedName = source.QualifiedName,
                                 SourceId = source.SourceId,
                             };

                // Add the languages of the target provider as localized languages because they are needed 
                // during local synchronization (to keep relations) and because when uploaded
                // to the server the languages are required when creating localized fields
                foreach (AppLocaleEntity language in targetProvider.GetLocales())
                {
                    EventLocalizationEntity targetLocalization = target.Localizations.AddNew();
                    targetLocalization.Locale = language.LocaleId;
                }

                // Register the source and target pair in both collections
                source.SyncItem = target;
                target.SyncItem = source;

                // Assure that the target properties are changed since the source is new
                foreach (UserDefinedColumnValue targetValue in target.ColumnsList)
                {
                    targetValue.Descriptor.SyncStatus = SyncStatus.Changed;
                }

                // Note: The code below could seem a bit confusing...
                // GroupId and GroupableField properties require 
                // the target to have the status 'Changed'. 
                // Note that the source status will differ from 
                // the target status after this is finished 
                // (just before returning to the synchronization client).
                source.SyncStatus = target.SyncStatus = SyncStatus.Changed;

                targetProvider.RegisterEvent(target);

                source.SyncStatus = target.SyncStatus = SyncStatus.Changed;
            }

            if (target != null && target.SyncStatus == SyncStatus.Local)
            {
                if (context.DeleteLocalOnly)
                {
                    target.IsDeleted = true;
                }

                return;
            }

            if (target != null)
            {
                if (target.IsDeleted && source != null)
                {
                    // If the event is in the recyclebin on both of the sync items
                    // get it out of both of the recycle bins.
                    target.IsDeleted = false;
                }

                // In case the new source created this target it is already
                // synchronized but the source check is not false so we need 
                // to ignore this if it is new.
                // If ok Synchronize the changed Properties
                if (source != null && (context.SynchronizeChangedProperties || sourceIsNewAndSynchronized))
                {
                    SynchronizeEventEntityFields(source, target, context);

                    if (context.SynchronizeTags)
                    {
                        SynchronizeTags(source, target, targetProvider);
                    }
                }
            }

            if (target != null && source != null)
            {
                source.SyncStatus = target.SyncStatus = SyncStatus.Synced;
            }
        }

        /// <summary>
        /// Recursively synchronizes the properties of the events.
        /// </summary>
        /// <param name="source">The source event to sync from.</param>
        /// <param name="target">The target event to sync to.</param>
        /// <param name="context">The context of the synchronization.</param>
        private void SynchronizeEventEntityFields(SyncEvent source, SyncEvent target, ISynchronizerContext context)
        {
            SynchronizeEntityFields(source, target, context.IgnoredProperties);

            // Update the localized content of the target
            foreach (System.Globalization.CultureInfo synchronizationCulture in context.SynchronizationCultures)
            {
                EventLocalizationEntity sourceLocalizedContent = source.TryGetLocalizedContent(synchronizationCulture);
                if (sourceLocalizedContent == null) { continue; }

                EventLocalizationEntity targetLocalizedContent 
                    = target.TryGetLocalizedContent(synchronizationCulture);
                if (targetLocalizedContent == null)
                {
                    targetLocalizedContent = target.Localizations.AddNew();
                    targetLocalizedContent.Locale = synchronizationCulture.Name;
                 }

                 SynchronizeEntityFields(
                    sourceLocalizedContent,
                    targetLocalizedContent,
                    context.IgnoredLocalizedProperties);
             }

            SynchronizeUserColumnsValues(source, target, context);
        }

        private static void ValidateEventParameters(SyncEvent source, SyncEvent target)
        {
            // If both events are null we have a major bug in the ref diff.
            if (source == null && target == null)
            {
                throw new InvalidOperationException(BothEventsAreNull);
            }

            // If the source is null and the target is not null, target should be a link to the source
            if (source == null)
            {
                // Check that the target has a reference to a source event
                if (target.SyncItem != null)
                {
                    // Internal error. Something did not work in the diff algoritm!
                    throw new ArgumentException(
                        string.Format(SourceEventIsNullMessage, target.QualifiedName, target.SyncItem.Id), 
                        "source");
                }
            }
            else if (source.SyncStatus != SyncStatus.New)
            {
                // Target can only be null if source is new
                if (target == null)
                {
                    throw new ArgumentNullException(
                        "target", 
                        string.Format(TargetEventCanOnlyBeNull, source.QualifiedName));
                }
            }

            // If the target is null and the source is not null, source should be a link to a null target
            if (target == null)
            {
                // Check that the source is linked to a target event
                if (source.SyncItem != null)
                {
                    // Internal error. Something did not work in the diff algoritm!
                    throw new ArgumentException(
                        string.Format(TargetEventIsNullMessage, source.QualifiedName, source.SyncItem.Id), 
                        "source");
                }
            }
            else if (source != null)
            {
                // Check that the source is linked to the target event with a self reference
                if (source.SyncItem == null || !ReferenceEquals(source.SyncItem, target))
                {
                    throw new InvalidOperationException(string.Format(SourceEventHasNoValidReference, source.QualifiedName));
                }

                // Check that the target has a reference to a source event
                if (target.SyncItem == null || !ReferenceEquals(target.SyncItem, source))
                {
                    throw new InvalidOperationException(string.Format(TargetEventHasNoValidReference, target.QualifiedName));
                }
            }
        }

        protected override void AddTagToEntity(ITaggableEntity target, AppTagEntity tagEntity)
        {
            TagUtil.SetEventTag((EventEntity)target, tagEntity);
        }

        protected override void RemoveTagFromEntity(ITaggableEntity target, AppTagEntity tagEntity)
        {
            TagUtil.RemoveEventTag((EventEntity)target, tagEntity);
        }
    }
}
