/*
 * Lets a group fetch its data point descriptors from the CTDataHandler the first time they are
 * read, not when the group is built. ChildDataPointCount is filled from a count query, so the
 * group can say whether it is empty without loading anything. A ReaderWriterLockSlim guards the
 * descriptor list: many threads can read at once, and only one at a time can run the load.
 */
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.Platform;
using System;
using System.Threading;
using System.Xml.Serialization;
namespace RENLEZA.Core.DataAccess.Components
{
    [Serializable]
    [XmlRoot(ElementName = "group")]
    public class LazyLoadingDataPointGroup : DataPointGroup
    {
        public override bool IsEmpty
        {
            get
            {
                try
                {
                    _descriptorsLock.EnterReadLock();
                    // A known count answers without touching the descriptors, so checking
                    // emptiness never starts a load. When the count is null, the base check is
                    // used instead.
                    if (ChildDataPointCount != null)
                    {
                        return ChildDataPointCount == 0 && ChildGroups.Count == 0;
                    }

                    return base.IsEmpty;
                }
                finally
                {
                    _descriptorsLock.ExitReadLock();
                }
            }
        }
        public override DataPointDescriptorCollection DataPointDescriptors
        {
            get
            {
                DataPointDescriptorCollection answer;

                try
                {
                    _descriptorsLock.EnterUpgradeableReadLock();
                    // A null count compares as not greater than zero, so a group with no known
                    // count never loads. The upgradeable lock lets only one thread at a time reach
                    // the write lock and fill the list.
                    if (ChildDataPointCount > 0 && Descriptors.Count == 0)
                    {
                        try
                        {
                            _descriptorsLock.EnterWriteLock();

                            Descriptors.AddRange(_dataHandler.GetDataPoints(GroupId));
                        }
                        finally
                        {
                            _descriptorsLock.ExitWriteLock();
                        }
                    }
                    answer = Descriptors;
                }
                finally
                {
                    _descriptorsLock.ExitUpgradeableReadLock();
                }

                return answer;
            }
        }
        private readonly ReaderWriterLockSlim _descriptorsLock = new ReaderWriterLockSlim();
        public int? ChildDataPointCount { get; set; }
        private CTDataHandler _dataHandler;

        public LazyLoadingDataPointGroup(CTDataHandler dataHandler)
        {
            _dataHandler = dataHandler;
        }
    }
}
