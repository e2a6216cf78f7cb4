/*
 * Shared base for transient recorders. It holds one mutable configuration object, merges incoming
 * signal and trigger settings into it and generates sample buffers from the signal sources.
 * Configure replaces the sample settings, and its full form also rebuilds the signal and trigger
 * lists and the slot size from the merged signals. GenerateSamples lays out one slot per channel
 * per sample, starting a pretrigger period before the trigger time. Subclasses decide when records
 * exist and supply per-signal defaults through GenerateSignalConfig.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public abstract class TransientRecorderBase : ITransientRecorder
    {
        protected readonly IModelProvider<SortedDictionary<uint, ISignal>> SignalSources;
        protected readonly ITimeConverter TimeConverter;
        /// <summary>
        /// Shared and changed in place by Configure and by subclasses; the configuration getters
        /// hand out this same instance.
        /// </summary>
        protected readonly TransRec TransientRecorderConfig;
        private readonly IDataTypeResolver _dataTypeResolver;

        public abstract void Initialize();
        public abstract uint Id { get; }
        public abstract TransRec TransientRecorderConfiguration { get; }
        public abstract void ClearTransientRecorder();
        public abstract void TriggerTransientRecorder();
        public abstract void CancelTransientRecorder();
        public abstract TransRecRecord ReadTransientRecord(uint id);
        protected abstract TransRecSignalConfig GenerateSignalConfig(uint channel, ISignal signal);

        protected TransientRecorderBase(
            IDataTypeResolver dataTypeResolver,
            ITimeConverter timeConverter,
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources,
            TransRec transientRecorderConfig)
        {
            _dataTypeResolver = dataTypeResolver;
            TimeConverter = timeConverter;
            SignalSources = signalSources;
            TransientRecorderConfig = transientRecorderConfig;
        }

        public virtual void Configure(TransRecConfigStd sampleConfig)
        {
            // Only the sample settings are replaced; signals, triggers and the slot size stay as
            // they were.
            TransientRecorderConfig.SampleConfig = sampleConfig.SampleConfig;
        }

        public virtual void Configure(TransRecConfigCfg configCfg)
        {
            TransientRecorderConfig.SampleConfig = configCfg.SampleConfig;
            // Signals are merged first because the size on the next line is computed from the
            // merged list; an empty merge gives the undefined type.
            TransientRecorderConfig.SignalConfig = MergeSignalConfigs(TransientRecorderConfig.SignalConfig, configCfg.SignalConfig);
            TransientRecorderConfig.StaticConfig.uiDataTypeSize = _dataTypeResolver.DataTypeSize(DetermineDataType(TransientRecorderConfig.SignalConfig));
            TransientRecorderConfig.TriggerConfig = MergeSignalConfigs(TransientRecorderConfig.TriggerConfig, configCfg.TriggerConfig);
        }

        /// <summary>
        /// Returns the type of the widest signal by uiDataTypeSize. On equal sizes the later entry
        /// wins, so for sizes 4, 8, 8 the third signal's type is returned.
        /// </summary>
        protected DataTypes DetermineDataType(TransRecSignalConfig[] signals)
        {
            if (signals.Length == 0)
            {
                return DataTypes.SoapDtUndefined;
            }

            return signals.Aggregate((agg, next) => agg.uiDataTypeSize > next.uiDataTypeSize ? agg : next).eDataTypeId;
        }

        protected byte[] GenerateSamples(
            TransRecSignalConfig[] signalConfigs, 
            uint dataPadding, 
            TransRecSampleConfig sampleConfig,
            double triggerTime, 
            uint sampleTimeMicroseconds)
        {
            if (signalConfigs == null || signalConfigs.Length == 0)
            {
                return new byte[0];
            }

            // The channel count is the highest channel number plus one, so channels 0 and 3 give
            // four slots per sample. Slots for absent or disabled channels stay zero.
            var signalsCount = signalConfigs.Aggregate((config, signalConfig) => config.uiChannel > signalConfig.uiChannel ? config : signalConfig).uiChannel + 1;
            var allSamples = new byte[dataPadding * sampleConfig.uiNumSamples * signalsCount];

            var triggerTicks = TimeConverter.ToPecSpecificTicks(TimeConverter.SecondsToTicks(triggerTime));
            var sampleTimeTicks = TimeConverter.MicrosecondsToTicks(sampleTimeMicroseconds);
            // Sampling starts uiNumPretrig sample periods before the trigger; with 100 pretrigger
            // samples at 50 microseconds, it starts 5 milliseconds earlier.
            var startTicks = triggerTicks.AddTicks(-1 * sampleConfig.uiNumPretrig * sampleTimeTicks);

            var signals = SignalSources.ModelInstance;

            foreach (var signalConfig in signalConfigs)
            {
                if (signalConfig.bEnabled)
                {
                    var signal = signals[signalConfig.uiGlobalId];
                    var converter = _dataTypeResolver.DetermineConverter(signalConfig.eDataTypeId);

                    // Samples are interleaved: sample i of channel c starts at (i * channel count
                    // + c) * slot width. With 4 channels and 8-byte slots, sample 2 of channel 1
                    // sits at byte 72.
                    var offset = (int)(signalConfig.uiChannel * dataPadding);
                    var offsetStep = (int)(signalsCount * dataPadding);

                    var ticks = startTicks;
                    for (int i = 0; i < sampleConfig.uiNumSamples; i++)
                    {
                        converter(allSamples, offset, signal.GetValue(ticks));

                        ticks = ticks.AddTicks(sampleTimeTicks);
                        offset += offsetStep;
                    }
                }
            }

            return allSamples;
        }

        private TransRecSignalConfig[] MergeSignalConfigs(
            TransRecSignalConfig[] originalSignalConfig, 
            TransRecSignalConfigShort[] newSignalConfig)
        {
            // A null new list clears the configuration. Otherwise the result follows the order of
            // the new list, and old entries it does not name are dropped.
            if (newSignalConfig == null)
            {
                return new TransRecSignalConfig[0];
            }

            var result = new List<TransRecSignalConfig>(newSignalConfig.Length);
            foreach (var signalConfig in newSignalConfig)
            {
                var oldConfig = originalSignalConfig.FirstOrDefault(config => config.uiGlobalId == signalConfig.uiGlobalId);
                // If SignalUnavailable is thrown while merging an entry, that entry is left out
                // and the remaining entries are still merged.
                try
                {
                    oldConfig = MergeSignalConfig(oldConfig, signalConfig);
                    // When there is no old entry and no signal source for the id, a bare entry is
                    // still kept, with only the enabled flag, channel and id set.
                    if (oldConfig == null)
                    {
                        result.Add(new TransRecSignalConfig
                        {
                            bEnabled = signalConfig.bEnabled,
                            uiChannel = signalConfig.uiChannel,
                            uiGlobalId = signalConfig.uiGlobalId
                        });
                    }
                    else
                    {
                        oldConfig.uiChannel = signalConfig.uiChannel;
                        result.Add(oldConfig);
                    }
                }
                catch (SignalUnavailable)
                {}
            }

            return result.ToArray();
        }

        /// <summary>
        /// Existing entries are updated in place and returned, so old config objects are reused. A
        /// new entry starts from the subclass defaults at channel 0 before the requested channel is
        /// applied.
        /// </summary>
        private TransRecSignalConfig MergeSignalConfig(TransRecSignalConfig oldConfig, TransRecSignalConfigShort signalConfig)
        {
            if (oldConfig == null)
            {
                ISignal signal;
                if (!SignalSources.ModelInstance.TryGetValue(signalConfig.uiGlobalId, out signal))
                {
                    return null;
                }

                oldConfig = GenerateSignalConfig(0, signal);
            }

            oldConfig.bEnabled = signalConfig.bEnabled;
            oldConfig.uiChannel = signalConfig.uiChannel;
            oldConfig.uiGlobalId = signalConfig.uiGlobalId;
            
            return oldConfig;
        }
    }
}
