/*
 * Carries a list of log group descriptions to event handlers, storing and returning the reference
 * given to the constructor.
 */
using System.Collections.Generic;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    public class LogGroupsEventArgs
    {
        private readonly IList<LogGroupInfo> logGroups;

        public IList<LogGroupInfo> LogGroups
        {
            get { return logGroups; }
        }

        public LogGroupsEventArgs(IList<LogGroupInfo> logGroups)
        {
            this.logGroups = logGroups;
        }
    }
}
