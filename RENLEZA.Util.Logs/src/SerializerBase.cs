namespace RENLEZA.Util.Logs
{
    using System;

    using RENLEZA.Util.Logs.Properties;
    using RENLEZA.Util.Logs.Serialization;

    /// <summary>
    /// Implements a log group info serialization with error handling.
    /// </summary>
    public abstract class SerializerBase : ILogGroupInfoSerializer
    {
        /// <summary>
        /// Implements serialization of groupInfo to an underlying serialization mechanism based on data from <see cref="ILogGroupInfo"/> .
        /// </summary>
        /// <param name="groupInfo">The log group info.</param>
        protected abstract void SerializeSafely(LogGroupInfo groupInfo);

        /// <summary>
        /// Checks if the data is valid.
        /// </summary>
        /// <param name="groupInfo">The log group info.</param>
        protected virtual void ValidateGroupInfo(LogGroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                throw new ArgumentNullException("groupInfo");
            }

            if (groupInfo.Data == null)
            {
                string message = Resources.Error_MissingLogGroupInstance;
                throw new NullReferenceException(message);
            }
        }

        /// <summary>
        /// Serializes the specified log group info
        ///  to a specified storage resource.
        /// </summary>
        /// <param name="groupInfo">The group info.</param>
        /// <exception cref="System.NullReferenceException">Thrown if the log group data is not set.</exception>
        public void Serialize(LogGroupInfo groupInfo)
        {
            ValidateGroupInfo(groupInfo);
            SerializeSafely(groupInfo);
        }
    }
}
