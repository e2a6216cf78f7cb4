/*
 * Wraps a group tree view. It remembers the last selected group, re-raises tree selection changes
 * as DisplayedGroupChanged, and forwards selection, root and user-group calls to the tree.
 * Assigning Tree detaches the handler from any previous tree, attaches it to the new one and
 * reselects the remembered group there. After Unbind the tree reference is null: methods routed
 * through DoIfNotDisposed then do nothing, while SelectGroup and RefreshGroup still use the field
 * directly.
 */
using System;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    /// <summary>
    /// Manages the group tree displayed to the user.
    /// </summary>
    public class ParametersGroupTreeController : IGroupTreeController
    {
        private IGroupTree _tree;

        /// <summary>
        /// The tree that is controlled.
        /// </summary>
        public IGroupTree Tree 
        { 
            get {
                return _tree;
            } 
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                // The handler is detached before the replacement, so the old tree no longer drives
                // this controller.
                UnbindEventHandler();
                _tree = value;
                _tree.SelectedGroupChanged += TreeSelectedGroupChanged;
                RestoreTreeState();
            }
        }

        private void TreeSelectedGroupChanged(object sender, SelectedGroupChangedEventArgs e)
        {
            SelectedGroup = e.SelectedGroup;
            OnDisplayGroupChanged(e.SelectedGroup);
        }

        /// <summary>
        /// Nothing is remembered until the first tree selection event, so the first tree assigned
        /// gets no selection from here. Otherwise the remembered group is reselected by id through
        /// TrySelectNode.
        /// </summary>
        private void RestoreTreeState()
        {
            if (SelectedGroup == null)
            {
                return;
            }
            Tree.TrySelectNode(SelectedGroup.GroupId);
        }

        /// <summary>
        /// Updated only by tree selection events, not directly by SelectGroup or TrySelectGroup.
        /// </summary>
        public IDataPointGroup SelectedGroup { get; private set; }

        public void SelectGroup(IDataPointGroup group)
        {
            if (group == null) throw new ArgumentNullException("group");
            _tree.SelectNode(group.GroupId);
        }

        public void TrySelectGroup(int groupId)
        {
            DoIfNotDisposed(tree => tree.TrySelectNode(groupId));
        }

        public void SetUserGroup(IDataPointGroup group)
        {
            DoIfNotDisposed(tree=> tree.SetUserGroup(group));
        }

        /// <summary>
        /// Same as the three-argument overload with selectRoot set to true.
        /// </summary>
        public void SetRootGroup(IDataPointGroup group, bool showRoot)
        {
            SetRootGroup(group, showRoot, true);
        }

        public void SetRootGroup(IDataPointGroup group, bool showRoot, bool selectRoot)
        {
            DoIfNotDisposed(tree=> tree.SetRoot(group, showRoot, selectRoot));
        }

        public event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanged;

        private void OnDisplayGroupChanged(IDataPointGroup group)
        {
            EventHandler<SelectedGroupChangedEventArgs> handler = DisplayedGroupChanged;
            if (handler != null) handler(this, new SelectedGroupChangedEventArgs {SelectedGroup = group});
        }

        public void Unbind()
        {
            UnbindEventHandler();
            _tree = null;
        }

        /// <summary>
        /// The field is copied to a local, so the action works on one tree even if Unbind clears
        /// the field in the meantime. A null tree turns the call into a no-op.
        /// </summary>
        private void DoIfNotDisposed(Action<IGroupTree> action)
        {
            var tree = _tree;
            if (tree == null)
            {
                return;
            }
            action(tree);
        }

        public void ClearTree()
        {
            // The root and user group are removed before the remaining nodes are cleared.
            DoIfNotDisposed(tree =>
                                {
                                    tree.RemoveRoot();
                                    tree.RemoveUserGroup();
                                    tree.Clear();
                                });
        }

        public void RefreshGroup(IDataPointGroup group)
        {
            _tree.RefreshGroupRecursively(group);
        }

        private void UnbindEventHandler()
        {
            if (_tree == null)
            {
                return;
            }
            _tree.SelectedGroupChanged -= TreeSelectedGroupChanged;
        }
    }
}
