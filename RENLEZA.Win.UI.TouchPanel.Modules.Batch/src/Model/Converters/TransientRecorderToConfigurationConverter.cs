/*
 * Builds a TransientRecorderConfiguration for one recorder from its limits and a clone of its
 * current configuration. Scalar values are cast to uint, and the sampling interval becomes a
 * decimation factor. Trigger, cancel and recorded signals become SignalConfig entries carrying the
 * data point's id, name, unit and data type.
 */
using System;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.Converters
{
    internal class TransientRecorderToConfigurationConverter
    {
        public TransientRecorderConfiguration Convert(ITransientRecorder recorder)
        {
            ITrecConfiguration trecDevConfiguration = recorder.GetCurrentConfigurationClone();
            int minSamplingInterval = recorder.MinSamplingInterval;

            // NumDec uses integer division of the sampling interval by the minimum interval:
            // 1000/250 gives 4 and 1000/300 gives 3. A minimum of 0 gives 1, which avoids dividing
            // by zero.
            var configuration =
                new TransientRecorderConfiguration((uint) recorder.MaxMonitoredDataPoints)
                {
                    WriteToFile = recorder.StorageMode == StorageMode.File,
                    NumDec =
                        (uint)
                            (minSamplingInterval != 0
                                ? trecDevConfiguration.SamplingInterval/recorder.MinSamplingInterval
                                : 1),
                    RecorderId = (uint) recorder.RecorderId,
                    DisplayName = recorder.Name,
                    ConfigurationMode = recorder.ConfigurationMode,
                    MaxMonitoredDataPoints = (uint) recorder.MaxMonitoredDataPoints,
                    MaxNumberOfSamples = (uint) recorder.MaxNumberOfSamples,
                    MinSamplingInterval = (uint) minSamplingInterval,
                    LogSize = (uint) trecDevConfiguration.LogSize,
                    PreTriggerItemCount = (uint) trecDevConfiguration.PreTriggerItemCount
                };

            // Trigger and cancel signals are optional; a null one is simply not set on the
            // configuration.
            if (trecDevConfiguration.TriggerSignal != null)
            {
                configuration.TriggerSignal = CreateTriggerSignal(trecDevConfiguration.TriggerSignal);
            }

            if (trecDevConfiguration.CancelSignal != null)
            {
                configuration.CancelSignal = CreateCancelSignal(trecDevConfiguration.CancelSignal);
            }

            foreach (IListedDataPoint dataPoint in trecDevConfiguration.RecordedDataPoints)
            {
                // Each recorded point is stored under its own Index, so a later point with the
                // same Index replaces an earlier one.
                configuration.SignalConfigs[dataPoint.Index] = Convert_IListedDataPoint_To_SignalConfig(dataPoint);
            }

            return configuration;
        }

        /// <summary>
        /// The first SignalConfig argument is 0 for the trigger and 1 for the cancel signal, while
        /// recorded points pass their own Index there.
        /// </summary>
        private SignalConfig CreateTriggerSignal(IDataPointDescriptor source)
        {
            return new SignalConfig(0, (uint) source.DataPointId, source.Name, source.Unit, source.DataType);
        }

        private SignalConfig CreateCancelSignal(IDataPointDescriptor source)
        {
            return new SignalConfig(1, (uint) source.DataPointId, source.Name, source.Unit, source.DataType);
        }

        private SignalConfig Convert_IListedDataPoint_To_SignalConfig(IListedDataPoint source)
        {
            IDataPointDescriptor monitoredDataPoint = source.MonitoredDataPoint;
            return new SignalConfig((uint) source.Index, (uint) monitoredDataPoint.DataPointId,
                                    monitoredDataPoint.Name, monitoredDataPoint.Unit, monitoredDataPoint.DataType);
        }
    }
}
