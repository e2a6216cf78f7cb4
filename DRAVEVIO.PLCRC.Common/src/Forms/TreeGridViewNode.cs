/*
 * Models one node of a tree shown in a TreeGridView. Each node holds its children, parent link,
 * text, check flag and expand state. It reports check and expand changes to the grid through
 * Before hooks, which can veto the change, and After hooks, which follow it. A node without its
 * own grid resolves one through its parent chain, and SetParent pushes the parent's grid down the
 * whole moved subtree. Only leaf nodes can be checked, and CheckedNodes gathers checked leaves,
 * which both the Partial expand state and Toggle rely on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class TreeGridViewNode
    {
        /// <summary>
        /// Own grid reference; when it is null, Grid falls back to the parent's Grid.
        /// </summary>
        private TreeGridView m_grid;
        private string m_text;
        private bool m_checked;

        public ExpandedState State
        {
            get;
            private set;
        }

        public virtual bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                // A node with children cannot be checked, so any request on it becomes false; this
                // keeps CheckedNodes, which gathers leaves only, consistent.
                if (Nodes.Count > 0) 
                {
                    value = false;
                }
                if (value != m_checked) 
                {
                    // A true result from the grid's Before hook cancels the change, leaving
                    // m_checked untouched and skipping the After hook.
                    if (Grid == null || !Grid.BeforeNodeCheckedChangedInternal(this, value))
                    {
                        m_checked = value;
                        if (Grid != null) 
                        {
                            Grid.AfterNodeCheckedChangedInternal(this, value);
                        }
                    }
                }
            }
        }
        public string FullPath
        {
            get
            {
                // Ancestors yields this node upward and stops before the root, so the reversed
                // sequence runs top-down without the root's text; for root > A > B with no grid, B
                // gives "A/B", while the root itself yields no segments.
                return string.Join(PathSeparator, Ancestors.Reverse().Select(n => n.Text).ToArray());
            }
        }

        public IEnumerable<TreeGridViewNode> Ancestors
        {
            get
            {
                TreeGridViewNode current = this;
                while (current.Level > 0)
                {
                    yield return current;
                    current = current.Parent;
                }
            }
        }

        public bool HasChildren
        {
            get
            {
                return Nodes.Count > 0;
            }
        }

        public virtual bool IsFolderNode
        {
            get
            {
                return IsExpandable;
            }
        }

        internal bool IsExpandable
        {
            get
            {
                return HasChildren;
            }
        }

        internal int Intendation
        {
            get
            {
                var result = 0;
                var current = this;
                while(current.Parent != null) 
                {
                    result++;
                    current = current.Parent;
                    // When a grid is attached and a non-root ancestor is Partial, the count
                    // restarts at 1, so the levels between the node and that ancestor are
                    // flattened, while ancestors above it still add. For root > A(Partial) > B >
                    // C, C counts 1 at B and 2 at A, is reset to 1 there, reaches 2 at the root
                    // and ends at 1 after the subtraction, against 2 without the Partial state.
                    if (Grid != null && current.Parent != null && current.State == ExpandedState.Partial)
                    {
                        result = 1;
                    }
                }
                // With a grid attached, one level is subtracted, so the root's direct children get
                // indentation 0.
                if (result > 0 && Grid != null)
                {
                    result--;
                }
                return result;
            }
        }

        public int Level
        {
            get
            {
                return (Parent != null) ? Parent.Level + 1 : 0;
            }
        }

        public TreeGridViewNodeCollection Nodes
        {
            get;
            private set;
        }
        
        public IEnumerable<TreeGridViewNode> CheckedNodes
        {
            get
            {
                // Recurses through nodes that have children and yields only checked leaves, so a
                // check flag on a node with children is never reported.
                return Nodes.SelectMany(nd =>
                {
                    if (nd.Nodes.Count > 0)
                        return nd.CheckedNodes;
                    else if (nd.Checked)
                        return new TreeGridViewNode[] { nd };
                    else
                        return Enumerable.Empty<TreeGridViewNode>();
                });
            }
        }

        public TreeGridViewNode Parent
        {
            get;
            internal set;
        }
        
        public object Tag
        {
            get;
            set;
        }

        public string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
                this.RefreshTreeGridView();
            }
        }

        public bool IsFirstSibling
        {
            get
            {
                // Both sibling checks return false for the root, which has no parent collection.
                return Parent != null && Parent.Nodes[0] == this;
            }
        }

        public bool IsLastSibling
        {
            get
            {
                return Parent != null && Parent.Nodes[Parent.Nodes.Count - 1] == this;
            }
        }

        public bool IsRoot
        {
            get
            {
                return Parent == null;
            }
        }

        private string PathSeparator
        {
            get
            {
                if (Grid != null) return Grid.PathSeparator;
                else return "/";
            }
        }

        public virtual Color Color
        {
            get 
            {
                // Checked nodes return green and unchecked nodes return Color.Empty.
                if (!m_checked) return Color.Empty;
                else return Color.Green;
            }
        }

        public virtual Image Image
        {
            get;
            set;
        }

        public TreeGridView Grid
        {
            get
            {
                // Walks up the parent chain until it finds a node with its own grid; a tree that
                // is not attached anywhere yields null, so the grid hooks in this class are
                // skipped in that case.
                return m_grid ?? (Parent != null ? Parent.Grid : null);
            }
            private set
            {
                m_grid = value;
            }
        }

        public TreeGridViewNode()
        {
            Nodes = new TreeGridViewNodeCollection(this);
            State = ExpandedState.Collapsed;
        }

        public TreeGridViewNode(string text)
            : this()
        {
            m_text = text;
            Nodes = new TreeGridViewNodeCollection(this);
        }

        /// <summary>
        /// Binds the node directly to a grid; its descendants find that grid through Grid's parent
        /// fallback.
        /// </summary>
        internal TreeGridViewNode(TreeGridView listView)
            : this()
        {
            Grid = listView;
        }

        /// <summary>
        /// Sets the check flag without applying the children rule and without calling either grid
        /// hook.
        /// </summary>
        protected void SetCheckedSilent(bool value)
        {   
            m_checked = value;
        }

        public void Collapse()
        {
            SetExpandState(ExpandedState.Collapsed, false);
        }

        public void CollapseAll()
        {
            SetExpandState(ExpandedState.Collapsed, true);
        }

        public void Expand()
        {
            SetExpandState(ExpandedState.Expanded, false);
        }

        public void ExpandAll()
        {
            SetExpandState(ExpandedState.Expanded, true);
        }

        public void PartiallyExpand()
        {
            SetExpandState(ExpandedState.Partial, false);
        }

        public void PartiallExpandAll()
        {
            SetExpandState(ExpandedState.Partial, true);
        }

        /// <summary>
        /// Cycles through the states: Collapsed goes to Expanded; Expanded goes to Collapsed when
        /// every direct child is a checked leaf and to Partial otherwise; Partial goes to
        /// Collapsed. SetExpandState still turns Partial into Collapsed when there are no checked
        /// leaves.
        /// </summary>
        public void Toggle()
        {
            using(new TreeGridViewUpdate(this.Grid))
            {
                switch (State)
                {
                    case ExpandedState.Collapsed:
                        SetExpandState(ExpandedState.Expanded, false);
                        break;
                    case ExpandedState.Expanded:
                        if(AllChildNodesChecked())
                        {
                            SetExpandState(ExpandedState.Collapsed, false);
                        }
                        else
                        {
                            SetExpandState(ExpandedState.Partial, false);
                        }
                        break;
                    case ExpandedState.Partial:
                        SetExpandState(ExpandedState.Collapsed, false);
                        break;
                }
            }
        }

        private bool AllChildNodesChecked()
        {
            // Except removes the checked leaves from the direct children. Because CheckedNodes
            // holds only leaves, any child that has children always remains, so this is true only
            // when every direct child is a checked leaf or when there are no children.
            return !Nodes.Except(CheckedNodes).Any();
        }

        private void SetExpandState(ExpandedState state, bool deep)
        {
            // A true result from the grid's Before hook cancels the change, including the
            // recursion into the children.
            if(Grid!= null && Grid.BeforeNodeExpandStateChangedInternal(this, state))
            {
                return;
            }
            if(state == ExpandedState.Partial)
            {
                // Partial needs at least one checked leaf below this node; without one, the state
                // becomes Collapsed.
                if(!this.CheckedNodes.Any())
                {
                    state = ExpandedState.Collapsed;
                }
            }
            State = state;
            if(deep)
            {
                foreach (var node in Nodes)
                {
                    // Children receive the possibly demoted state, and each one applies the same
                    // Partial check and grid hooks to itself.
                    node.SetExpandState(state, true);
                }
            }
            
            if (Grid != null) Grid.AfterNodeExpandStateChangedInternal(this, state);
        }

        internal void RefreshTreeGridView()
        {
            if (Grid != null) Grid.InvalidateNode(this);
        }

        public int GetNodeCount(bool includeSubTrees)
        {
            var result = Nodes.Count;
            // Counts the direct children, plus every descendant when includeSubTrees is set; for
            // example, two children with three leaves each give 2 + 3 + 3 = 8.
            if (includeSubTrees && result > 0)
                result += Nodes.Sum(nd => nd.GetNodeCount(true));
            return result;
        }

        public void Remove()
        {
            if (Parent == null) return;

            // The grid is captured before the removal because Grid may resolve through Parent,
            // which the removal can change.
            TreeGridView grid = Grid;
            Parent.Nodes.Remove(this);

            if (grid != null)
            {
                grid.RefreshView();
            }
        }

        protected virtual void OnListViewChange()
        {
        }

        internal void SetParent(TreeGridViewNode parent)
        {
            // A checked node that already has a parent keeps it: the call returns without
            // reparenting and without updating any grid.
            if (m_checked && Parent != null) return;

            Parent = parent;
            TreeGridView listView = parent != null ? parent.Grid : null;
            // Sets the grid explicitly on this node and on its whole subtree, so nodes moved under
            // a new parent, or detached with null, stop using the old grid.
            SetListView(this, listView);
        }

        private static void SetListView(TreeGridViewNode node, TreeGridView listView)
        {
            node.Grid = listView;

            // Each node gets OnListViewChange after its grid is set and before its children are
            // visited.
            node.OnListViewChange();

            foreach (var nd in node.Nodes)
            {
                SetListView(nd, listView);
            }
        }
        
        public bool SubnodesContains(TreeGridViewNode contained)
        {
            // Depth-first search of the whole subtree below this node, not counting the node
            // itself.
            return Nodes.Contains(contained) || Nodes.Any(nd => nd.SubnodesContains(contained));
        }

        #region Overrides Methods

        public override string ToString()
        {
            // A node with text prints its type name and text, for example "TreeGridViewNode:
            // Pump"; a node without text uses the default object string.
            if (m_text == null) return base.ToString();
            else return GetType().Name + ": " + m_text;
        }
        #endregion

    }
}
