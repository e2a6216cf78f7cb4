/*
 * Holds descriptor collections keyed by group id and evicts the least recently used groups so that
 * the total number of descriptors stays at or below a limit, which is 200 by default. The limit
 * counts descriptors, not groups. priorityList orders ids from most recently added or read at the
 * front to least recently used at the back, and eviction removes ids from the back. Changes run
 * under a lock on the instance, which SyncRoot exposes so that callers can lock the same object.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Util
{
    public class GroupItemCache
    {
        #region Members

        private int groupItemCacheSize = 200;
        /// <summary>
        /// Running sum of the Count of every cached collection, kept in step by AddItems and
        /// RemoveItems.
        /// </summary>
        private int groupItemCount = 0;
        private Dictionary<int, DataPointDescriptorCollection> cache = new Dictionary<int, DataPointDescriptorCollection>();
        /// <summary>
        /// Holds the same ids as cache, once each, with the most recently used at index 0.
        /// </summary>
        private List<int> priorityList = new List<int>();
        #endregion

        #region Ctors

        public GroupItemCache()
        {
        }

        public GroupItemCache(int cacheSize)
        {
            groupItemCacheSize = cacheSize;
        }
        #endregion

        #region Properties

        public int GroupItemCacheSize
        {
            get
            {
                return groupItemCacheSize;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                lock (this)
                {
                    groupItemCacheSize = value;
                    // Lowering the limit evicts at once: with 150 descriptors cached and a new
                    // limit of 100, groups are removed from the back until 100 or fewer remain.
                    AdjustCacheSizeToLimit();
                }
            }
        }

        public int GroupitemCount
        {
            get 
            { 
                return groupItemCount; 
            }
        }

        public int GroupCount
        {
            get
            {
                return cache.Count;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region Get/Try/Add/Remove

        public DataPointDescriptorCollection TryGetItems(int groupId)
        {
            lock (this)
            {
                DataPointDescriptorCollection ret;
                if (cache.TryGetValue(groupId, out ret))
                {
                    // A hit moves the group to the front, so reading a group protects it from
                    // eviction.
                    RaisePriority(groupId);
                    return ret;
                }
                return null;
            }
        }

        public void AddItems(IDataPointGroup group)
        {
            AddItems(group.GroupId, group.DataPointDescriptors, false);
        }

        public void AddItems(IDataPointGroup group, bool replace)
        {
            AddItems(group.GroupId, group.DataPointDescriptors, replace);
        }

        public void AddItems(int groupId, DataPointDescriptorCollection descriptors)
        {
            AddItems(groupId, descriptors, false);
        }


        public void AddItems(int groupId, DataPointDescriptorCollection descriptors, bool replace)
        {
            lock (this)
            {
                if (replace)
                {
                    // Without replace, an id already in the cache makes Dictionary.Add throw
                    // before the count or priorityList change.
                    RemoveItems(groupId);
                }
                cache.Add(groupId, descriptors);
                groupItemCount = groupItemCount + descriptors.Count;
                priorityList.Insert(0, groupId);
                if (groupItemCount > GroupItemCacheSize)
                {
                    // Example with a limit of 200: adding A with 120 descriptors and then B with
                    // 100 gives 220, so A, at the back, is removed, leaving 100. A single group
                    // larger than the limit is removed last, after all the others, which leaves
                    // the cache empty.
                    AdjustCacheSizeToLimit();
                }
            }

        }

        /// <summary>
        /// Callers already hold the lock. Because each removal lowers the count, the loop ends once
        /// the total fits the limit.
        /// </summary>
        private void AdjustCacheSizeToLimit()
        {
            while (groupItemCount > GroupItemCacheSize)
            {
                RemoveItems(priorityList[priorityList.Count - 1]);
            }
        }

        public bool RemoveItems(int groupId)
        {
            lock (this)
            {
                DataPointDescriptorCollection existingCollection;
                if (cache.TryGetValue(groupId, out existingCollection))
                {
                    cache.Remove(groupId);
                    priorityList.Remove(groupId);
                    groupItemCount -= existingCollection.Count;
                    return true;
                }
                return false;
            }
        }

        public void Clear()
        {
            lock (this)
            {
                priorityList.Clear();
                cache.Clear();
                groupItemCount = 0;
            }
            
        }

        public bool ContainsItems(int groupId)
        {
            lock (this)
            {
                return cache.ContainsKey(groupId);
            }
        }
        #endregion
        /// <summary>
        /// Callers must hold the lock; Remove followed by Insert moves the id to the front.
        /// </summary>
        private void RaisePriority(int groupId)
        {
            priorityList.Remove(groupId);
            priorityList.Insert(0, groupId);
        }
    }
}
