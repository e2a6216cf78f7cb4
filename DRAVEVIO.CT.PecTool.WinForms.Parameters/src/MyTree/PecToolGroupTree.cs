using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.MyGroups;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Util;
using IUserGroupsEditor = RENLEZA.Framework.Plugins.Environment.IUserGroupsEditor;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.MyTree
{
    /// <summary>
    /// PEC tool tree of data point groups found in PEC tool.
    /// </summary>
    public class PecToolGroupTree : GroupTree, IGroupTree
    {
        #region Constants
        private const string ErrorCaptionForMessageBox = "Error";

        // Constants for drawing on TreeView
        private const int TreeGlyphLOfset = -34;// Tree Glyph left ofset
        private const int TreeGlyphTOfset = 4;  // Tree Glyph top ofset 
        private const int TreeGlyphSq = 9;      // Tree Glyph square size
        private const int TreeTextTOfset = 1;   // Tree Text top ofset
        private const int TreeImageLOfset = 19; // Tree Image left ofset
        private const int LineWidth = 1;        // Line width between nodes

        #endregion Constants

        #region Fields

        /// <summary>
        /// Indicates the wish to edit groups.
        /// </summary>
        public IUserGroupsEditor Editor { private get; set; }

        /// <summary>
        /// Indicates the participation in displaying and editing a list on a device.
        /// </summary>
        public IParametersList List { private get; set; }

        #endregion Fields

        #region Custom draws
        /// <summary>
        /// Left offset for the TreeNode glyph.
        /// </summary>
        protected override int TreeGlyphLeftOfset
        {
            get { return TreeGlyphLOfset; }
        }

        /// <summary>
        /// Top offset for the TreeNode glyph.
        /// </summary>
        protected override int TreeGlyphTopOfset
        {
            get { return TreeGlyphTOfset; }
        }

        /// <summary>
        /// Glyph box size.
        /// </summary>
        protected override int TreeGlyphSquare
        {
            get { return TreeGlyphSq; }
        }

        /// <summary>
        /// Top text ofset.
        /// </summary>
        protected override int TreeTextTopOfset
        {
            get { return TreeTextTOfset; }
        }

        /// <summary>
        /// Left image ofset.
        /// </summary>
        protected override int TreeImageLeftOfset
        {
            get { return TreeImageLOfset; }
        }

        /// <summary>
        /// Line width that connects TreeNodes.
        /// </summary>
        protected override int LineBetweenWidth
        {
            get { return LineWidth; }
        }

        #endregion Custom draws

        #region Methods

        protected override bool IsGroupDropTarget(IDataPointGroup group)
        {
            return Editor.IsUserGroup(group) && group != UserGroup;
        }

        protected override void RunEditorAction(Action<IUserGroupsEditor> action)
        {
            action(Editor);
        }

        /// <summary>
        /// Create a groupseparator.
        /// </summary>
        public void CreateSeparator()
        {
            CreateSeparator(Editor);
        }

        protected override bool IsUserGroup(Func<IUserGroupsEditor, bool> func)
        {
            return func(Editor);
        }

        protected override bool CanBeParentForDataPoint(
            Func<IUserGroupsEditor, Func<bool>, bool> func)
        {
            IDataPointItem selectedItem = (IDataPointItem)List.SelectedItem;
            return func(Editor, delegate { return selectedItem.IsDataPoint; });
        }

        /// <summary>
        /// Create a new group if its name is not already taken.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
            Justification = "It's on Purpose."), SuppressMessage (
            "Microsoft.Security", "CA2102:CatchNonClsCompliantExceptionsInGeneralHandlers")]
        public override void CreateNewNode()
        {
            using (GroupEditorDialog groupEditorDlg = new GroupEditorDialog())
            {
                if (groupEditorDlg.ShowDialog(this) == DialogResult.OK)
                {
                    DecoratedTreeNode<IDataPointGroup> selectedTreeNode = (DecoratedTreeNode<IDataPointGroup>)treeControl.SelectedNode;

                    try
                    {
                        DecoratedTreeNode<IDataPointGroup> newTreeNode = new DecoratedTreeNode<IDataPointGroup>(
                            groupEditorDlg.GroupName, groupEditorDlg.GroupName);

                        newTreeNode.Item = Editor.CreateGroup(selectedTreeNode.Item, groupEditorDlg.GroupName);
                        newTreeNode.Item.Description = groupEditorDlg.GroupComment;
                        newTreeNode.ToolTipText = groupEditorDlg.GroupComment;
                        newTreeNode.ImageIndex = 2;
                        newTreeNode.SelectedImageIndex = 2;

                        selectedTreeNode.Nodes.Add(newTreeNode);
                    }
                    catch (ArgumentException argumentException)
                    {
                        MessageBox.Show(this, argumentException.Message, ErrorCaptionForMessageBox,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Renames a node according to user input.
        /// </summary>
        /// <param name="groupId">Identity of the group to rename.</param>
        public void BeginNodeEdit(int groupId)
        {
            DecoratedTreeNode<IDataPointGroup> oldTreeNode = FindNode(groupId);

            using (GroupEditorDialog groupEditorDlg = new GroupEditorDialog())
            {
                groupEditorDlg.GroupName = oldTreeNode.Item.GroupName;
                groupEditorDlg.GroupComment = oldTreeNode.Item.Description;

                if (groupEditorDlg.ShowDialog(this) == DialogResult.OK)
                {
                    Editor.SetDescription(groupEditorDlg.GroupComment, oldTreeNode.Item);
                    oldTreeNode.ToolTipText = groupEditorDlg.GroupComment;

                    try
                    {
                        Editor.RenameGroup(oldTreeNode.Item, groupEditorDlg.GroupName);
                    }
                    catch (ArgumentException argumentException)
                    {
                        MessageBox.Show(this, argumentException.Message, ErrorCaptionForMessageBox,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    RenameGroupOnTree(oldTreeNode);
                }
            }
        }

        /// <summary>
        /// Renames a node in the display.
        /// </summary>
        /// <param name="oldNode">The data point group to rename the node for.</param>
        /// <remarks>This is a hack used to display that a node can be renamed when a user changes data point group in the data sync client.
        /// Can't use parent.Textchanged, or TreeNode.Text because tostring-function is overriden by the DecoratedNode.<br/>
        /// This code will NOT actually save the data, only update the display.</remarks>
        private static void RenameGroupOnTree(DecoratedTreeNode<IDataPointGroup> oldNode)
        {
            DecoratedTreeNode<IDataPointGroup> tmp = new DecoratedTreeNode<IDataPointGroup>(
                oldNode.Item, oldNode.Item.GroupId.ToString(), oldNode.Item.GroupName);

            tmp.ToolTipText = oldNode.Item.Description;

            // copy sub-nodes to new node
            TreeNode[] subNodes = new TreeNode[oldNode.Nodes.Count];
            oldNode.Nodes.CopyTo(subNodes, 0);
            oldNode.Nodes.Clear();
            tmp.Nodes.AddRange(subNodes);

            // Update the parent's node, remove old node and insert the new one.
            int nodeIndex = oldNode.Index;
            TreeNode parent = oldNode.Parent;
            parent.Nodes.Remove(oldNode);
            parent.Nodes.Insert(nodeIndex, tmp);
        }

        /// <summary>
        /// Add new data point into group.
        /// </summary>
        /// <param name="targetGroup"></param>
        /// <remarks>
        /// Only adds DataPoints, not Separators. Utilizes the UserGroups feature of PEC Tool.
        /// </remarks>
        protected override void AddDataPoint(IDataPointGroup targetGroup)
        {
            IDataPointItem selectedItem = (IDataPointItem)List.SelectedItem;

            if (selectedItem.IsDataPoint)
            {
                Editor.AddDataPoint(targetGroup, selectedItem.DataPointDescriptor);
            }
        }

        #endregion Methods

        #region Implementation of IGroupTree

        void IGroupTree.Clear()
        {
            Clear();
        }

        void IGroupTree.MoveNext()
        {
            MoveNext();
        }

        void IGroupTree.MovePrevious()
        {
            MovePrevious();
        }

        void IGroupTree.MoveDown()
        {
            MoveDown();
        }

        void IGroupTree.MoveUp()
        {
            MoveUp();
        }

        void IGroupTree.RemoveRoot()
        {
            RemoveRoot();
        }

        void IGroupTree.RemoveUserGroup()
        {
            RemoveUserGroup();
        }

        void IGroupTree.SetRoot(IDataPointGroup group, bool showEmpty)
        {
            SetRoot(group, showEmpty);
        }

        void IGroupTree.SetRoot(IDataPointGroup group, bool showEmpty, bool showDataPoints)
        {
            SetRoot(group, showEmpty, showDataPoints);
        }

        void IGroupTree.SetUserGroup(IDataPointGroup group)
        {
            SetUserGroup(group);
        }

        void IGroupTree.TrySelectNode(int nodeId)
        {
            TrySelectNode(nodeId);
        }

        void IGroupTree.SelectNode(int nodeId)
        {
            SelectNode(nodeId);
        }

        IDataPointGroup IGroupTree.UserGroup
        {
            get { return UserGroup; }
        }

        event EventHandler<SelectedGroupChangedEventArgs> IGroupTree.SelectedGroupChanged
        {
            add { SelectedGroupChanged += value; }
            remove { SelectedGroupChanged -= value; }
        }

        void IGroupTree.RefreshGroupRecursively(IDataPointGroup group)
        {
            RefreshGroupRecursively(group);
        }

        #endregion Implementation of IGroupTree
    }
}
