/*
 * Builds the device's simulated trending recorders from a static device configuration and keys
 * them by recorder id. Initialize and Reload both discard any existing recorders and create as
 * many new ones as the configuration asks for. Each new recorder has fixed sizes, a fixed sample
 * time and no signals, so its reads return empty buffers until a configuration adds signals.
 * ModelInstance is null until one of them has run.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class StaticTrendingRecorderModelProvider :
        IModelProvider<Dictionary<uint, ITrendingRecorder>>
    {
        private const string NameDelimiter = "-";
        /// <summary>
        /// Used as each recorder's maximum number of inputs.
        /// </summary>
        private const int MaxRecordedDataPoints = 6;
        private const int SamplingInterval = 2400;
        /// <summary>
        /// Total samples per recorder; each read window takes half of it.
        /// </summary>
        private const int MaxBufferSize = 2000;
        private const int MinBufferSize = 1000;
        private const int InitialDataTypeSize = 0;

        private readonly IDataTypeResolver _dataTypeResolver;
        private readonly IDeviceClock _deviceClock;
        private readonly IStaticDeviceConfiguration _deviceConfiguration;
        private readonly string _deviceName;
        private readonly IModelProvider<SortedDictionary<uint, ISignal>> _signalSources;
        private readonly ITimeConverter _timeConverter;

        /// <summary>
        /// Counter behind recorder names and ids. Reload resets it to 0, so a reload hands out the
        /// same ids again.
        /// </summary>
        private uint _id;
        private Dictionary<uint, ITrendingRecorder> _recorders;

        public StaticTrendingRecorderModelProvider(
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources,
            IStaticDeviceConfiguration deviceConfiguration,
            IDataTypeResolver dataTypeResolver,
            ITimeConverter timeConverter,
            IDeviceClock deviceClock,
            string deviceName)
        {
            if (signalSources == null) throw new ArgumentNullException("signalSources");
            if (deviceConfiguration == null) throw new ArgumentNullException("deviceConfiguration");
            if (dataTypeResolver == null) throw new ArgumentNullException("dataTypeResolver");
            if (timeConverter == null) throw new ArgumentNullException("timeConverter");
            if (deviceClock == null) throw new ArgumentNullException("deviceClock");
            if (deviceName == null) throw new ArgumentNullException("deviceName");

            _signalSources = signalSources;
            _deviceConfiguration = deviceConfiguration;
            _dataTypeResolver = dataTypeResolver;
            _timeConverter = timeConverter;
            _deviceClock = deviceClock;
            _deviceName = deviceName;
        }

        public void Initialize()
        {
            Reload();
        }

        public void Reload()
        {
            _recorders = new Dictionary<uint, ITrendingRecorder>();
            _id = 0;
            // The count is read once into i. With a count of 3 the recorders get ids 1, 2 and 3,
            // and since ids only go up, Add never sees a duplicate key.
            for (int i = _deviceConfiguration.TrendingRecordersCount, j = 0; j < i; j++)
            {
                var recorder = CreateTrendingRecorder();
                _recorders.Add(recorder.Id, recorder);
            }
        }

        public void Update()
        {
        }

        public Dictionary<uint, ITrendingRecorder> ModelInstance
        {
            get { return _recorders; }
        }

        private StaticTrendingRecorder CreateTrendingRecorder()
        {
            return new StaticTrendingRecorder(_signalSources, CreateTrendRecConfig(), _dataTypeResolver, 
                _timeConverter, _deviceClock, MinBufferSize);
        }

        private TrendRec CreateTrendRecConfig()
        {
            TrendRecStaticConfig staticConfig = CreateStaticConfig(InitialDataTypeSize);
            return new TrendRec
                       {
                           StaticConfig = staticConfig,
                           SampleConfig = CreateSampleConfig(staticConfig),
                           SignalConfig = new TrendRecSignalConfig[0]
                       };
        }

        /// <summary>
        /// With the constants used here, uiNumSamples is 2000 / 2 = 1000 and uiNumDec is 2400 /
        /// 2000 = 1 by integer division.
        /// </summary>
        private TrendRecSampleConfig CreateSampleConfig(TrendRecStaticConfig staticConfig)
        {
            return new TrendRecSampleConfig
                       {
                           uiNumSamples = staticConfig.uiTotalSamples/2,
                           uiNumDec = staticConfig.uiRecorderSampleTime/staticConfig.uiTotalSamples
                       };
        }

        private TrendRecStaticConfig CreateStaticConfig(uint dataTypeSize)
        {
            var result = new TrendRecStaticConfig();
            // The counter goes into the name before it is incremented and into the id after. So
            // the first recorder is named deviceName-0 with id 1, and the second deviceName-1 with
            // id 2.
            result.sRecorderName = _deviceName + NameDelimiter + _id++;
            result.uiMaxNumInputs = MaxRecordedDataPoints;
            result.uiDataTypeSize = dataTypeSize;
            result.uiRecorderId = _id;
            result.uiRecorderSampleTime = SamplingInterval;
            result.uiTotalSamples = MaxBufferSize;
            return result;
        }
    }
}
