/*
 * Simulates a trending recorder that hands out consecutive windows of generated samples. Each read
 * reloads the configured signals, samples them from the last end time onward, then moves that time
 * past the window it just produced. The time cursor starts at the device clock's reading when the
 * recorder is built, so the first read begins there. The layout of the sample and timestamp
 * buffers comes from the base class.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    internal class StaticTrendingRecorder : TrendingRecorderBase
    {
        private readonly IDeviceClock _deviceClock;
        /// <summary>
        /// Reported as the minimum buffer number in every record; the provider passes its fixed
        /// minimum here.
        /// </summary>
        private readonly uint _minBufferSize;
        /// <summary>
        /// Start time of the next window; only ReadTrendingRecords moves it.
        /// </summary>
        private DateTime _lastTimestamp;

        public StaticTrendingRecorder(
            IModelProvider<SortedDictionary<uint, ISignal>> signalSource,
            TrendRec trendRecConfig,
            IDataTypeResolver dataTypeResolver,
            ITimeConverter timeConverter,
            IDeviceClock deviceClock, 
            uint minBufferSize)
            : base(
                signalSource, trendRecConfig,
                dataTypeResolver, timeConverter)
        {
            if (deviceClock == null) throw new ArgumentNullException("deviceClock");

            _deviceClock = deviceClock;
            _minBufferSize = minBufferSize;
            _lastTimestamp = _deviceClock.GetCurrentTimeUtc();
        }

        public override uint Id
        {
            get { return TrendRecConfig.StaticConfig.uiRecorderId; }
        }

        public override TrendRec TrendingRecorderConfiguration
        {
            get { return TrendRecConfig; }
        }

        public override TrendRecRecord ReadTrendingRecords(uint prevBufferNumber)
        {
            ReloadSignals(TrendRecConfig.SignalConfig);

            byte[] samples, timestamps;
            // The configured sample time is used directly as DateTime ticks. With a sample time of
            // 2400 and 1000 samples, one read spans 2,400,000 ticks, which is 0.24 seconds.
            long sampleTimeTicks = TrendRecConfig.StaticConfig.uiRecorderSampleTime;
            var size = TrendRecConfig.SampleConfig.uiNumSamples;
            GenerateSamples(out samples, out timestamps, (int)size, TrendRecConfig.SignalConfig, DefaultDataPadding,
                _lastTimestamp, sampleTimeTicks);

            // Advancing by exactly the window length makes the next read start where this one
            // ended, so successive windows neither overlap nor leave gaps.
            _lastTimestamp = _lastTimestamp.AddTicks(size * sampleTimeTicks);

            // The reported buffer number is the window size, and the maximum is the recorder's
            // total sample count.
            var bufferNumber = new TrendRecBufferNumber
                                   {
                                       uiBufferNumber = size,
                                       uiBufferNumberMax = TrendRecConfig.StaticConfig.uiTotalSamples,
                                       uiBufferNumberMin = _minBufferSize
                                   };

            return new TrendRecRecord
                       {
                           BufferNumber = bufferNumber,
                           SampleConfig = TrendRecConfig.SampleConfig,
                           SignalConfig = TrendRecConfig.SignalConfig,
                           StaticConfig = TrendRecConfig.StaticConfig,
                           Samples = samples,
                           Timestamps = timestamps 
                       };
        }

        public override void ClearTrendingRecorder()
        {
        }

        protected override TrendRecSignalConfig GenerateSignalConfig(uint channel, ISignal signal)
        {
            if (signal == null) throw new ArgumentNullException("signal");

            return new TrendRecSignalConfig
            {
                bEnabled = true,
                uiChannel = channel,
                uiGlobalId = signal.SignalInfo.GlobalId,
                eDataTypeId = signal.SignalInfo.DataType,
                uiDataTypeSize = signal.SignalInfo.DataSize
            };
        }

        /// <summary>
        /// A configured global id with no entry in the signal source throws from the dictionary
        /// indexer.
        /// </summary>
        private void ReloadSignals(IEnumerable<TrendRecSignalConfig> signalConfig)
        {
            if (signalConfig == null) throw new ArgumentNullException("signalConfig");

            var signals = SignalSource.ModelInstance;
            foreach (var config in signalConfig)
            {
                signals[config.uiGlobalId].Reload();
            }
        }
    }
}
