/*
 * Declares the contract for a controller that owns a group tree. Through it callers select groups
 * by object or by id, set the user and root groups, refresh a group and hear about
 * DisplayedGroupChanged.
 */
using RENLEZA.Core.Platform;
using System;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    public interface IGroupTreeController
    {
        /// <summary>
        /// The managed tree
        /// </summary>
        IGroupTree Tree { get; set; }

        void ClearTree();

        /// <summary>
        /// The currently selected group
        /// </summary>
        IDataPointGroup SelectedGroup { get; }

        void SelectGroup(IDataPointGroup group);
        void TrySelectGroup(int groupId);

        void SetUserGroup(IDataPointGroup group);
        void SetRootGroup(IDataPointGroup group, bool showRoot);
        /// <summary>
        /// This overload adds selectRoot to showRoot, matching the two SetRoot overloads on
        /// IGroupTree.
        /// </summary>
        void SetRootGroup(IDataPointGroup group, bool showRoot, bool selectRoot);

        void RefreshGroup(IDataPointGroup group);

        event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanged;

        void Unbind();
    }
}
