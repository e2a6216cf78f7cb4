/*
 * Writes a transient recorder model file. It gets all recorders from the device's ITrecManager,
 * converts them into TransientRecorderConfigurations and serializes the result into the target
 * stream. CanCreate checks the preconditions. Create repeats the argument checks and throws
 * InvalidOperationException when CanCreate is false, so a caller may call Create directly and
 * handle that exception.
 */
using System;
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.Converters;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    internal class TransientRecorderModelFileCreator : ITransientRecorderModelFileCreator
    {
        private readonly TrecsCollectionToConfigurationConverter _converter = new TrecsCollectionToConfigurationConverter();
        private readonly TrecsConfigurationSerializer _serializer = new TrecsConfigurationSerializer();

        public bool CanCreate(IDeviceManager deviceManager, Stream target)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // The service check guards the GetDeviceService call in Create, so that call only runs
            // for devices that offer ITrecManager.
            return deviceManager.IsConnected &&
                   deviceManager.ServiceProvider.ProvidesService<ITrecManager>() && target.CanWrite;
        }

        public void Create(IDeviceManager deviceManager, Stream target)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (!CanCreate(deviceManager, target))
            {
                throw new InvalidOperationException("Can't create transient recorder model file.");
            }

            ITrecManager trecManager = deviceManager.ServiceProvider.GetDeviceService<ITrecManager>();
            TransientRecorderConfigurations trecConfigurations = _converter.Convert(trecManager.GetRecorders());
            _serializer.Serialize(trecConfigurations, target);
        }
    }
}
