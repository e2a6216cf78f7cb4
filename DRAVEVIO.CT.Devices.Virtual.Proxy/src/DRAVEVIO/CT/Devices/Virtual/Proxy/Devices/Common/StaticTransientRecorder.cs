/*
 * Simulates a transient recorder that keeps its records in memory. Triggering adds a short header
 * with the current time and the next file number. Reading a record rebuilds the full header from
 * the recorder configuration and generates fresh samples from the signal sources around that
 * trigger time. Initialize must run first, because it fills the list that triggering, reading and
 * the configuration getter all use. The base class supplies the shared configuration, the data
 * type choice and the sample layout, and this class decides when records exist and how they are
 * numbered.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class StaticTransientRecorder : TransientRecorderBase
    {
        /// <summary>
        /// These three strings go into every full record header built by ReadTransientRecord, and
        /// the constructor rejects null for each.
        /// </summary>
        private readonly string _applicationName;
        private readonly string _applicationVersion;
        private readonly string _release;

        /// <summary>
        /// Stays null until Initialize runs. File numbers are handed out as 1, 2, 3 in trigger
        /// order, so the entry for file number n sits at index n - 1.
        /// </summary>
        private List<TransRecRecordHeaderShort> _records;

        public StaticTransientRecorder(
            TransRec transientRecorderConfiguration,
            ITimeConverter timeConverter,
            IDataTypeResolver dataTypeResolver,
            IModelProvider<SortedDictionary<uint, ISignal>> signalSources,
            string applicationName,
            string applicationVersion,
            string release)
            : base(dataTypeResolver, timeConverter,
                signalSources, transientRecorderConfiguration)
        {
            if (applicationName == null) throw new ArgumentNullException("applicationName");
            if (applicationVersion == null) throw new ArgumentNullException("applicationVersion");
            if (release == null) throw new ArgumentNullException("release");

            _applicationName = applicationName;
            _applicationVersion = applicationVersion;
            _release = release;
        }

        public override uint Id
        {
            get { return TransientRecorderConfig.StaticConfig.uiRecorderId; }
        }

        public override TransRec TransientRecorderConfiguration
        {
            get
            {
                // The current in-memory list is written back into the shared configuration on
                // every read, so callers see records added by triggering since Initialize.
                TransientRecorderConfig.Records = _records.ToArray();
                return TransientRecorderConfig;
            }
        }

        public override void Initialize()
        {
            // Copies the configured records so that triggering can append to them; a null Records
            // array makes the List constructor throw.
            _records = new List<TransRecRecordHeaderShort>(TransientRecorderConfig.Records);
        }

        protected override TransRecSignalConfig GenerateSignalConfig(uint channel, ISignal signal)
        {
            if (signal == null) throw new ArgumentNullException("signal");
            var signalInfo = signal.SignalInfo;
            return new TransRecSignalConfig
                {
                    bEnabled = true,
                    bIsPSEData = true,
                    eDataTypeId = signalInfo.DataType,
                    sName = signalInfo.Name,
                    sUnit = signalInfo.Unit,
                    uiChannel = channel,
                    uiGlobalId = signalInfo.GlobalId,
                    uiDataTypeSize = signalInfo.DataSize
                };
        }

        public override void ClearTransientRecorder()
        {
        }

        public override void TriggerTransientRecorder()
        {
            // A record is added only when at least one signal is configured. Unless records go to
            // files, only the first trigger creates one, so in that mode the list holds at most
            // one entry.
            if (TransientRecorderConfig.SignalConfig.Length > 0 
                && (TransientRecorderConfig.StaticConfig.bWriteToFile || _records.Count == 0))
            {
                _records.Add(CreateNewRecord());
            }
        }

        private TransRecRecordHeaderShort CreateNewRecord()
        {
            TransRec config = TransientRecorderConfig;
            // The file number is the count before adding, plus one: with two records held, the new
            // one gets 3, which matches the id - 1 lookup in ReadTransientRecord.
            return new TransRecRecordHeaderShort
            {
                bIsFile = config.StaticConfig.bWriteToFile,
                dTriggerTime = TimeConverter.ToPecSpecificSeconds(DateTime.UtcNow),
                uiFileNumber = (uint)(_records.Count + 1),
                uiRecorderId = config.StaticConfig.uiRecorderId
            };
        }

        public override void CancelTransientRecorder()
        {
        }

        public override TransRecRecord ReadTransientRecord(uint id)
        {
            // Ids are the file numbers from CreateNewRecord, so id 1 reads the first record. An id
            // of 0, or one above the record count, puts the list index out of range and throws.
            var recordHeader = _records[(int)id - 1];
            var header = new TransRecRecordHeader
            {
                bIsFile = true,
                dTriggerTime = recordHeader.dTriggerTime,
                eDataTypeId = DetermineDataType(TransientRecorderConfig.SignalConfig),
                eRecorderMode = TransientRecorderConfig.StaticConfig.eRecorderMode,
                sApplicationName = _applicationName,
                sApplicationVersion = _applicationVersion,
                sRecorderName = TransientRecorderConfig.StaticConfig.sRecorderName,
                sSoftwareRelease = _release,
                uiDataTypeSize = TransientRecorderConfig.StaticConfig.uiDataTypeSize,
                uiFileNumber = recordHeader.uiFileNumber,
                uiNumInputs = (uint)TransientRecorderConfig.SignalConfig.Length,
                uiSampleTime = TransientRecorderConfig.StaticConfig.uiRecorderSampleTime,
                uiRecorderId = TransientRecorderConfig.StaticConfig.uiRecorderId,
                uiNumPretrig = TransientRecorderConfig.SampleConfig.uiNumPretrig,
                uiNumSamples = TransientRecorderConfig.SampleConfig.uiNumSamples
            };
            // Signals are reloaded before sampling, so the generated values reflect their current
            // data. A global id with no signal source throws from the dictionary indexer.
            ReloadSignals(TransientRecorderConfig.SignalConfig);

            // The slot width passed here is the static data type size, which Configure sets from
            // the widest configured signal type. Samples are computed afresh on each read,
            // starting uiNumPretrig periods before the stored trigger time.
            var samples = GenerateSamples(
                TransientRecorderConfig.SignalConfig,
                TransientRecorderConfig.StaticConfig.uiDataTypeSize,
                TransientRecorderConfig.SampleConfig,
                recordHeader.dTriggerTime,
                TransientRecorderConfig.StaticConfig.uiRecorderSampleTime);

            return new TransRecRecord
            {
                Header = header,
                SignalConfig = TransientRecorderConfig.SignalConfig,
                TriggerConfig = TransientRecorderConfig.TriggerConfig,
                Samples = samples
            };
        }

        private void ReloadSignals(IEnumerable<TransRecSignalConfig> signalConfig)
        {
            if (signalConfig == null) throw new ArgumentNullException("signalConfig");

            var signals = SignalSources.ModelInstance;
            foreach (var config in signalConfig)
            {
                signals[config.uiGlobalId].Reload();
            }
        }
    }
}
