namespace RENLEZA.Util.Logs
{
    using System;

    /// <summary>
    /// Holds a reference to a log group that was merged into another group.
    /// </summary>
    public class MergeInfo
    {
        /// <summary>
        /// Order in which it has been merged to a group.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeInfo"/> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="logGroup">The log group info.</param>
        /// <param name="timeShift">The time shift.</param>
        /// <param name="triggerTime">The trigger time.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="logGroup"/> is <langword>null</langword>.</exception>
        public MergeInfo(int index, ILogGroupInfo logGroup, TimeSpan timeShift, DateTime triggerTime)
        {
            if (logGroup == null)
            {
                throw new ArgumentNullException("logGroup");
            }

            LogGroupInfo = logGroup;
            Index = index;
            TriggerTimeShift = timeShift;
            TriggerTime = triggerTime;
        }

        /// <summary>
        /// Gets or sets the log group info.
        /// </summary>
        public ILogGroupInfo LogGroupInfo { get; set; }

        /// <summary>
        /// Gets or sets the time shift from beginnig of the merged group to the beginning of the first group.
        /// </summary>
        public TimeSpan TriggerTimeShift { get; set; }

        /// <summary>
        /// Gets the trigger time.
        /// </summary>
        public DateTime TriggerTime { get; private set; }
    }
}
