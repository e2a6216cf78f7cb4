/*
 * Shows a tree of TreeGridViewNode objects as rows of a virtual-mode DataGridView. The grid holds
 * no row data: the row count comes from walking the tree, where an Expanded node shows all its
 * visible descendants, a Partial node shows only its CheckedNodes and a Collapsed node shows none.
 * GetNodeAtRow maps a row index back to its node and caches the answer until RefreshView rebuilds
 * the row count. Cell values are read from IGridDataProvider, or the node Text, and edits go to
 * IGridDataUpdater. Node state changes come back through the Before/After internal methods, which
 * raise the events and refresh. BeginUpdate/EndUpdate nest a counter that holds off refreshing,
 * painting and value lookup until the last EndUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel.Design;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Rows are never added directly; they come from the nodes under RootNode through the
    /// virtual-mode callbacks overridden below.
    /// </summary>
    public class TreeGridView : DataGridView
    {
        #region Event

        /// <summary>
        /// For the Before events, a handler sets Cancel on the arguments, and the internal methods
        /// return that flag to the caller.
        /// </summary>
        public event EventHandler<TreeGridViewCancelEventArgs> BeforeCheck;
        public event EventHandler<TreeGridViewCancelEventArgs> BeforeExpand;
        public event EventHandler<TreeGridViewCancelEventArgs> BeforeCollapse;
        public event EventHandler<TreeGridViewCancelEventArgs> BeforePartial;
        public event EventHandler<TreeGridViewEventArgs> AfterCheck;
        public event EventHandler<TreeGridViewEventArgs> AfterExpand;
        public event EventHandler<TreeGridViewEventArgs> AfterCollapse;
        public event EventHandler<TreeGridViewEventArgs> AfterPartial;

        #endregion

        /// <summary>
        /// Hidden root; its Nodes are the top-level rows. It is never a row itself, which is why
        /// IsVisible drops it from the ancestor chain.
        /// </summary>
        private readonly TreeGridViewNode m_rootNode;
        /// <summary>
        /// Maps row index to node, including null results for rows past the end. It is non-null
        /// exactly while m_cacheNodeRowIndices is true, and UpdateRowCount replaces it whenever the
        /// row count is recomputed.
        /// </summary>
        private Dictionary<int, TreeGridViewNode> m_nodeRowIndicesCache;
        private bool m_cacheNodeRowIndices;

        public bool UpdateMode
        {
            // Nonzero while BeginUpdate has been called more often than EndUpdate.
            get { return m_updateCalls != 0; }
        }

        #region Properties

        [DefaultValue(-1)]
        public int FullRowFoldersEndingColumnIndex { get; set; }

        [DefaultValue(true)]
        public bool DrawHorizontalLines { get; set; }

        [DefaultValue(true)]
        public bool DrawVerticalLines { get; set; }

        [DefaultValue(16)]
        public int Indent
        {
            get { return m_intend; }
            // Refreshes at once, so a new indent redraws the rows.
            set
            {
                m_intend = value;
                RefreshView();
            }
        }

        [DefaultValue(true)]
        public bool IndentLeaves { get; set; }

        [DefaultValue(false)]
        public bool ShowLines { get; set; }

        [DefaultValue(false)]
        public bool ShowRootLines { get; set; }

        [DefaultValue(true)]
        public bool ShowPlusMinus { get; set; }

        [DefaultValue(true)]
        public bool ShowImages { get; set; }

        [DefaultValue(false)]
        public bool CheckNodeOnDoubleClick { get; set; }

        [DefaultValue(TreeGridViewExpandOn.DoubleClick)]
        public TreeGridViewExpandOn ExpandOn { get; set; }

        [DefaultValue(true)]
        public bool CacheNodeRowIndices
        {
            get { return m_cacheNodeRowIndices; }
            set
            {
                // The early return matters on first use: the field starts false, so the
                // constructor's assignment of true is what creates the dictionary that
                // GetNodeAtRow relies on.
                if (value == m_cacheNodeRowIndices)
                {
                    return;
                }

                m_cacheNodeRowIndices = value;

                if (m_cacheNodeRowIndices)
                {
                    m_nodeRowIndicesCache = new Dictionary<int, TreeGridViewNode>(RowCount);
                }
                else
                {
                    // Turning caching off drops the dictionary; GetNodeAtRow then checks the flag
                    // before touching it.
                    m_nodeRowIndicesCache.Clear();
                    m_nodeRowIndicesCache = null;
                }
            }
        }

        [DefaultValue(TreeGridViewPlusMinusType.Icon)]
        public TreeGridViewPlusMinusType PlusMinusType { get; set; }

        /// <summary>
        /// Backing field for Indent, read by the painting code through the property.
        /// </summary>
        private int m_intend = 16;

        [DefaultValue("/")]
        public string PathSeparator { get; set; }

        public bool FullRowFolders { get; set; }
        public Image ExpandedNodeImage { get; set; }
        public Image PartiallyExpandedNodeImage { get; set; }
        public Image CollapsedNodeImage { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TreeGridViewSelectionAppearance SelectionAppearance { get; set; }
        /// <summary>
        /// Top-level nodes, shown as the first-level rows.
        /// </summary>
        public TreeGridViewNodeCollection Nodes { get { return RootNode.Nodes; } }

        public IEnumerable<TreeGridViewNode> CheckedNodes
        {
            get { return RootNode.CheckedNodes; }
        }

        public TreeGridViewNode RootNode
        {
            get { return m_rootNode; }
        }

        public IGridViewCellPainter Painter { get; set; }
        #endregion Properties

        public TreeGridView()
        {
            m_rootNode = new TreeGridViewNode(this);

            ShowImages = true;
            ShowLines = false;
            ShowRootLines = false;
            ShowPlusMinus = true;

            PathSeparator = "/";

            DrawHorizontalLines = true;
            DrawVerticalLines = true;

            Indent = 16;
            IndentLeaves = true;

            FullRowFoldersEndingColumnIndex = -1;

            PlusMinusType = TreeGridViewPlusMinusType.Icon;
            ExpandOn = TreeGridViewExpandOn.DoubleClick;

            // Virtual mode makes the grid ask for each value through OnCellValueNeeded and report
            // edits through OnCellValuePushed.
            VirtualMode = true;

            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;

            // Must run before anything calls GetNodeAtRow, since it creates the index cache.
            CacheNodeRowIndices = true;

            // The row header becomes a 4 pixel, non-resizable strip drawn by EmptyRowHeaderCell.
            RowTemplate.DefaultHeaderCellType = typeof(EmptyRowHeaderCell);
            RowTemplate.HeaderCell = new EmptyRowHeaderCell();

            RowHeadersVisible = true;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            RowHeadersWidth = 4;

            SetStyle(ControlStyles.DoubleBuffer, true);

            // Cell drawing goes through this painter in OnCellPainting; replacing it changes how
            // every node cell is drawn.
            Painter = new TreeGridViewCellPainter(this);
        }

        #region Methods

        #region Public

        public void AddColumn(string name, string headerText)
        {
            Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = headerText,
            });
        }

        /// <summary>
        /// Replaces every column with an unnamed text column. RefreshView then reapplies the row
        /// count, which UpdateRowCount skips while there are no columns.
        /// </summary>
        public void SetColumnHeaders(params string[] names)
        {
            Columns.Clear();
            if (names.Length > 0)
            {
                Columns.AddRange(
                    names.Select(
                        (name) => new DataGridViewTextBoxColumn
                                      {
                                          HeaderText = name
                                      }).ToArray());
            }

            RefreshView();
        }

        public void CollapseAll()
        {
            using (new TreeGridViewUpdate(this))
            {
                RootNode.CollapseAll();
            }
        }

        public void ExpandAll()
        {
            using (new TreeGridViewUpdate(this))
            {
                RootNode.ExpandAll();
            }
        }

        /// <summary>
        /// This method is not wrapped in an update scope, so each Expand call can refresh the view
        /// on its own.
        /// </summary>
        public void ExpandAllWithoutLastLevel()
        {
            ExpandAllWithoutLastLevelRecursive(RootNode);
        }

        /// <summary>
        /// Returns the number of children of the node. A node is expanded only if at least one
        /// child has children of its own. For A with a leaf B and a child C that holds leaf D: D
        /// returns 0, C keeps collapsed and returns 1, B returns 0, and A sums 1, expands and
        /// returns 2. The root is passed in as well.
        /// </summary>
        private static int ExpandAllWithoutLastLevelRecursive(TreeGridViewNode node)
        {
            int expNodCount = 0;

            foreach (var n in node.Nodes)
            {
                expNodCount += ExpandAllWithoutLastLevelRecursive(n);
            }

            if (expNodCount > 0)
            {
                node.Expand();
            }

            return node.Nodes.Count;
        }

        public void PartialAll()
        {
            using (new TreeGridViewUpdate(this))
            {
                foreach (var n in RootNode.Nodes)
                {
                    n.PartiallExpandAll();
                }
            }
        }

        /// <summary>
        /// On a cache miss the walk gets a copy of the row, because the recursive overload counts
        /// its ref argument down.
        /// </summary>
        public TreeGridViewNode GetNodeAtRow(int row)
        {
            if (!m_cacheNodeRowIndices)
            {
                return GetNodeAtRow(ref row, Nodes);
            }

            TreeGridViewNode node;
            if (!m_nodeRowIndicesCache.TryGetValue(row, out node))
            {
                int lRow = row;
                node = GetNodeAtRow(ref lRow, Nodes);
                m_nodeRowIndicesCache[row] = node;
            }

            return node;
        }

        /// <summary>
        /// Each node uses one row, an Expanded node then recurses, and a Partial node uses one row
        /// per checked node. The ref argument carries the decrements made inside a subtree back to
        /// the caller. With top nodes A (Expanded, children A1, A2) and B, rows are A=0, A1=1,
        /// A2=2, B=3, and row 4 returns null.
        /// </summary>
        private static TreeGridViewNode GetNodeAtRow(ref int row, TreeGridViewNodeCollection nodes)
        {
            foreach (TreeGridViewNode node in nodes)
            {
                if (row == 0)
                {
                    return node;
                }

                row--;

                if (node.State == ExpandedState.Expanded)
                {
                    TreeGridViewNode foundChildNode = GetNodeAtRow(ref row, node.Nodes);
                    if (foundChildNode != null)
                    {
                        return foundChildNode;
                    }
                }
                else if (node.State == ExpandedState.Partial)
                {
                    foreach (var cnode in node.CheckedNodes)
                    {
                        if (row == 0)
                        {
                            return cnode;
                        }

                        row--;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetNodeAtRow. It returns -1 for a hidden node and otherwise sums the rows
        /// taken before the node.
        /// </summary>
        private static int GetRowIndex(TreeGridViewNode node)
        {
            if (!IsVisible(node))
            {
                return -1;
            }

            TreeGridViewNode pNode = node.Parent;
            var parents = new List<TreeGridViewNode>();
            while (pNode != null)
            {
                parents.Add(pNode);
                pNode = pNode.Parent;
            }

            // Ancestors are walked root first. Each step adds the span of the earlier siblings of
            // the next node on the chain, plus one row for each ancestor below the root.
            parents.Reverse();

            int rowIndex = 0;

            for (int i = 0; i < parents.Count; i++)
            {
                if (i != 0)
                {
                    rowIndex++;
                }
                TreeGridViewNode p = parents[i];
                // Under a Partial ancestor only its checked nodes are listed, so the index is that
                // ancestor's first child row plus the checked nodes before this one.
                if (p.State == ExpandedState.Partial)
                {
                    return rowIndex + p.CheckedNodes.TakeWhile(nd => nd != node).Count();
                }

                TreeGridViewNode last = i == parents.Count - 1 ? node : parents[i + 1];
                // A sibling spans 1 row, or 1 plus its visible descendants if Expanded, or 1 plus
                // its checked count if Partial. With A (Expanded, A1, A2) and B (Expanded, B1), B1
                // gets 3 from A's span, plus 1 for B's row, which is row 4.
                rowIndex += p.Nodes.TakeWhile(
                    nd => nd != last).Sum(nd => nd.State == ExpandedState.Expanded ? 1 + GetRowCount(nd.Nodes)
                        : nd.State == ExpandedState.Partial ? 1 + nd.CheckedNodes.Count() : 1);
            }

            return rowIndex;
        }

        /// <summary>
        /// A checked node is visible if, walking down from the top, a Partial ancestor is reached
        /// before any Collapsed one, or if no ancestor is Partial or Collapsed. An unchecked node
        /// needs every ancestor Expanded.
        /// </summary>
        private static bool IsVisible(TreeGridViewNode node)
        {
            var pNode = node.Parent;
            var parents = new List<TreeGridViewNode>();
            while (pNode != null)
            {
                parents.Add(pNode);
                pNode = pNode.Parent;
            }

            // Skipping the last node (Is the root node)
            parents.RemoveAt(parents.Count - 1);
            parents.Reverse();

            if (node.Checked)
            {
                foreach (var p in parents)
                {
                    if (p.State == ExpandedState.Partial)
                    {
                        return true;
                    }

                    if (p.State == ExpandedState.Collapsed)
                    {
                        return false;
                    }
                }

                return true;
            }

            return parents.All(p => p.State == ExpandedState.Expanded);
        }

        public void InvalidateNode(TreeGridViewNode node)
        {
            // While updating, the row count may be stale, so no row is invalidated here.
            if (UpdateMode)
            {
                return;
            }

            // Rows outside the current RowCount are skipped, which covers hidden nodes (-1).
            int index = GetRowIndex(node);
            if ((index >= 0) && (index < RowCount))
            {
                InvalidateRow(index);
            }
        }

        /// <summary>
        /// Recomputes the row count, clears the index cache and repaints. It does nothing in update
        /// mode, which is why EndUpdate calls it again.
        /// </summary>
        public void RefreshView()
        {
            if (!UpdateMode)
            {
                UpdateRowCount();
                base.Refresh();
            }
        }

        private void UpdateRowCount()
        {
            int count = GetRowCount();

            if (m_cacheNodeRowIndices)
            {
                // Every structural or state change goes through here, so the cache never outlives
                // the row layout it was built from.
                m_nodeRowIndicesCache.Clear();
                m_nodeRowIndicesCache = new Dictionary<int, TreeGridViewNode>(count);
            }

            // Rows are left untouched while there are no columns, and SetColumnHeaders refreshes
            // after adding them.
            if (ColumnCount > 0)
            {
                RowCount = count;
            }
        }

        protected int GetRowCount()
        {
            return GetRowCount(Nodes);
        }

        /// <summary>
        /// Counts visible rows under a collection. Top nodes A (Expanded, two children), B
        /// (Partial, one checked child) and C (Collapsed) give 3 + 2 + 1 = 6.
        /// </summary>
        private static int GetRowCount(TreeGridViewNodeCollection nodes)
        {
            int rows = nodes.Count;

            if (rows > 0)
            {
                foreach (TreeGridViewNode n in nodes)
                {
                    int childNodes = 0;
                    if (n.State == ExpandedState.Expanded)
                    {
                        childNodes = GetRowCount(n.Nodes);
                    }
                    else if (n.State == ExpandedState.Partial)
                    {
                        childNodes = n.CheckedNodes.Count();
                    }

                    rows += childNodes;
                }
            }
            return rows;
        }

        public int GetNodeCount(bool includeSubTrees)
        {
            return RootNode.GetNodeCount(includeSubTrees);
        }

        /// <summary>
        /// Returns the x position where the first visible column begins, even when it is scrolled
        /// out of view. It takes the right edge of the first displayed column and subtracts its
        /// width and the widths of visible columns before it in display order. With right 150,
        /// width 100 and 120 pixels of hidden columns before it, the result is -70.
        /// </summary>
        protected internal int GetLeftOfFirstColumn()
        {
            IEnumerable<DataGridViewColumn> visibleColumns = Columns.OfType<DataGridViewColumn>().Where(col => col.Visible);
            DataGridViewColumn firstDisplayed = visibleColumns.FirstOrDefault(col => col.Displayed);

            if (firstDisplayed == null)
            {
                // With no displayed column, the left edge is just past the row headers, if they
                // are shown.
                return RowHeadersVisible ? RowHeadersWidth : 0;
            }

            int right = GetColumnDisplayRectangle(firstDisplayed.Index, false).Right;
            int width = firstDisplayed.Width;

            int sum = visibleColumns.Where(col => col.DisplayIndex < firstDisplayed.DisplayIndex).Sum(col => col.Width);
            width += sum;
            return right - width;
        }

        protected internal int GetRowWidth()
        {
            return Columns.OfType<DataGridViewColumn>().Where(col => col.Visible).Sum(col => col.Width);
        }

        #endregion

        #region Protected

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The whole control is redrawn after a mouse press, not only the cell that was hit.
            Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (UpdateMode)
            {
                return;
            }

            // Rows past the end of the tree give a null node and keep no value.
            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            if (node == null)
            {
                return;
            }

            var supplier = node as IGridDataProvider;
            if (supplier != null)
            {
                bool cancelFullRow = CancelFullRow(e.ColumnIndex);
                // For a folder row drawn as one full row, column 0 gets the string values of all
                // visible columns in display order, joined by spaces; non-string values are left
                // out. The other merged columns get no value.
                if (node.IsFolderNode && FullRowFolders && !cancelFullRow)
                {
                    IOrderedEnumerable<DataGridViewColumn> visCols = Columns.OfType<DataGridViewColumn>().Where(
                        col => col.Visible).OrderBy(col => col.DisplayIndex);
                    string[] values = visCols.Select(col => supplier.GetValue(col.Index) as string).Where(
                        val => val != null).ToArray();

                    if (e.ColumnIndex == 0)
                    {
                        e.Value = string.Join(" ", values);
                    }
                }
                else
                {
                    e.Value = supplier.GetValue(e.ColumnIndex);
                }
            }
            else
            {
                e.Value = node.Text;
            }
            base.OnCellValueNeeded(e);
        }

        /// <summary>
        /// True for columns at or beyond FullRowFoldersEndingColumnIndex, which keep their own
        /// values. With an index of 3, columns 0 to 2 merge and 3 onward do not. With -1 or 0, no
        /// column is excluded.
        /// </summary>
        internal bool CancelFullRow(int columnIndex)
        {
            return FullRowFoldersEndingColumnIndex > 0 && !(columnIndex < FullRowFoldersEndingColumnIndex);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (UpdateMode)
            {
                return;
            }

            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            if (node == null)
            {
                return; 
            }

            // Nodes that do not implement IGridDataUpdater ignore edits here; OnCellBeginEdit
            // already refuses to start them.
            var updater = node as IGridDataUpdater;
            if (updater != null)
            {
                updater.SetValue(e.Value, e.ColumnIndex);
            }

            base.OnCellValuePushed(e);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            // For expandable nodes, a double-click can only toggle expansion and never changes the
            // check state, even when CheckNodeOnDoubleClick is set.
            if (node.IsExpandable)
            {
                if (ExpandOn == TreeGridViewExpandOn.DoubleClick)
                {
                    node.Toggle();
                }

                return;
            }

            if (CheckNodeOnDoubleClick)
            {
                node.Checked = !node.Checked;

                // Checking can move the node between hidden and visible, for example under a
                // Partial parent. If it is no longer visible, the row it occupied is invalidated
                // so it redraws.
                if (!IsVisible(node))
                {
                    InvalidateRow(e.RowIndex);
                }
            }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || ExpandOn != TreeGridViewExpandOn.Click)
            {
                return;
            }

            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            if (node.IsExpandable)
            {
                node.Toggle();
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // With FullRowFolders, a press in a later column of an expandable row is turned into a
            // column 0 press, so the glyph hit test and the base handling see one wide cell.
            if (e.RowIndex >= 0 && FullRowFolders && e.ColumnIndex > 0)
            {
                TreeGridViewNode node1 = GetNodeAtRow(e.RowIndex);
                if (node1.IsExpandable)
                {
                    e = CalculateEventForFirstColumn(e);
                }
            }

            base.OnCellMouseDown(e);

            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            if (node == null || !node.IsExpandable || (e.ColumnIndex > 0 && !FullRowFolders))
            {
                return;
            }

            // The row rectangle is moved to the left edge of column 0, and the cell-relative mouse
            // point is shifted by the same origin, so both are in the same coordinates as the
            // glyph rectangle.
            var displayRectangle = GetRowDisplayRectangle(e.RowIndex, false);
            displayRectangle.X = GetLeftOfFirstColumn();
            if (Painter.TreeGlyphsPainter.GetPlusMinusGlyphRectangle(displayRectangle, node).Contains(
                new Point(e.Location.X + displayRectangle.Location.X, e.Location.Y + displayRectangle.Location.Y)))
            {
                // This only toggles when ExpandOn is PlusMinusClick.
                AfterCellPlusMinusClickedInternal(node);
            }
        }

        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // Repeats the mouse-down remapping so press and release land on the same cell.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0 && FullRowFolders)
            {
                TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
                if (node.IsExpandable)
                {
                    e = CalculateEventForFirstColumn(e);
                }
            }
            base.OnCellMouseUp(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Column 0 holds the tree and is never editable; other columns need the node to allow
            // the edit. Cancel is set before the base call so handlers see the decision.
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
            else
            {
                TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
                var updater = node as IGridDataUpdater;
                e.Cancel = (updater == null || !updater.AllowEdit(e.ColumnIndex));
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!UpdateMode)
            {
                base.OnPaint(e);
            }
        }

        public override void Refresh()
        {
            if (!UpdateMode)
            {
                base.Refresh();
            }
        }

        #region Marked Internal

        internal bool BeforeNodeCheckedChangedInternal(TreeGridViewNode node, bool check)
        {
            // Returns true when a BeforeCheck handler cancelled the change.
            var args = new TreeGridViewCancelEventArgs(node,
                                                       check ? TreeGridViewAction.Check : TreeGridViewAction.Uncheck);
            OnBeforeCheck(args);

            return args.Cancel;
        }

        internal void AfterNodeCheckedChangedInternal(TreeGridViewNode node, bool check)
        {
            OnAfterCheck(new TreeGridViewEventArgs(node,
                                                   check ? TreeGridViewAction.Check : TreeGridViewAction.Uncheck));
        }

        internal bool BeforeNodeExpandStateChangedInternal(TreeGridViewNode node, ExpandedState state)
        {
            // The action is cast from the state, so it carries the state's numeric value.
            var args = new TreeGridViewCancelEventArgs(node, (TreeGridViewAction) state);
            switch (state)
            {
                case ExpandedState.Collapsed:
                    OnBeforeCollapse(args);
                    break;

                case ExpandedState.Expanded:
                    OnBeforeExpand(args);
                    break;

                case ExpandedState.Partial:
                    OnBeforePartial(args);
                    break;
            }

            return args.Cancel;
        }

        internal void AfterNodeExpandStateChangedInternal(TreeGridViewNode node, ExpandedState state)
        {
            // The view is refreshed before the After events so their handlers see the new row
            // count and a cleared index cache.
            RefreshView();
            var args = new TreeGridViewEventArgs(node, (TreeGridViewAction) state);
            switch (state)
            {
                case ExpandedState.Collapsed:
                    OnAfterCollapse(args);
                    break;

                case ExpandedState.Expanded:
                    OnAfterExpand(args);
                    break;

                case ExpandedState.Partial:
                    OnAfterPartial(args);
                    break;
            }
        }

        /// <summary>
        /// Only toggles when ExpandOn is PlusMinusClick.
        /// </summary>
        internal void AfterCellPlusMinusClickedInternal(TreeGridViewNode node)
        {
            if (ExpandOn == TreeGridViewExpandOn.PlusMinusClick && node.IsExpandable)
            {
                node.Toggle();
            }
        }

        #endregion

        protected virtual void OnBeforeCheck(TreeGridViewCancelEventArgs e)
        {
            if (BeforeCheck != null)
            {
                BeforeCheck(this, e);
            }
        }

        protected virtual void OnAfterCheck(TreeGridViewEventArgs e)
        {
            // The node's row is invalidated before handlers run, and nothing is invalidated in
            // update mode.
            InvalidateNode(e.Node);

            if (AfterCheck != null)
            {
                AfterCheck(this, e);
            }
        }

        protected virtual void OnBeforeExpand(TreeGridViewCancelEventArgs e)
        {
            if (BeforeExpand != null)
            {
                BeforeExpand(this, e);
            }
        }

        protected virtual void OnAfterExpand(TreeGridViewEventArgs e)
        {
            if (AfterExpand != null)
            {
                AfterExpand(this, e);
            }
        }

        protected virtual void OnBeforeCollapse(TreeGridViewCancelEventArgs e)
        {
            if (BeforeCollapse != null)
            {
                BeforeCollapse(this, e);
            }
        }

        protected virtual void OnAfterCollapse(TreeGridViewEventArgs e)
        {
            if (AfterCollapse != null)
            {
                AfterCollapse(this, e);
            }
        }

        protected virtual void OnBeforePartial(TreeGridViewCancelEventArgs e)
        {
            if (BeforePartial != null)
            {
                BeforePartial(this, e);
            }
        }

        protected virtual void OnAfterPartial(TreeGridViewEventArgs e)
        {
            if (AfterPartial != null)
            {
                AfterPartial(this, e);
            }
        }

        #endregion

        #region Internal
        /// <summary>
        /// Shifts a later-column mouse event onto column 0 by converting X to a distance from
        /// column 0's left edge. With column 0 starting at 4, the clicked column starting at 104
        /// and e.X of 10, the new X is 110.
        /// </summary>
        private DataGridViewCellMouseEventArgs CalculateEventForFirstColumn(DataGridViewCellMouseEventArgs e)
        {
            int offset = GetColumnDisplayRectangle(e.ColumnIndex, false).Right - Columns[e.ColumnIndex].Width;
            return new DataGridViewCellMouseEventArgs(0, e.RowIndex, offset - GetLeftOfFirstColumn() + e.X, e.Y, e);
        }

        /// <summary>
        /// Partial and any unknown state use the partially expanded image.
        /// </summary>
        internal Image GetImage(ExpandedState state)
        {
            switch (state)
            {
                case ExpandedState.Expanded:
                    return ExpandedNodeImage;

                case ExpandedState.Collapsed:
                    return CollapsedNodeImage;

                case ExpandedState.Partial:
                default:
                    return PartiallyExpandedNodeImage;
            }
        }

        #endregion

        #region Helper

        public virtual void StretchColumnsToFitWidth()
        {
            if (ColumnCount == 0)
            {
                return;
            }

            // Measures the right edge of the last column by index, using the header row (-1) or,
            // if headers are hidden, row 0; with hidden headers and no rows there is nothing to
            // measure.
            int columnHeadersHeight = -1;
            if (!ColumnHeadersVisible)
            {
                if (RowCount == 0)
                {
                    return;
                }

                columnHeadersHeight = 0;
            }

            Rectangle cellRect = GetCellDisplayRectangle(
                ColumnCount - 1, columnHeadersHeight, false);

            int totalWidth = cellRect.Right;
            int displayAreaWidth = DisplayRectangle.Width;
            if (totalWidth >= displayAreaWidth)
            {
                return;
            }

            IEnumerable<DataGridViewColumn> autoSizableColumns = from col in Columns.OfType<DataGridViewColumn>()
                                                                 where
                                                                     col.AutoSizeMode !=
                                                                     DataGridViewAutoSizeColumnMode.None
                                                                 select col;

            if (!autoSizableColumns.Any())
            {
                return;
            }

            // Spare width is shared equally by every column whose AutoSizeMode is not None;
            // integer division drops the remainder. With 500 pixels available, 430 used and 3 such
            // columns, each grows by 23 and 1 pixel stays unused.
            int dw = (displayAreaWidth - totalWidth) / autoSizableColumns.Count();
            foreach (DataGridViewColumn col in autoSizableColumns)
            {
                col.Width += dw;
            }
        }

        /// <summary>
        /// Nesting counter behind UpdateMode.
        /// </summary>
        private uint m_updateCalls;

        public void BeginUpdate()
        {
            m_updateCalls++;
        }

        /// <summary>
        /// Each call tries to refresh, but RefreshView does nothing until the counter is back to
        /// zero.
        /// </summary>
        public void EndUpdate()
        {
            m_updateCalls--;
            RefreshView();
        }

        #endregion

        #region Painting

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            TreeGridViewNode node = GetNodeAtRow(e.RowIndex);
            // Row header cells (column -1) keep default painting; node cells are drawn only by the
            // Painter and marked handled so the grid does not paint over them.
            if (node != null && e.ColumnIndex > -1)
            {
                Painter.Paint(CreatePaintingArguments(e, node));
                e.Handled = true;
            }
        }

        private TreeDataGridViewCellPaintingEventArgs CreatePaintingArguments(DataGridViewCellPaintingEventArgs e,
                                                                              TreeGridViewNode node)
        {
            bool cancelFullRow = CancelFullRow(e.ColumnIndex);
            // A merged folder column is painted with column 0's value, formatted value, error text
            // and indices but with its own bounds, so the full-row text is drawn from column 0's
            // data.
            if (node.IsFolderNode && FullRowFolders && !cancelFullRow)
            {
                DataGridViewCell cell = this[0, e.RowIndex];
                return new TreeDataGridViewCellPaintingEventArgs(e.Graphics, e.ClipBounds, e.CellBounds,
                                                                 cell.RowIndex, cell.ColumnIndex, e.State, cell.Value,
                                                                 cell.FormattedValue, cell.ErrorText, e.CellStyle,
                                                                 e.AdvancedBorderStyle, e.PaintParts, node, this);
            }

            return new TreeDataGridViewCellPaintingEventArgs(e, node, this);
        }
        #endregion

        #endregion
    }
}
