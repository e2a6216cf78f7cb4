/*
 * Keeps one parameters-tab mode per device id on top of the inherited parameters cache, so
 * ParametersUI can rebind a device's existing mode when that device becomes active again and drop
 * it when the device is removed.
 */
using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.Common.WinForms.Parameters.Cache;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    public partial class ParametersUI
    {
        public class PecToolCacheManager : ParametersCacheManager
        {
            //Cache for modes
            private readonly PerDeviceContainer<IParametersTabMode> _modesByDevice;

            /// <summary>
            /// Constructor.
            /// </summary>
            public PecToolCacheManager()
            {
                _modesByDevice = new PerDeviceContainer<IParametersTabMode>();
            }

            public IParametersTabMode GetModeForDevice(string deviceId)
            {
                return _modesByDevice[deviceId];
            }

            public void SetModeForDevice(string deviceId, IParametersTabMode mode)
            {
                _modesByDevice[deviceId] = mode;
            }

            public void RemoveModeForDevice(string deviceId)
            {
                // Stores null for the device, and ParametersUI treats a null result from
                // GetModeForDevice as meaning no cached mode and creates a new one.
                _modesByDevice[deviceId] = null;
            }
        }
    }
}
