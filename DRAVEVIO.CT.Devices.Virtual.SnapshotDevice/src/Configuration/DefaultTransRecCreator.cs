/*
 * Produces TransRec configurations for snapshot transient recorders, one per call, numbering them
 * with a running id. A configurable recorder gets no signals, while a non-configurable one gets
 * six signals taken round-robin from the signal sources. The id counter can be reset between
 * reloads, but the round-robin position is kept, so later reloads continue with the next signal.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration
{
    class DefaultTransRecCreator : TransRecCreatorBase
    {
        private const int MaxInputs = 6;
        private const int PreTriggerCount = 1000;
        private const int DefaultSamplesSize = 2000;
        /// <summary>
        /// Index into the signal sources where the next signal assignment starts; ResetIds leaves
        /// it unchanged.
        /// </summary>
        private int _lastSignal;
        /// <summary>
        /// Id for the next recorder config; incremented once per CreateRecorderConfig call.
        /// </summary>
        private uint _id;

        public DefaultTransRecCreator(IDataTypeResolver dataTypeResolver, string deviceName, IModelProvider<SortedDictionary<uint, ISignal>> signalSources) : base(dataTypeResolver, deviceName, signalSources)
        {            
        }
        public void ResetIds()
        {
            _id = 0;
        }
        /// <summary>
        /// The data size is derived from the chosen signals, so a configurable recorder with no
        /// signals gets the size of an empty signal set. Trigger configs and records always start
        /// empty.
        /// </summary>
        public TransRec CreateRecorderConfig(bool isConfigurable)
        {
            var signalsConfig = isConfigurable ? new TransRecSignalConfig[0] : GenerateSignalsConfig(MaxInputs);
            var dataSize = DetermineDataSize(signalsConfig);
            // The recorder id is the counter value and its name is that value plus one, so the
            // first recorder is id 0 named "1"; the last argument is PreTriggerCount * 2, which is
            // 2000.
            var staticConfig = GenerateStaticConfig(dataSize, isConfigurable, MaxInputs, _id, (_id + 1).ToString(CultureInfo.InvariantCulture), (uint)(PreTriggerCount * 2));
            _id++;
            return new TransRec
            {
                RuntimeInfo = GenerateRuntimeInfo(),
                SampleConfig = GenerateSampleConfig(staticConfig),
                StaticConfig = staticConfig,
                SignalConfig = signalsConfig,
                TriggerConfig = new TransRecSignalConfig[0],
                Records = new TransRecRecordHeaderShort[0]
            };
        }
        /// <summary>
        /// Fills one channel per slot (0 to amount-1) with a signal, enabled and marked as PSE
        /// data.
        /// </summary>
        private TransRecSignalConfig[] GenerateSignalsConfig(int amount)
        {
            var signalConfigs = new TransRecSignalConfig[amount];
            var signalDataSetList = SignalSources.ModelInstance;
            for (var i = 0; i < amount; i++)
            {
                     
                var signalInfo = signalDataSetList.ElementAtOrDefault(_lastSignal).Value.SignalInfo;
                // Wraps the position around the source count: with 4 sources and 6 inputs the
                // signals taken are 0,1,2,3,0,1 and the next call starts at 2.
                _lastSignal = ++_lastSignal % signalDataSetList.Count;

                signalConfigs[i] = new TransRecSignalConfig
                {
                    bEnabled = true,
                    bIsPSEData = true,
                    eDataTypeId = signalInfo.DataType,
                    sName = signalInfo.Name,
                    sUnit = signalInfo.Unit,
                    uiChannel = (uint)i,
                    uiDataTypeSize = signalInfo.DataSize,
                    uiGlobalId = signalInfo.GlobalId
                };
            }
            return signalConfigs;
        }

        /// <summary>
        /// uiNumDec is an integer quotient of the recorder sample time and the maximum sample
        /// count, so any remainder is dropped.
        /// </summary>
        private TransRecSampleConfig GenerateSampleConfig(TransRecStaticConfig config)
        {
            return new TransRecSampleConfig
            {
                uiNumDec = config.uiRecorderSampleTime / config.uiMaxNumSamples,
                uiNumPretrig = PreTriggerCount,
                uiNumSamples = DefaultSamplesSize
            };
        }
    }
}
