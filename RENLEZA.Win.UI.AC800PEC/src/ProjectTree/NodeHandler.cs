/*
 * Manages one entry of the project tree and its child entries. Children are inserted at the
 * position found by a linear scan with a comparer that subclasses can replace, for example with
 * one that orders IP addresses by numeric value, and children are removed by key. Every tree
 * change goes through InvokeIfRequired, which checks the disposed flag under a per-instance lock
 * and then runs the change directly or queues it on the tree view's UI thread. Disposal sets that
 * flag under the same lock and then disposes each child's handler in turn, so changes requested
 * afterwards are skipped.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    using System.Linq;
    using RENLEZA.Core.Log;
    using RENLEZA.Win.UI.AC800PEC.Navigation;

    /// <summary>
    /// Class bound to one <see cref="ProjectTreeNode"/> displayed in project tree
    /// </summary>
    internal abstract class NodeHandler : IDisposable
    {
        /// <summary>
        /// Serialises disposal with every tree change made through PerformBackgroundOperation; each
        /// handler has its own lock, so a parent and its children do not share one.
        /// </summary>
        private readonly object _lock = new object();
        private TreeNode _node;
        /// <summary>
        /// Set once by Dispose and never cleared; after that, PerformBackgroundOperation ignores
        /// every request.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Gets or sets the bound node.
        /// </summary>
        /// <value>
        /// Bound tree node.
        /// </value>
        /// <exception cref="ArgumentNullException">Value cannot be <c>null</c>.</exception>
        public virtual TreeNode Node
        {
            protected get { return _node; }
            set 
            {
                // A null node is refused here, but until a node is assigned, the other members
                // that read _node or Node would fail.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _node = value;
                // Changes asked for before the node was bound (children a constructor adds) run now.
                var pending = _pendingActions.ToArray();
                _pendingActions.Clear();
                foreach (var action in pending)
                {
                    InvokeIfRequired(action);
                }
            }
        }

        private readonly System.Collections.Generic.List<Action> _pendingActions = new System.Collections.Generic.List<Action>();

        /// <summary>
        /// Occurs when <see cref="NodeHandler"/> is requesting the Ui update.
        /// </summary>
        public event EventHandler UiUpdateRequested;

        /// <summary>
        /// Raises the <see cref="UiUpdateRequested"/> event.
        /// </summary>
        protected void OnUiUpdateRequested()
        {
            // Copying the delegate first means a subscriber that detaches between the check and
            // the call cannot make the call hit null.
            var handler = UiUpdateRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the parameters representing selection status.
        /// </summary>
        /// <returns>Selection parameters.</returns>
        public virtual SelectionParams GetSelectionParams()
        {
            return new SelectionParams();
        }

        /// <summary>
        /// Event handler for dropping an object onto <see cref="TreeView"/>.
        /// </summary>
        /// <param name="e">Occurred event args.</param>
        public virtual void OnTreeViewDragDrop(DragEventArgs e)
        {
        }

        /// <summary>
        /// Tries to get the dragged <see cref="ProjectTreeNode"/> from the drag event data.
        /// </summary>
        /// <param name="e">Occurred event args.</param>
        /// <returns>Dragged node or <c>null</c> when no node is present.</returns>
        protected ProjectTreeNode TryGetDraggedNode(DragEventArgs e)
        {
            // The drag data must be stored under the full type name as its format; the false
            // argument turns off format conversion, so only an exact match is found.
            var format = typeof(ProjectTreeNode).FullName;
            if (!e.Data.GetDataPresent(format, false))
            {
                return null;
            }

            return (ProjectTreeNode)e.Data.GetData(format);
        }

        /// <summary>
        /// Event handler for pressing a key while <see cref="TreeView"/> is focused.
        /// </summary>
        /// <param name="e">Occurred event args.</param>
        public virtual void OnTreeViewKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Executes the specified action associated with an error handling.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="specificAction">The specific action.</param>
        protected static void ExecuteSth(string title, Action specificAction)
        {
            // Any exception from the action is caught and shown here and is not rethrown, so the
            // caller carries on as if the action had finished.
            try
            {
                specificAction();
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
                // With title "Save", the dialog caption is "Save error" and the text is "Save
                // error: " followed by the exception message.
                var errorTitle = string.Concat(title, " error");
                MessageBox.Show(string.Format("{0}: {1}", errorTitle, ex.Message), errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Invokes the given action if required.
        /// </summary>
        /// <param name="action">The action.</param>
        protected void InvokeIfRequired(Action action)
        {
            PerformBackgroundOperation(
                () =>
                    {
                        // _node is read directly because the Node getter is protected; until the
                        // node is bound and in a TreeView, the change waits for the binding.
                        if (_node == null || _node.TreeView == null)
                        {
                            _pendingActions.Add(action);
                            return;
                        }
                        if (_node.TreeView.InvokeRequired)
                        {
                            // BeginInvoke queues the action and returns at once, so the lock is
                            // released before the action runs on the UI thread.
                            _node.TreeView.BeginInvoke(action);
                            return;
                        }

                        action();
                    });
        }

        /// <summary>
        /// Inserts the node to properly sorted index.
        /// </summary>
        /// <param name="node">The node.</param>
        protected void InsertNode(ProjectTreeNode node)
        {
            InvokeIfRequired(
                () =>
                    {
                        // The index is computed on the UI thread just before inserting, so it
                        // reflects the children present at that moment.
                        var index = this.FindNodeIndex(node.Name);
                        this.Node.Nodes.Insert(index, node);
                        node.BindHandler();

                        // Expanding only when the first child arrives shows the new branch once,
                        // without reopening a parent the user has collapsed later.
                        if (this.Node.Nodes.Count == 1)
                        {
                            this.Node.Expand();
                        }
                    });
        }

        /// <summary>
        /// Removes the node.
        /// </summary>
        protected void RemoveNode(string key)
        {
            InvokeIfRequired(
                () =>
                    {
                        // Single throws if no direct child has this key, or if more than one does,
                        // so the key must identify exactly one child.
                        var foundNode = this.Node.Nodes.Find(key, false).Cast<ProjectTreeNode>().Single();
                        // The child's handler is disposed before the child leaves the collection,
                        // so its own children are released while they are still reachable.
                        foundNode.Handler.Dispose();
                        this.Node.Nodes.Remove(foundNode);
                    });
        }

        /// <summary>
        /// Finds the node index associated with its identification.
        /// </summary>
        /// <param name="identification">The identification.</param>
        /// <returns>Integer index.</returns>
        protected int FindNodeIndex(string identification)
        {
            var index = 0;
            var comparer = CreateKeysComparer(identification);
            // The scan stops at the first child that sorts after the new name. For children "A"
            // and "C", inserting "B" compares greater than "A" (index 1) and less than "C" (stop),
            // giving 1.
            foreach (TreeNode treeNode in this.Node.Nodes)
            {
                var compareResult = comparer.CompareTo(treeNode.Name);
                // A result of zero does not stop the scan, so an entry with an equal key goes
                // after the existing ones, and a key larger than all others gets the count of
                // children.
                if (compareResult < 0)
                {
                    break;
                }

                index++;
            }

            return index;
        }

        /// <summary>
        /// Creates the comparer instance naturally sorting problem.
        /// </summary>
        /// <param name="referenceValue">The reference value.</param>
        /// <returns>Comparer instance.</returns>
        protected virtual IComparable<string> CreateKeysComparer(string referenceValue)
        {
            return referenceValue;
        }

        /// <summary>
        /// Disposes all registered subordinated node handlers.
        /// </summary>
        /// <param name="disposing">
        /// Indicates value passed in <c>Dispose()</c> method.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // A false argument does nothing, so child handlers are released only through an
            // explicit Dispose call.
            if (!disposing)
            {
                return;
            }

            // Cast requires every child to be a ProjectTreeNode; any other TreeNode type makes the
            // enumeration throw.
            foreach (var node in Node.Nodes.Cast<ProjectTreeNode>())
            {
                node.Handler.Dispose();
            }
        }

        /// <summary>
        /// Performs some actions designed for offline work.
        /// </summary>
        protected void PerformBackgroundOperation(Action backgroundOperation)
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }

                backgroundOperation();
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            PerformBackgroundOperation(
                () =>
                    {
                        // The flag is set before the children are released, while the lock is
                        // still held. A second Dispose call, or any later tree change, then
                        // returns early.
                        _disposed = true;
                        GC.SuppressFinalize(this);
                        Dispose(true);
                    });
        }

        /// <summary>
        /// Class used to avoid duplicating the same useless code.
        /// </summary>
        protected class ConvertingComparer<T> : IComparable<string> where T : IComparable<T>
        {
            /// <summary>
            /// The converter is kept because every compared key is converted again on each
            /// CompareTo call.
            /// </summary>
            private readonly Func<string, T> _converter;
            private readonly T _reference;

            /// <summary>
            /// Initializes a new instance of the <see cref="ConvertingComparer{T}"/> class.
            /// </summary>
            /// <param name="reference">The reference.</param>
            /// <param name="converter">The converter.</param>
            public ConvertingComparer(string reference, Func<string, T> converter)
            {
                if (reference == null)
                {
                    throw new ArgumentNullException("reference");
                }

                if (converter == null)
                {
                    throw new ArgumentNullException("converter");
                }

                _converter = converter;
                // The reference is converted only once, here, so the converter must accept it
                // without throwing.
                _reference = converter(reference);
            }

            /// <summary>
            /// Compares the specified string.
            /// </summary>
            /// <param name="x">The string to be compared.</param>
            /// <returns>Comparison result.</returns>
            public int CompareTo(string x)
            {
                // The reference is the left operand, so the result is negative when the reference
                // sorts before x; FindNodeIndex relies on this to stop its scan.
                return _reference.CompareTo(_converter(x));
            }
        }

        /// <summary>
        /// Class allowing string formatted IP addresses sorted from the lowest value to the highest value.
        /// </summary>
        protected class IpAddressComparer : ConvertingComparer<long>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="IpAddressComparer" /> class.
            /// </summary>
            /// <param name="reference">The reference IP address.</param>
            public IpAddressComparer(string reference)
                : base(reference, ConvertFromIdentificationToLong)
            {
            }

            private static long ConvertFromIdentificationToLong(string identification)
            {
                // Text that does not parse as an address keeps the value 0, so it sorts before
                // every valid address and compares equal to other unparsable keys.
                long result = 0;
                IPAddress address;
                if (IPAddress.TryParse(identification, out address))
                {
                    var bytes = address.GetAddressBytes();
                    long converted = 0;
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        converted = (converted * 256L) + bytes[i];
                    }

                    result = converted;
                }

                return result;
            }
        }
    }
}
