namespace RENLEZA.Util.Logs
{
    using System;

    using RENLEZA.Core.Util;
    using RENLEZA.Core.Util.Properties;
    using RENLEZA.Util.Logs.Properties;
    using RENLEZA.Util.Logs.Serialization;
    using RENLEZA.Util.Logs.LogEntries;

    /// <summary>
    /// Specifically handels serializers that use <see cref="LogGroupInfo.GroupFile"/> to determine 
    /// where a log group is to be saved and no proper <see cref="IFilesStore"/> has been defined.
    /// </summary>
    public abstract class GroupFileUsingSerializer : SerializerBase
    {
        /// <summary>
        /// Checks for the grupo info and <see cref="LogGroupInfo.GroupFile"/>.
        /// </summary>
        /// <param name="groupInfo">The log group info.</param>
        /// <exception cref="System.NullReferenceException">
        /// Thrown, if the <see cref="LogGroupInfo.GroupFile"/> property is not set.
        /// </exception>
        protected override void ValidateGroupInfo(LogGroupInfo groupInfo)
        {
            base.ValidateGroupInfo(groupInfo);
            if (groupInfo.GroupFile == null)
            {
                throw new NullReferenceException(Resources.Error_MissingLogGroupFile);
            }
        }
    }
}
