/*
 * Converts every recorder in the collection, in enumeration order, into one configuration entry
 * using a single shared per-recorder converter. A null collection throws ArgumentNullException,
 * and an empty one yields an empty configurations object.
 */
using System;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.Converters
{
    internal class TrecsCollectionToConfigurationConverter
    {
        public TransientRecorderConfigurations Convert(TransientRecorderCollection recorders)
        {
            if (recorders == null)
            {
                throw new ArgumentNullException("recorders");
            }

            var configurations = new TransientRecorderConfigurations();
            foreach (ITransientRecorder recorder in recorders)
            {
                configurations.Configurations.Add(_converter.Convert(recorder));
            }

            return configurations;
        }
        private readonly TransientRecorderToConfigurationConverter _converter = new TransientRecorderToConfigurationConverter();
    }
}
