/*
 * Callback signature that receives a collection of transient recorders.
 */
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    internal delegate void GetTrecCollectionCallbackHandler(TransientRecorderCollection recorders);
}
