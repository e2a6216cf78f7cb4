/*
 * Keeps combined targets in a SortedList keyed by their Identification and guards it with a single
 * lock object. Add and RemoveTarget change the list inside Wrap, which holds the lock and rethrows
 * any exception as TargetInternalException; each logs the change and raises TargetListEvent while
 * still holding the lock. A removed target is disposed later on a separate task. Clear, which
 * Dispose calls, disposes every target except file-system ones at once. The kind queries return
 * copied lists of the targets that implement the online, offline or archive interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENLEZA.Core.Log;
using LansaLin.DA.TargetAccessException;

namespace DRAVEVIO.CT.PecTool.Core.Target
{
    public delegate void TargetListEventHandler(ICombinedPecTarget combinedPecTarget, TargetListEventType eventType);

    public enum TargetListEventType
    {
        Add,
        Remove
    }

    public class PecTargetList : IPecTargetList
    {
        public event TargetListEventHandler TargetListEvent;

        /// <summary>
        /// This one lock is taken by Wrap, Find, the indexer setter and the three kind queries, so
        /// those calls never overlap each other.
        /// </summary>
        private readonly object _accessLocker = new object();
        /// <summary>
        /// Keys are the targets' Identification strings, kept in the default string comparer's
        /// order, so Keys and Values come back sorted.
        /// </summary>
        private readonly SortedList<string, ICombinedPecTarget> _targetList = new SortedList<string, ICombinedPecTarget>();

        public int Count
        {
            get { return _targetList.Count; }
        }

        public IList<string> Keys
        {
            // Returns the SortedList's own key list, which is a live view that reflects later
            // changes, not a copy.
            get { return _targetList.Keys; }
        }

        public IList<ICombinedPecTarget> Values
        {
            get { return _targetList.Values; }
        }

        public ICombinedPecTarget this[string key]
        {
            get
            {
                // An unknown key throws KeyNotFoundException here, whereas Find returns null.
                return _targetList[key];
            }
            set
            {
                // Inserts or replaces the entry directly, without the logging and TargetListEvent
                // that Add and RemoveTarget produce.
                lock (_accessLocker)
                {
                    _targetList[key] = value;
                }
            }
        }

        public virtual void Dispose()
        {
            // Clear leaves file-system targets undisposed, so disposing the list does not dispose
            // archives.
            Clear();
        }

        public void RemoveTarget(ICombinedPecTarget combinedPecTarget)
        {
            // Set inside the locked action so that disposal starts only when this call really
            // removed the target; an identification that is not in the list makes the call a
            // no-op.
            bool removed = false;
            Wrap(() =>
                {
                    if (!_targetList.ContainsKey(combinedPecTarget.Identification))
                    {
                        return;
                    }
                    _targetList.Remove(combinedPecTarget.Identification);
                    removed = true;
                    CTLog.Instance.Log(combinedPecTarget.Identification, "Remove");

                    // Raised while the lock is still held, so handlers run inside it, and any
                    // exception they throw reaches the caller wrapped by Wrap.
                    RaiseTargetListEvent(combinedPecTarget, TargetListEventType.Remove);
                });

            if (!removed)
            {
                return;
            }

            // Disposal runs on its own task after the lock is released, so a slow Dispose does not
            // block the caller; a failure there is only logged and never reaches the caller.
            Task.Factory.StartNew(() =>
                                      {
                                          try
                                          {
                                              combinedPecTarget.Dispose();
                                          }
                                          catch (Exception ex)
                                          {
                                              CTLog.Instance.Log("Async disposal error", ex);
                                          }
                                      });
        }

        public IEnumerable<IOnlineCombinedPecTarget> OnlineControllers()
        {
            lock (_accessLocker)
            {
                // ToList copies the matching targets while the lock is held, so later Add or
                // RemoveTarget calls do not change the returned sequence; a target that implements
                // several kind interfaces appears in each matching query.
                return _targetList.Values.OfType<IOnlineCombinedPecTarget>().ToList();
            }
        }

        public IEnumerable<IOfflineCombinedPecTarget> OfflineControllers()
        {
            lock (_accessLocker)
            {
                return _targetList.Values.OfType<IOfflineCombinedPecTarget>().ToList();
            }
        }

        public IEnumerable<IArchiveCombinedPecTarget> Archives()
        {
            lock (_accessLocker)
            {
                return _targetList.Values.OfType<IArchiveCombinedPecTarget>().ToList();
            }
        }

        /// <summary>
        /// Disposes synchronously inside the lock and raises no Remove events for the targets it
        /// drops.
        /// </summary>
        internal void Clear()
        {
            Wrap(() =>
                {
                    foreach (ICombinedPecTarget combinedPecTarget in _targetList.Values)
                    {
                        // disposing all targets but archives
                        if (combinedPecTarget.PecTarget.Type != PECConfigurator.BL.Core.TargetType.FileSystemTarget)
                        {
                            combinedPecTarget.Dispose();
                        }
                    }
                    // Reached only if every Dispose succeeded; if one throws, the list keeps all
                    // its entries and the exception surfaces wrapped as TargetInternalException.
                    _targetList.Clear();
                });
        }

        public ICombinedPecTarget Find(string identification)
        {
            ICombinedPecTarget result;
            lock (_accessLocker)
            {
                // Returns null for an unknown identification, unlike the indexer.
                result = _targetList.ContainsKey(identification) ? _targetList[identification] : null;
            }
            return result;
        }

        public void Add(ICombinedPecTarget combinedPecTarget)
        {
            Wrap(() =>
                {
                    // A second target with an identification already present is ignored silently:
                    // the first instance stays, and nothing is logged or raised.
                    if (_targetList.ContainsKey(combinedPecTarget.Identification))
                    {
                        return;
                    }
                    _targetList.Add(combinedPecTarget.Identification, combinedPecTarget);
                    CTLog.Instance.Log(combinedPecTarget.Identification, "Add");

                    RaiseTargetListEvent(combinedPecTarget, TargetListEventType.Add);
                });
        }

        /// <summary>
        /// The lock is released before the rethrow, and the original exception is kept as the inner
        /// exception of the TargetInternalException.
        /// </summary>
        private void Wrap(Action action)
        {
            try
            {
                lock (_accessLocker)
                {
                    action.Invoke();
                }
            }
            catch (Exception ex)
            {
                throw new TargetInternalException("Internal error", ex);
            }
        }

        private void RaiseTargetListEvent(ICombinedPecTarget combinedPecTarget, TargetListEventType eventType)
        {
            // Copying the delegate first means that a handler unsubscribing between the null check
            // and the call cannot cause a NullReferenceException.
            var tempEvent = TargetListEvent;
            if (tempEvent != null)
            {
                tempEvent(combinedPecTarget, eventType);
            }
        }
    }
}
