namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    public interface IGroupContext
    {
        /// <summary>
        /// Gets a value indicating whether to include data points or not..
        /// </summary>
        bool IncludeDataPoints { get; }

        /// <summary>
        /// Gets a value indicating whether to recurse the child groups.
        /// </summary>
        bool RecurseChildGroups { get;}

        /// <summary>
        /// Gets a value indicating whether to ignore the group data.
        /// </summary>
        bool IgnoreGroupData { get; }
    }
}
