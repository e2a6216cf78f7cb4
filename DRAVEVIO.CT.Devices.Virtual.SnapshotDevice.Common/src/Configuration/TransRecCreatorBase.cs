/*
 * Provides shared helpers for building transient-recorder descriptions as PEC SOAP types. A
 * subclass gets a signal model provider through the constructor and calls DetermineDataSize to
 * find the widest data type among a recorder's signals. It passes that size to
 * GenerateStaticConfig along with the recorder's id, name and input limit. It pairs the result
 * with GenerateRuntimeInfo, which reports the recorder as full at its maximum sample count.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration
{
    internal abstract class TransRecCreatorBase
    {
        private const int InitialDataTypeSize = 0;
        /// <summary>
        /// This is the default for the recorderSampleTime parameter of GenerateStaticConfig.
        /// </summary>
        private const int SamplingInterval = 2400;
        private const string NameDelimiter = ":";
        /// <summary>
        /// The same value is used as uiMaxNumSamples in the static config and as uiRecordedSamples
        /// in the runtime info. Every generated recorder therefore appears filled to capacity.
        /// </summary>
        private const int MaxSamplesSize = 2000;
        private const TransRecState DefaultRecorderState = TransRecState.TransRecSateFull;

        private readonly string _deviceName;
        private readonly IDataTypeResolver _dataTypeResolver;
        protected readonly IModelProvider<SortedDictionary<uint, ISignal>> SignalSources;

        /// <summary>
        /// All three arguments are required, and each null throws ArgumentNullException naming it.
        /// </summary>
        protected TransRecCreatorBase(IDataTypeResolver dataTypeResolver, string deviceName,
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources)
        {
            if (dataTypeResolver == null)
            {
                throw new ArgumentNullException("dataTypeResolver");
            }
            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }
            if (signalSources == null)
            {
                throw new ArgumentNullException("signalSources");
            }

            _dataTypeResolver = dataTypeResolver;
            _deviceName = deviceName;
            SignalSources = signalSources;
        }

        /// <summary>
        /// Returns 0 for a null or empty array. Otherwise Aggregate keeps whichever config resolves
        /// to the larger size, holding on to the earlier one when sizes are equal, and then
        /// resolves the winner's size one more time. For example, configs whose sizes are 2, 4 and
        /// 4 keep the second config and return 4.
        /// </summary>
        protected uint DetermineDataSize(TransRecSignalConfig[] signalConfig)
        {
            return signalConfig == null || signalConfig.Length == 0 ? InitialDataTypeSize :
                _dataTypeResolver.DataTypeSize(signalConfig.Aggregate((config, recSignalConfig) =>
                    _dataTypeResolver.DataTypeSize(config.eDataTypeId) <
                    _dataTypeResolver.DataTypeSize(recSignalConfig.eDataTypeId)
                        ? recSignalConfig : config).eDataTypeId);
        }

        protected TransRecStaticConfig GenerateStaticConfig(uint dataTypeSize, bool isConfigurable,
            uint maxInputs, uint id, string name, uint recorderSampleTime = SamplingInterval)
        {
            return new TransRecStaticConfig
            {
                bWriteToFile = true,
                uiMaxNumSamples = MaxSamplesSize,
                eRecorderMode = isConfigurable ? TransRecMode.ConfigurableMode : TransRecMode.StandardMode,
                sRecorderName = string.Format("{0} {1} {2}", _deviceName, NameDelimiter, name),
                uiRecorderId = id,
                uiMaxNumInputs = maxInputs,
                uiDataTypeSize = dataTypeSize,
                uiRecorderSampleTime = recorderSampleTime
            };
        }

        protected TransRecRuntimeInfo GenerateRuntimeInfo()
        {
            // The state is always the full state, and the sample count equals the capacity set in
            // GenerateStaticConfig.
            return new TransRecRuntimeInfo
            {
                uiRecordedSamples = MaxSamplesSize,
                eState = DefaultRecorderState
            };
        }
    }
}
