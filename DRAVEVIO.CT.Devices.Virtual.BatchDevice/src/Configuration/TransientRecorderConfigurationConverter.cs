/*
 * Maps between the XML recorder model and the device TransRec, in both directions. Convert drops
 * empty signal slots, sorts signals by channel and resolves each one against the live signal
 * sources by global id. It then builds static, sample and runtime configs, with trigger and cancel
 * in the two TriggerConfig slots. ConvertInverse reads those fields back, recovers the mode, and
 * fills the signal array by position. The file provider uses both directions through the Converter
 * and InverseConverter delegates.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;

    using global::RENLEZA.Core.Platform;
    using global::RENLEZA.Devices.Services.TransientRecorder.Enums;

    /// <summary>
    /// Converter from <see cref="TransientRecorderConfiguration"/> to <see cref="TransRec"/> objects and vice versa.
    /// </summary>
    internal class TransientRecorderConfigurationConverter 
        : TransRecCreatorBase, ITransientRecorderConfigurationConverter
    {
        public TransientRecorderConfigurationConverter(
            IDataTypeResolver dataTypeResolver, 
            string deviceName, 
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources) 
            : base(dataTypeResolver, deviceName, signalSources)
        {
             
        }

        /// <summary>
        /// Method-group conversions, so callers get Converter delegates bound to this instance and
        /// its signal sources.
        /// </summary>
        public Converter<TransientRecorderConfiguration, TransRec> Converter
        {
            get
            {
                return Convert;
            }
        }

        public Converter<TransRec, TransientRecorderConfiguration> InverseConverter
        {
            get
            {
                return ConvertInverse;
            }
        }

        /// <summary>
        /// Null input is rejected up front. Every later step dereferences input.
        /// </summary>
        private TransientRecorderConfiguration ConvertInverse(TransRec input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            var staticConfig = input.StaticConfig;
            var configurationMode = ConvertConfigurationMode(staticConfig);
            var sampleConfiguration = input.SampleConfig;
            // The signal array is sized from uiMaxNumInputs, not from the signal count. This also
            // sets MaxMonitoredDataPoints to the same value.
            var configuration = new TransientRecorderConfiguration(input.StaticConfig.uiMaxNumInputs)
                                    {
                                        RecorderId = staticConfig.uiRecorderId, 
                                        DisplayName = staticConfig.sRecorderName, 
                                        NumDec = sampleConfiguration.uiNumDec,
                                        WriteToFile = staticConfig.bWriteToFile,
                                        MaxNumberOfSamples = staticConfig.uiMaxNumSamples,
                                        MinSamplingInterval = staticConfig.uiRecorderSampleTime,
                                        PreTriggerItemCount = sampleConfiguration.uiNumPretrig,
                                        LogSize = sampleConfiguration.uiNumSamples,
                                        ConfigurationMode = configurationMode
                                        
                                    };

            // Null trigger data leaves TriggerSignal and CancelSignal null. Otherwise both slots
            // are read, so default placeholders from Convert come back as non-null signals with id
            // 0 and empty names.
            ConvertTriggerConfig(input.TriggerConfig,configuration);

            // Signals are copied by list position into the array sized above. Each index must
            // therefore be below uiMaxNumInputs.
            ConvertSignals(input.SignalConfig, configuration);

            return configuration;
        }

        private TransRec Convert(TransientRecorderConfiguration input)
        {
            // Null slots are dropped and the rest ordered by channel. For example, slots [null, ch
            // 2, ch 0] yield [ch 0, ch 2].
            var signalsConfigs =
                input.SignalConfigs.Where(or => or != null).OrderBy(or => or.Channel).Select(Convert_SignalConfig_To_TransRecSingnalConfig).ToArray();
            var dataSize = DetermineDataSize(signalsConfigs);
            // The configurable flag is true only for ConfigurationMode.Configurable. Cyclic, or
            // any other value, passes false.
            var staticConfig = GenerateStaticConfig(
                dataSize, 
                input.ConfigurationMode == ConfigurationMode.Configurable, 
                input.MaxMonitoredDataPoints, 
                input.RecorderId, 
                input.DisplayName, 
                input.MinSamplingInterval);

            // These three fields are assigned after generation, so the TransRec always carries the
            // input's name, sample limit and write-to-file setting.
            staticConfig.sRecorderName = input.DisplayName;
            staticConfig.uiMaxNumSamples = input.MaxNumberOfSamples;
            staticConfig.bWriteToFile = input.WriteToFile;

            var transientRecorderConfiguration = new TransRec
                    {
                        RuntimeInfo = GenerateRuntimeInfo(),
                        SampleConfig = GenerateSampleConfig(input.PreTriggerItemCount, input.LogSize, input.NumDec),
                        StaticConfig = staticConfig,
                        SignalConfig = signalsConfigs,
                        Records = new TransRecRecordHeaderShort[0],
                        TriggerConfig = new TransRecSignalConfig[2]
                    };
            // Both slots start as placeholders, so TriggerConfig always has exactly two entries.
            // Slot 0 is the trigger and slot 1 is the cancel signal. ConvertTriggerConfig relies
            // on these indexes.
            transientRecorderConfiguration.TriggerConfig[0] = CreateDefaultSignal();
            transientRecorderConfiguration.TriggerConfig[1] = CreateDefaultSignal();
            if (input.TriggerSignal != null)
            {
                transientRecorderConfiguration.TriggerConfig[0] =
                    Convert_SignalConfig_To_TransRecSingnalConfig(input.TriggerSignal);    
            }
            if (input.CancelSignal != null)
            {
                transientRecorderConfiguration.TriggerConfig[1] =
                    Convert_SignalConfig_To_TransRecSingnalConfig(input.CancelSignal);
            }  
            
            return transientRecorderConfiguration;
        }

        private void ConvertTriggerConfig(IList<TransRecSignalConfig> triggerConfig, TransientRecorderConfiguration configuration)
        {
            if (triggerConfig == null)
            {
                return;
            }
            configuration.TriggerSignal = Convert_TransRecSingnalConfig_To_SignalConfig(triggerConfig[0]);
            configuration.CancelSignal = Convert_TransRecSingnalConfig_To_SignalConfig(triggerConfig[1]);
        }

        private void ConvertSignals(IList<TransRecSignalConfig> signalConfig, TransientRecorderConfiguration configuration)
        {
            for (int i = 0; i < signalConfig.Count; i++)
            {
                configuration.SignalConfigs[i] = Convert_TransRecSingnalConfig_To_SignalConfig(signalConfig[i]);
            }
        }

        private TransRecSignalConfig Convert_SignalConfig_To_TransRecSingnalConfig(
            SignalConfig sourceSignal)
        {
            if(sourceSignal==null)
                throw new ArgumentNullException("sourceSignal");

            var sourceSignalValues = SignalSources.ModelInstance;
            // SingleOrDefault returns null when no source has this global id, and throws
            // InvalidOperationException when more than one does.
            var pseSignal =
                sourceSignalValues.Values.SingleOrDefault(elem => elem.SignalInfo.GlobalId == sourceSignal.Id);

            if (pseSignal == null)
            {
                // Without a matching live signal, the name, unit and converted data type come from
                // the XML, the data type size is left at its default, and the entry is marked not
                // PSE data.
                return CreateNoPSEDataTransRecSignalConfig(sourceSignal);
            }

            // With a match, the live signal's type, size, name, unit and id take precedence. Only
            // the channel is kept from the XML.
            return CreatePSEDataTransRecSignalConfig(sourceSignal, pseSignal);
        }

        private TransRecSignalConfig CreateNoPSEDataTransRecSignalConfig(SignalConfig sourceSignal)
        {
            return new TransRecSignalConfig
                {
                    bEnabled = true,
                    bIsPSEData = false,
                    sName = sourceSignal.Name,
                    sUnit = sourceSignal.Unit,
                    uiChannel = sourceSignal.Channel,
                    uiGlobalId = sourceSignal.Id,
                    eDataTypeId = DataTypesConverter.CTDataType_To_DataTypes(sourceSignal.DataType)
                };
        }

        private TransRecSignalConfig CreatePSEDataTransRecSignalConfig(SignalConfig sourceSignal, ISignal pseSignal)
        {
            var pseSignalInfo = pseSignal.SignalInfo;
            return new TransRecSignalConfig()
                {
                    bEnabled = true,
                    bIsPSEData = true,
                    eDataTypeId = pseSignalInfo.DataType,
                    sName = pseSignalInfo.Name,
                    sUnit = pseSignalInfo.Unit,
                    uiChannel = sourceSignal.Channel,
                    uiDataTypeSize = pseSignalInfo.DataSize,
                    uiGlobalId = pseSignalInfo.GlobalId
                };
        }

        private SignalConfig Convert_TransRecSingnalConfig_To_SignalConfig(TransRecSignalConfig sourceSignal)
        {
            // The reverse mapping keeps channel, id, name, unit and type, and drops the enabled,
            // PSE and size flags.
            return new SignalConfig(sourceSignal.uiChannel, sourceSignal.uiGlobalId, sourceSignal.sName, sourceSignal.sUnit, sourceSignal.eDataTypeId);
        }

        private static ConfigurationMode ConvertConfigurationMode(TransRecStaticConfig staticConfig)
        {
            ConfigurationMode configurationMode;
            // StandardMode maps to Cyclic and ConfigurableMode to Configurable. Any other recorder
            // mode throws ArgumentOutOfRangeException, which aborts ConvertInverse and so the
            // whole Update.
            switch (staticConfig.eRecorderMode)
            {
                case TransRecMode.StandardMode:
                    configurationMode = ConfigurationMode.Cyclic;
                    break;
                case TransRecMode.ConfigurableMode:
                    configurationMode = ConfigurationMode.Configurable;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return configurationMode;
        }

        /// <summary>
        /// A placeholder trigger entry that is enabled, marked PSE data, with channel and global id
        /// 0 and empty name and unit.
        /// </summary>
        private static TransRecSignalConfig CreateDefaultSignal()
        {
            return new TransRecSignalConfig
            {
                bEnabled = true,
                bIsPSEData = true,
                eDataTypeId = default(DataTypes),
                sName = "",
                sUnit = "",
                uiChannel = 0,
                uiDataTypeSize = 0,
                uiGlobalId = 0
            };
        }

        private static TransRecSampleConfig GenerateSampleConfig(
            uint preTriggerItemCount,
            uint logSize,
            uint numDec)
        {
            return new TransRecSampleConfig()
            {
                uiNumPretrig = preTriggerItemCount,
                uiNumSamples = logSize,
                uiNumDec = numDec
            };
        }
    }
}
