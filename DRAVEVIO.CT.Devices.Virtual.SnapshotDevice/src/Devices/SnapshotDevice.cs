/*
 * Static snapshot device whose transient recorders come from a
 * SnapshotTransientRecorderModelProvider. The base class supplies the signal model, time
 * converter, data type resolver and application details, and this class hands them to the
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Components;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Devices
{
    /// <summary>
    /// Implementation of static snapshot device.
    /// </summary>
    [Serializable]
    public class SnapshotDevice : StaticDeviceBase<IStaticSnapshotDeviceConfiguration>
    {
        #region Constructors
        public SnapshotDevice(IStaticSnapshotDeviceConfiguration configuration, string deviceType, string deviceRelease, string deviceDescription, string applicationName, string applicationVersion, string applicationRelease, string deviceName)
            : base(configuration,  deviceType, deviceRelease, deviceDescription, applicationName, applicationVersion, applicationRelease, deviceName)
        {
        }
        #endregion
        
        /// <summary>
        /// Passes the device's own signal model provider, so the recorders' signals come from the
        /// same model the device exposes.
        /// </summary>
        protected override IModelProvider<Dictionary<uint, ITransientRecorder>> CreateTrecModelProvider(IStaticSnapshotDeviceConfiguration configuration)
        {
            return new SnapshotTransientRecorderModelProvider(configuration, SignalsModelProvider, _timeConverter, DataTypeResolver, ApplicationName, ApplicationVersion, ApplicationRelease, DeviceName);
        }
    }
}
