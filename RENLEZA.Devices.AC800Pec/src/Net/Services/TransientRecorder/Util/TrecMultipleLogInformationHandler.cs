/*
 * Callback signature receiving a list of transient recorders together with a list of log
 * information collections.
 */
using RENLEZA.Devices.Services.TransientRecorder;

using System.Collections.Generic;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    internal delegate void TrecMultipleLogInformationHandler(List<ITransientRecorder> recorders, List<TrecLogInformationCollection> infos);
}
