using System.Collections.Generic;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// The logs the reading thread of <see cref="TrecLogReader"/> is to read.
    /// </summary>
    internal class ReadLogsArgs
    {
        public ReadLogsArgs(IList<ITrecLogInformation> logInformationList)
        {
            LogInformationList = logInformationList;
        }

        public IList<ITrecLogInformation> LogInformationList { get; private set; }
    }
}
