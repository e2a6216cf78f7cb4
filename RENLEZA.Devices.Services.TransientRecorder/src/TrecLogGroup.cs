/*
 * Serializable log group that carries the transient recorder log information that
 * TrecLogGroupInfo.Refresh reads.
 */
using System;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    [Serializable]
    public class TrecLogGroup : LogGroup
    {
        public ITrecLogInformation LogInformation { get; set; }

        public TrecLogGroup(ITrecLogInformation logInformation)
        {
            LogInformation = logInformation;
        }
    }
}
