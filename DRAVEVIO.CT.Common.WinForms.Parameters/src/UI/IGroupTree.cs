/*
 * Declares a tree of data point groups that supports moving between nodes, setting root and user
 * groups, selecting nodes by numeric group id, refreshing a group recursively, and creating or
 * editing nodes and separators.
 */
using RENLEZA.Core.Platform;
using System;
using System.Windows.Forms;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public interface IGroupTree
    {
        IDataPointGroup UserGroup { get; }
        bool AllowDrop { get; set; }

        void Clear();
        event EventHandler<SelectedGroupChangedEventArgs> SelectedGroupChanged;

        void MoveNext();
        void MovePrevious();

        void MoveDown();
        void MoveUp();
        void RemoveRoot();
        void RemoveUserGroup();

        void SetRoot(IDataPointGroup rootGroup, bool showRoot);
        void SetRoot(IDataPointGroup rootGroup, bool showRoot, bool selectRoot);
        void SetUserGroup(IDataPointGroup group);
        /// <summary>
        /// Nodes are selected here by numeric group id, while the controller's SelectGroup takes
        /// the group object.
        /// </summary>
        void TrySelectNode(int groupId);
        void SelectNode(int groupId);
        void RefreshGroupRecursively(IDataPointGroup group);

        void BeginNodeEdit(int groupId);
        void CreateNewNode();
        void CreateSeparator();
    }
}
