using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// Edits the user's data-point groups: groups, separators (groups without a name) and their data points.
    /// </summary>
    public interface IUserGroupsEditor
    {
        IDataPointGroup UserRootGroup { get; set; }

        bool IsUserGroup(IDataPointGroup group);

        bool IsSeparator(IDataPointGroup group);

        /// <exception cref="System.ArgumentException">the name is empty or taken by a sibling</exception>
        IDataPointGroup CreateGroup(IDataPointGroup parent, string name);

        void AddEmptyGroup(IDataPointGroup parent, IDataPointGroup group);

        void DeleteGroup(IDataPointGroup group);

        /// <exception cref="System.ArgumentException">the name is empty or taken by a sibling</exception>
        void RenameGroup(IDataPointGroup group, string name);

        void SetDescription(string description, IDataPointGroup group);

        void AddDataPoint(IDataPointGroup group, IDataPointDescriptor descriptor);

        void RemoveDataPoint(IDataPointGroup group, IDataPointDescriptor descriptor);

        void MoveGroup(IDataPointGroup newParent, IDataPointGroup group, int index);

        /// <summary>
        /// Moves the group right after the target, among the target's siblings.
        /// </summary>
        void MoveGroupNext(IDataPointGroup target, IDataPointGroup group);
    }
}
