using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// A TreeView that knows how to move itself
    /// </summary>
    public class MovingTreeView : TreeView
    {
        #region Moving commands

        /// <summary>
        /// Select the next node, and expand it if it has any child nodes
        /// </summary>
        public void MoveNext()
        {
           
            if (SelectedNode == null)
            {
                return;
            }

            SelectedNode.Expand();
            if (SelectedNode.Nodes.Count > 0)
            {
                SelectedNode = SelectedNode.Nodes[0];
            }
            Focus();	//otherwise tree view won't let us move down
            
        }

        /// <summary>
        /// MoveNext, but stepping over as with F10.
        /// </summary>
        public void MoveDown()
        {
           
            if (SelectedNode == null) { return; }
            TreeNode curNode = SelectedNode;
            bool wasExpanded = curNode.IsExpanded;

            if (curNode.IsExpanded) { curNode.Collapse(); }
            if (CanMoveDown(curNode))
            {
                SelectedNode = curNode.NextNode;
            }

            if (wasExpanded) { curNode.Expand(); }
            Focus();	//otherwise tree view won't let us move down
        }

        /// <summary>
        /// test no next item in the logicaltarget that would indicate we were at
        /// the last node in the project
        /// </summary>
        /// <param name="activeItem">TreeNode to test to see if we can move down from it</param>
        /// <returns>Whether we can move down or not</returns>
        public bool CanMoveDown(TreeNode activeItem)
        {
            if (activeItem.Parent == null)
            {
                return !(activeItem.Index == Nodes.Count - 1);	//Not last in treeview
            }

            return Nodes.Contains(activeItem) || !(activeItem.Index == activeItem.Parent.Nodes.Count - 1);	//Not last under its parent
        }

        /// <summary>
        /// Select the parent node and collapse it
        /// </summary>
        public void MovePrevious()
        {
            if (SelectedNode != null && SelectedNode.Parent != null)
            {
                SelectedNode = SelectedNode.Parent;
                SelectedNode.Collapse();
            }
            Focus();	//otherwise tree view won't let us move down
        }

        public void MoveUp()
        {
            if (SelectedNode == null) { return; }

            TreeNode curNode = SelectedNode;

            curNode.Collapse();
            int curLevel = curNode.Level;

            if (curNode.Index != 0)
            {
                SelectedNode = curNode.PrevNode;
            }
            else if (curLevel == SelectedNode.Level)
            {
                MovePrevious();
            }
            Focus();	//otherwise tree view won't let us move down
        }

        #endregion
    }
}
