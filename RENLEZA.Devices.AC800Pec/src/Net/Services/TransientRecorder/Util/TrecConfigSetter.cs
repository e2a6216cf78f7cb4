using System;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Raised when the controller took a new transient recorder configuration.
    /// </summary>
    internal class NewTrecConfigSetEventArgs : EventArgs
    {
        public NewTrecConfigSetEventArgs(ITransientRecorder recorder, ITrecConfiguration configuration)
        {
            Recorder = recorder;
            Configuration = configuration;
        }

        public ITransientRecorder Recorder { get; private set; }

        public ITrecConfiguration Configuration { get; private set; }
    }

    /// <summary>
    /// Writes a transient recorder configuration to the controller: the sampling of a cyclic recorder, and with it the
    /// recorded and trigger signals of a configurable one (the sampling interval as a multiple of the recorder's own).
    /// </summary>
    internal class TrecConfigSetter
    {
        private readonly SimulinkServiceHandler _serviceHandler;

        public TrecConfigSetter(SimulinkServiceHandler serviceHandler)
        {
            _serviceHandler = serviceHandler;
        }

        public event EventHandler<NewTrecConfigSetEventArgs> NewTrecConfigurationSet;

        public void SetConfiguration(ITransientRecorder recorder, ITrecConfiguration configuration, TrecConfigurationStatusHandler callback)
        {
            var sampleConfig = new TransRecSampleConfig
            {
                uiNumSamples = (uint)configuration.LogSize,
                uiNumDec = (uint)(configuration.SamplingInterval / recorder.MinSamplingInterval),
                uiNumPretrig = (uint)configuration.PreTriggerItemCount
            };
            ConfigureTransientRecorderAnswerCallbackHandler answer = configOk =>
            {
                if (configOk)
                {
                    var handler = NewTrecConfigurationSet;
                    if (handler != null)
                    {
                        handler(this, new NewTrecConfigSetEventArgs(recorder, configuration));
                    }
                }
                callback(new ConfigurationRequestResult(recorder, configuration, configOk ? DataRequestStatus.Success : DataRequestStatus.Failure));
            };

            if (recorder.ConfigurationMode != ConfigurationMode.Configurable)
            {
                _serviceHandler.ConfigureTransientRecorder((uint)recorder.RecorderId, new TransRecConfigStd { SampleConfig = sampleConfig }, answer);
                return;
            }
            _serviceHandler.ConfigureTransientRecorder((uint)recorder.RecorderId, new TransRecConfigCfg
            {
                SampleConfig = sampleConfig,
                SignalConfig = configuration.RecordedDataPoints.Select(dp => Signal(dp.MonitoredDataPoint, dp.Index)).ToArray(),
                TriggerConfig = new[] { Signal(configuration.TriggerSignal, 0), Signal(configuration.CancelSignal, 1) }
            }, answer);
        }

        private static TransRecSignalConfigShort Signal(IDataPointDescriptor descriptor, int channel)
        {
            return new TransRecSignalConfigShort
            {
                bEnabled = descriptor != null,
                uiChannel = (uint)channel,
                uiGlobalId = descriptor == null ? 0 : (uint)descriptor.DataPointId
            };
        }
    }
}
