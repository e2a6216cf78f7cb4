using System.Collections.Generic;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.Core.DataAccess.Synchronization;
using System;


namespace RENLEZA.Core.DataAccess.Util
{
    /// <summary>
    /// Contains util methods related to the tags
    /// </summary>
    static public class TagUtil
    {
        public static IEnumerable<string> SplitTagValueList(string tagList)
        {
            return tagList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void DeleteTagDeclaration(AppTagEntity tagDeclaration, IDataEntityProvider dataProvider, IEventEntityProvider eventProvider)
        {
            tagDeclaration.IsDeleted = true;

            if (dataProvider != null)
            {
                foreach (var rootGroup in dataProvider.GetRootGroups())
                    TagUtil.RemoveGroupTag(rootGroup, tagDeclaration, false, false);
            }

            if (eventProvider != null)
            {
                foreach (var @event in eventProvider.GetEvents())
                {
                    var eventTag = (EventTagEntity)@event.TryGetTag(tagDeclaration);
                    
                    if (eventTag != null)
                        @event.Tags.Remove(eventTag);
                }
            }
        }

        /// <summary>
        /// Removes the group tag.
        /// </summary>
        /// <param name="changedGroup">The changed group.</param>
        /// <param name="removedTag">The removed tag.</param>
        /// <param name="bubbleChange">if set to <c>true</c> [bubble change].</param>
        /// <param name="markAsDeleted">if set to <c>true</c> it will mark the tag as deleted (will be removed on update).</param>
        static public void RemoveGroupTag(GroupEntity changedGroup, AppTagEntity removedTag, bool bubbleChange, bool markAsDeleted)
        {
            var appTagEntity = changedGroup.TryGetTag(removedTag);

            if (appTagEntity != null)
            {
                if (markAsDeleted)
                {
                    appTagEntity.IsDeleted = true;
                }
                else
                {
                    changedGroup.Tags.Remove((GroupTagEntity)appTagEntity);
                }
            }

            foreach (var dataPoint in changedGroup.DataPoints)
            {
                appTagEntity = dataPoint.TryGetTag(removedTag);

                if (appTagEntity != null)
                {
                    if (markAsDeleted)
                    {
                        appTagEntity.IsDeleted = true;
                    }
                    else
                    {
                        dataPoint.Tags.Remove((DataPointTagEntity)appTagEntity);
                    }
                }
            }

            foreach (var group in changedGroup.ChildGroups)
            {
                RemoveGroupTag(group, removedTag, false, markAsDeleted);
            }

            if (bubbleChange && changedGroup.ParentGroup != null)
                BubbleTagRemoval(changedGroup.ParentGroup, removedTag);
        }

        /// <summary>
        /// Removes the data point tag.
        /// </summary>
        /// <param name="changedPoint">The changed point.</param>
        /// <param name="removedTag">The removed tag.</param>
        /// <param name="bubbleChange">if set to <c>true</c> [bubble change].</param>
        static public void RemoveDataPointTag(DataPointEntity changedPoint, AppTagEntity removedTag, bool bubbleChange)
        {
            var pacTagEntity = changedPoint.TryGetTag(removedTag);

            if (pacTagEntity != null)
                pacTagEntity.IsDeleted = true;

            if (bubbleChange && changedPoint.ParentGroup != null)
                BubbleTagRemoval(changedPoint.ParentGroup, removedTag);
        }

        /// <summary>
        /// Removes the event tag.
        /// </summary>
        /// <param name="changedEvent">The event.</param>
        /// <param name="removedTag">The removed tag.</param>
        static public void RemoveEventTag(EventEntity changedEvent, AppTagEntity removedTag)
        {
            var pacTagEntity = changedEvent.TryGetTag(removedTag);

            if (pacTagEntity != null)
                pacTagEntity.IsDeleted = true;
        }

        /// <summary>
        /// Sets the group tag.
        /// </summary>
        /// <param name="changedGroup">The changed group.</param>
        /// <param name="appTagEntity">The pac tag entity.</param>
        /// <param name="bubbleChange">if set to <c>true</c> [bubble change].</param>
        static public GroupTagEntity SetGroupTag(GroupEntity changedGroup, AppTagEntity appTagEntity, bool bubbleChange)
        {
            var tagEntity = (GroupTagEntity)changedGroup.TryGetTag(appTagEntity);

            if (tagEntity != null)
            {
                tagEntity.IsDeleted = false;
                tagEntity.IsImplicit = false;
            }
            else
                tagEntity = new GroupTagEntity { AppTag = appTagEntity, Group = changedGroup };

            foreach (var dp in changedGroup.DataPoints)
            {
                var p = dp.TryGetTag(appTagEntity);

                if (p != null)
                    p.IsDeleted = false;
                else
                    dp.Tags.Add(new DataPointTagEntity { AppTag = appTagEntity, DataPoint = dp});
            }

            foreach (var group in changedGroup.ChildGroups)
            {
                SetGroupTag(group, appTagEntity, false);
            }

            if (bubbleChange && changedGroup.ParentGroup != null)
                BubbleAddedTag(changedGroup.ParentGroup, appTagEntity);

            return tagEntity;
        }

        /// <summary>
        /// Sets the data point tag.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="appTagEntity">The pac tag entity.</param>
        /// <param name="bubbleChange">if set to <c>true</c> [bubble change].</param>
        static public DataPointTagEntity SetDataPointTag(DataPointEntity point, AppTagEntity appTagEntity, bool bubbleChange)
        {
            if (point == null)
                throw new ArgumentNullException("point");

            if (appTagEntity == null)
                throw new ArgumentNullException("appTagEntity");

            var pacTagEntity = (DataPointTagEntity)point.TryGetTag(appTagEntity);

            if (pacTagEntity != null)
            {
                pacTagEntity.IsDeleted = false;
            }
            else
                pacTagEntity = new DataPointTagEntity { AppTag = appTagEntity, DataPoint = point };
                

            if (bubbleChange && point.ParentGroup != null)
                BubbleAddedTag(point.ParentGroup, appTagEntity);

            return pacTagEntity;
        }

        /// <summary>
        /// Sets the event tag.
        /// </summary>
        /// <param name="eventEntity">The event entity.</param>
        /// <param name="appTagEntity">The pac tag entity.</param>
        static public EventTagEntity SetEventTag(EventEntity eventEntity, AppTagEntity appTagEntity)
        {
            var pacTagEntity = (EventTagEntity)eventEntity.TryGetTag(appTagEntity);

            if (pacTagEntity != null)
            {
                pacTagEntity.IsDeleted = false;
            }
            else
                pacTagEntity = new EventTagEntity { AppTag = appTagEntity, Event = eventEntity };

            return pacTagEntity;
        }

        /// <summary>
        /// Bubbles the tag removal.
        /// </summary>
        /// <param name="parentEntity">The parent entity.</param>
        /// <param name="removedTag">The changed tag.</param>
        static public void BubbleTagRemoval(GroupEntity parentEntity, AppTagEntity removedTag)
        {
            if (parentEntity.HasExplicitTag(removedTag))
                return;
            
            var hasTag = parentEntity.HasChildWithTag(removedTag);

            if (hasTag) 
                return;

            var appTagEntity = parentEntity.TryGetTag(removedTag);

            if (appTagEntity != null) 
                appTagEntity.IsDeleted = true;

            if (parentEntity.ParentGroup != null)
                BubbleTagRemoval(parentEntity.ParentGroup, removedTag);
        }

        /// <summary>
        /// Bubbles the data tag addition.
        /// </summary>
        /// <param name="parentEntity">The parent entity.</param>
        /// <param name="appTagEntity">The pac tag entity.</param>
        static public void BubbleAddedTag(GroupEntity parentEntity, AppTagEntity appTagEntity)
        {
            if (parentEntity.HasTag(appTagEntity))
                return;

            var tagEntity = parentEntity.TryGetTag(appTagEntity);

            if (tagEntity != null)
            {
                tagEntity.IsDeleted = false;
                tagEntity.IsImplicit = true;
            }
            else
            {
                var newEntity = new GroupTagEntity
                {
                    AppTag = appTagEntity,
                    Group = parentEntity,
                    IsImplicit = true
                };

                parentEntity.Tags.Add(newEntity);
            }

            if (parentEntity.ParentGroup != null)
                BubbleAddedTag(parentEntity.ParentGroup, appTagEntity);
        }
    }
}
