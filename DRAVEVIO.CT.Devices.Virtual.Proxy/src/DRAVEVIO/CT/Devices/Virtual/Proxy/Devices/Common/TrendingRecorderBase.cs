/*
 * Shared base for trending recorders. It keeps one mutable configuration, merges incoming signal
 * selections into it and fills a sample buffer and a timestamp buffer for a window of samples.
 * Timestamps are written with the resolver's converter for doubles, in the time converter's
 * seconds, and take that type's width. Configure needs both a sample and a signal configuration,
 * and any requested signal that has no source is logged and dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public abstract class TrendingRecorderBase : ITrendingRecorder
    {
        /// <summary>
        /// Byte width of each sample slot that subclasses pass to GenerateSamples.
        /// </summary>
        protected const int DefaultDataPadding = 8;

        protected readonly IDataTypeResolver DataTypeResolver;
        protected readonly ITimeConverter TimeConverter;
        protected readonly Action<byte[], int, double> TimestampConverter;
        protected readonly int TimestampPadding;
        protected IModelProvider<SortedDictionary<uint, ISignal>> SignalSource;
        protected TrendRec TrendRecConfig;

        public abstract uint Id { get; }
        public abstract TrendRec TrendingRecorderConfiguration { get; }
        public abstract TrendRecRecord ReadTrendingRecords(uint prevBufferNumber);
        public abstract void ClearTrendingRecorder();
        protected abstract TrendRecSignalConfig GenerateSignalConfig(uint channel, ISignal signal);

        protected TrendingRecorderBase(
            IModelProvider<SortedDictionary<uint, ISignal>> signalSource,
            TrendRec trendRecConfig,
            IDataTypeResolver dataTypeResolver,
            ITimeConverter timeConverter)
        {
            if (signalSource == null) throw new ArgumentNullException("signalSource");
            if (trendRecConfig == null) throw new ArgumentNullException("trendRecConfig");
            if (dataTypeResolver == null) throw new ArgumentNullException("dataTypeResolver");
            if (timeConverter == null) throw new ArgumentNullException("timeConverter");

            SignalSource = signalSource;
            TrendRecConfig = trendRecConfig;
            DataTypeResolver = dataTypeResolver;
            // Fixed at construction, so every timestamp uses the double converter whatever the
            // signal types are.
            TimestampConverter = dataTypeResolver.DetermineConverter(DataTypes.SoapDtDouble);
            TimestampPadding = (int)dataTypeResolver.DataTypeSize(DataTypes.SoapDtDouble);
            TimeConverter = timeConverter;
        }

        public void Configure(TrendRecConfig config)
        {
            if (config == null) throw new ArgumentNullException("config");
            if (config.SampleConfig == null) throw new ArgumentException("config.SampleConfig");

            TrendRecConfig.SampleConfig = config.SampleConfig;
            // The sample settings are replaced before merging. Both signal lists must be non-null,
            // or the merge throws.
            TrendRecConfig.SignalConfig = MergeSignalConfigs(TrendRecConfig.SignalConfig, config.SignalConfig);
        }

        private TrendRecSignalConfig[] MergeSignalConfigs(
            TrendRecSignalConfig[] originalSignalConfig, 
            TrendRecSignalConfigShort[] newSignalConfig)
        {
            if (originalSignalConfig == null) throw new ArgumentNullException("originalSignalConfig");
            if (newSignalConfig == null) throw new ArgumentNullException("newSignalConfig");

            var result = new List<TrendRecSignalConfig>(newSignalConfig.Length);
            var channel = 0;
            var signalSourceModelInstance = SignalSource.ModelInstance;
            if (signalSourceModelInstance == null) throw new InvalidOperationException("SignalSource.ModelInstance");

            // The result follows the order of the new list. Old entries not named again are
            // dropped, and matched old entries are changed in place and reused.
            foreach (var signalConfig in newSignalConfig)
            {
                var oldConfig = originalSignalConfig.FirstOrDefault(config => config.uiGlobalId == signalConfig.uiGlobalId);
                ISignal signal;
                if (oldConfig == null)
                {
                    if (!signalSourceModelInstance.TryGetValue(signalConfig.uiGlobalId, out signal))
                    {
                        // An id with neither an old entry nor a signal source is logged and
                        // skipped, so the rest of the configuration still applies.
                        global::RENLEZA.Core.Log.CTLog.Instance.Log("Can't find signal's configuration: " + signalConfig.uiGlobalId);
                        continue;
                    }

                    oldConfig = GenerateSignalConfig((uint)channel++, signal);
                }

                oldConfig.bEnabled = signalConfig.bEnabled;
                oldConfig.uiChannel = signalConfig.uiChannel;
                oldConfig.uiGlobalId = signalConfig.uiGlobalId;

                result.Add(oldConfig);
            }

            return result.ToArray();
        }

        protected void GenerateSamples(
            out byte[] samples, out byte[] timestamps,
            int size, TrendRecSignalConfig[] signalConfigs, 
            int dataPadding, DateTime startTime,
            long sampleTimeTicks)
        {
            if (signalConfigs == null || signalConfigs.Length == 0)
            {
                samples = new byte[0];
                timestamps = new byte[0];
                return;
            }

            // The channel count is the highest channel number plus one; slots for missing or
            // disabled channels stay zero.
            var signalsCount = signalConfigs.Aggregate((config, signalConfig) => config.uiChannel > signalConfig.uiChannel ? config : signalConfig).uiChannel + 1;
            samples = new byte[signalsCount * size * dataPadding];
            timestamps = new byte[signalsCount * size * TimestampPadding];

            foreach (var signalConfig in signalConfigs)
            {
                if (signalConfig.bEnabled)
                {
                    var signal = SignalSource.ModelInstance[signalConfig.uiGlobalId];
                    var converter = DataTypeResolver.DetermineConverter(signalConfig.eDataTypeId);

                    // Samples are interleaved by channel: sample i of channel c starts at (i *
                    // channel count + c) * dataPadding. With 2 channels and 8-byte slots, sample 2
                    // of channel 1 is at byte 40.
                    var offset = (int)(signalConfig.uiChannel * dataPadding);
                    var offsetStep = (int)(signalsCount * dataPadding);
                    var timestampOffsetStep = TimestampPadding;
                    // Timestamps are not interleaved: each channel has its own block of size
                    // entries. With timestamp width T, sample i of channel c is at (c * size + i)
                    // * T.
                    var timestampOffset = (int)(signalConfig.uiChannel * TimestampPadding * size);
                    var sampleTime = startTime;
                    for (int i = 0; i < size; i++)
                    {
                        converter(samples, offset, signal.GetValue(sampleTime));
                        // Each enabled channel's loop starts again from startTime, so every
                        // channel gets its own copy of the same times.
                        TimestampConverter(timestamps, timestampOffset, TimeConverter.ToPecSpecificSeconds(sampleTime));

                        sampleTime = sampleTime.AddTicks(sampleTimeTicks);
                        offset += offsetStep;
                        timestampOffset += timestampOffsetStep;
                    }
                }
            }
        }
    }
}
