/*
 * Builds a sorted map of signals keyed by data point ID, from a data model file and, optionally,
 * values from a logged snapshot file. Initialize creates the map and calls Reload. Reload loads
 * the data point metadata, clears the map, then fills it group by group, using snapshot values
 * when a snapshot path is configured and descriptor-based defaults otherwise. Any value that can't
 * be read or converted falls back to MinValue, then MaxValue, then zero. ModelInstance always
 * returns the same map, which each Reload clears and refills in place, and any failure while
 * reloading surfaces as DeviceConfigurationException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    /// <summary>
    /// Under binary serialization every instance field is included, so the runtime types behind the
    /// injected interfaces must be serializable as well.
    /// </summary>
    [Serializable]
    internal class SnapshotSignalModelProvider : IModelProvider<SortedDictionary<uint, ISignal>>
    {
        #region '.-Constants and Statics-.'

        /// <summary>
        /// Compared with FileInfo.Extension, which includes the leading dot; the == comparison is
        /// ordinal and case-sensitive, so a file ending in ".FDB" is read as XML.
        /// </summary>
        private const string DatabaseFileExtension = ".fdb";
        /// <summary>
        /// Step value given to every SignalInfo built by ConvertSignalInfo.
        /// </summary>
        private const int DefaultSignalStepValue = 1;

        private static readonly CTLog Logger = CTLog.Instance;

        #endregion '.-Constants and Statics-.'

        #region ' .-Members-. '

        private readonly ISnapshotDeviceConfiguration _configuration;
        private readonly CultureInfo _cultureInfo;
        private readonly Encoding _dataEncoding;
        private readonly IDataTypeResolver _dataTypeResolver;
        private readonly IDataConverter<CTDataType, DataTypes> _dataTypesConverter;
        private readonly IFormatProvider _formatProvider;

        /// <summary>
        /// Created inline rather than injected; it opens a snapshot file and returns the reader
        /// used for per-data-point value lookups.
        /// </summary>
        private readonly IDataRetriever<FileInfo, ISnapshotReader> _snapshotReader = new SnapshotStorage();
        private readonly ITimeConverter _timeConverter;
        /// <summary>
        /// Replaced on every Reload; both InitializeGroups overloads read the group list from it,
        /// so it must be set before they run.
        /// </summary>
        private IDataPointMetaDataProvider _dataPointDescriptionProvider;

        /// <summary>
        /// Null until Initialize; afterwards the same instance is cleared and refilled by each
        /// Reload, so holders of ModelInstance see the new contents.
        /// </summary>
        private SortedDictionary<uint, ISignal> _signals;

        #endregion ' .-Members-. '

        #region '.-Constructors->

        public SnapshotSignalModelProvider(ISnapshotDeviceConfiguration configuration, CultureInfo cultureInfo, IFormatProvider formatProvider,
                                           Encoding dataEncoding, ITimeConverter timeConverter, IDataTypeResolver dataTypeResolver,
                                           IDataConverter<CTDataType, DataTypes> dataTypesConverter)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");
            if (cultureInfo == null)
                throw new ArgumentNullException("cultureInfo");
            if (formatProvider == null)
                throw new ArgumentNullException("formatProvider");
            if (dataEncoding == null)
                throw new ArgumentNullException("dataEncoding");
            if (timeConverter == null)
                throw new ArgumentNullException("timeConverter");
            if (dataTypeResolver == null)
                throw new ArgumentNullException("dataTypeResolver");
            if (dataTypesConverter == null)
                throw new ArgumentNullException("dataTypesConverter");

            _configuration = configuration;
            _cultureInfo = cultureInfo;
            _formatProvider = formatProvider;
            _dataEncoding = dataEncoding;
            _timeConverter = timeConverter;
            _dataTypeResolver = dataTypeResolver;
            _dataTypesConverter = dataTypesConverter;
            _timeConverter = timeConverter;
        }

        #endregion '.-Constructors->

        #region '.-Methods-.'

        /// <summary>
        /// Must run before any Reload, because Reload clears _signals without creating it; calling
        /// Reload first fails on the null map and surfaces as DeviceConfigurationException.
        /// </summary>
        public void Initialize()
        {
            _signals = new SortedDictionary<uint, ISignal>();

            Reload();
        }

        public void Reload()
        {
            try
            {
                // Loaded before the map is cleared, so if the data model file can't be read, the
                // exception leaves the previous signals in place.
                _dataPointDescriptionProvider = InitializeDataPointDescriptionProvider(new FileInfo(_configuration.DataModelFile));
                _signals.Clear();
                string loggedSignalPath = _configuration.LogSnapshotFile;

                // A null or empty snapshot path means every signal starts from its descriptor
                // default.
                if (!string.IsNullOrEmpty(loggedSignalPath))
                {
                    InitializeGroups(new FileInfo(loggedSignalPath));
                }
                else
                {
                    InitializeGroups();
                }
            }
            catch (DeviceConfigurationException)
            {
                // Rethrown unchanged so it isn't wrapped twice; any other exception becomes a
                // DeviceConfigurationException with the original as inner exception.
                throw;
            }
            catch (Exception ex)
            {
                throw new DeviceConfigurationException("invalid configuration", ex);
            }
        }

        /// <summary>
        /// Does nothing; signal values change only through Reload.
        /// </summary>
        public void Update()
        {
        }

        public SortedDictionary<uint, ISignal> ModelInstance
        {
            get { return _signals; }
        }

        private IDataPointMetaDataProvider InitializeDataPointDescriptionProvider(FileInfo dataModelFile)
        {
            IDataRetriever<DataModelStorageDescription, IDataPointMetaDataProvider> dataModelProvider;

            if (dataModelFile.Extension == DatabaseFileExtension)
            {
                dataModelProvider = new DatabaseDataModelProvider();
            }
            else
            {
                dataModelProvider = new XmlSnapshotDataModelStorage();
            }

            // The storage description carries the culture given to the constructor, which the
            // chosen provider uses when reading the model.
            return dataModelProvider.Retrieve(new DataModelStorageDescription(dataModelFile, _cultureInfo));
        }

        private void ReadSnapshot(FileInfo snapshotFile)
        {
            DataPointGroupCollection groups = _dataPointDescriptionProvider.GetGroups();

            // With a null file the reader is null, so each GetItem call in GetSignalValue throws,
            // is caught there and yields the default value.
            ISnapshotReader snapshotReader = snapshotFile == null
                                                 ? null
                                                 : _snapshotReader.Retrieve(snapshotFile);

            // Wrapping the reader in a lambda gives ParseGroup the same value-reader signature for
            // snapshot values and for defaults.
            Func<IDataPointDescriptor, double> valueReader = descriptor => GetSignalValue(descriptor, snapshotReader);

            foreach (DataPointGroup dataPointGroup in groups)
            {
                ParseGroup(dataPointGroup, valueReader);
            }
        }

        /// <summary>
        /// Any exception escaping ReadSnapshot is logged and loading continues with defaults;
        /// signals added before the failure are kept, because ParseGroup skips IDs already in the
        /// map.
        /// </summary>
        private void InitializeGroups(FileInfo filePath)
        {
            try
            {
                ReadSnapshot(filePath);
            }
            catch (Exception ex)
            {
                Logger.Log("Can't initialize DataModel using the snapshot file", ex);
                InitializeGroups();
            }
        }

        private void InitializeGroups()
        {
            var groups = _dataPointDescriptionProvider.GetGroups();
            Func<IDataPointDescriptor, double> valueReader = GetDefaultValue;

            foreach (DataPointGroup dataPointGroup in groups)
            {
                ParseGroup(dataPointGroup, valueReader);
            }
        }

        /// <summary>
        /// Only the group's own descriptors are visited, not those of its child groups, whose count
        /// is passed on to ConvertSignalInfo. For a repeated data point ID the first descriptor
        /// wins, and rejected descriptors are skipped without logging.
        /// </summary>
        private void ParseGroup(DataPointGroup group, Func<IDataPointDescriptor, double> valueReader)
        {
            foreach (IDataPointDescriptor descriptor in group.DataPointDescriptors)
            {
                if (!_signals.ContainsKey((uint)descriptor.DataPointId) && ValidateDataPoint(descriptor))
                {
                    double unconvertedSignalValue = valueReader(descriptor);
                    var signal = new PersistentSignal(_configuration, unconvertedSignalValue, _formatProvider, _dataEncoding, _timeConverter,
                                                      ConvertSignalInfo(descriptor, group.ChildGroups.Count), new SnapshotSeeker());
                    // The signal is initialized before it is added, so if this throws, the signal
                    // is left out of the map.
                    signal.Initialize();

                    _signals.Add((uint)descriptor.DataPointId, signal);
                }
            }
        }

        /// <summary>
        /// Three failures fall back to GetDefaultValue, each logged with the data point ID: the
        /// lookup throws, it returns no item, or conversion fails.
        /// </summary>
        private double GetSignalValue(IDataPointDescriptor descriptor, ISnapshotReader snapshotReader)
        {
            SnapshotItem item;

            try
            {
                item = snapshotReader.GetItem(descriptor.DataPointId);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Can't retrieve a SnapshotReader for a DataPoint: {0}. Using default value.", descriptor.DataPointId), ex);
                return GetDefaultValue(descriptor);
            }

            if (item == null)
            {
                Logger.Log("Can't retrieve a SnapshotReader for a DataPoint: " + descriptor.DataPointId);
                return GetDefaultValue(descriptor);
            }

            try
            {
                return ConvertData(descriptor, item);
            }
            catch (Exception ex)
            {
                Logger.Log("Can't convert a value for a DataPoint: " + descriptor.DataPointId, ex);
                return GetDefaultValue(descriptor);
            }
        }

        private bool ValidateDataPoint(IDataPointDescriptor dataPointDescriptor)
        {
            // Negative IDs are rejected because map keys are uint; the cast in ParseGroup happens
            // before this check but the entry is never added.
            if (dataPointDescriptor.DataPointId < 0)
                return false;

            // Excludes the types ConvertData refuses (Undefined, Pointer, Param) and NotSupported,
            // so none of them reaches the map.
            switch (dataPointDescriptor.DataType)
            {
                case CTDataType.Undefined:
                case CTDataType.Pointer:
                case CTDataType.Param:
                case CTDataType.NotSupported:
                    return false;
                default:
                    return true;
            }
        }

        private double ConvertData(IDataPointDescriptor dataPointDescriptor, SnapshotItem item)
        {
            // The throwing cases are already filtered out by ValidateDataPoint; were they reached,
            // GetSignalValue would catch the exception and use the default value.
            switch (dataPointDescriptor.DataType)
            {
                case CTDataType.Undefined:
                    throw new ArgumentOutOfRangeException();
                case CTDataType.Boolean:
                    // Booleans become 1.0 or 0.0; every other type is converted straight to double
                    // with the format provider.
                    return Convert.ToDouble(Convert.ToBoolean(item.DeserializeItemValue(dataPointDescriptor)), _formatProvider);
                case CTDataType.Pointer:
                    throw new ArgumentOutOfRangeException();
                case CTDataType.Param:
                    throw new ArgumentOutOfRangeException();
                default:
                    return Convert.ToDouble(item.DeserializeItemValue(dataPointDescriptor), _formatProvider);
            }
        }

        private SignalInfo ConvertSignalInfo(IDataPointDescriptor dataPointDescriptor, int subGroups)
        {
            DataTypes dataType = _dataTypesConverter.Convert(dataPointDescriptor.DataType);
            // The byte count comes from the resolver for the converted type, not from the
            // descriptor.
            uint dataBytesCount = _dataTypeResolver.DataTypeSize(dataType);

            // Multiplication binds first, so this is (GroupId − 100000 − subGroups) / 100; e.g.
            // GroupId 100305 with 5 child groups gives (100305 − 100000 − 5) / 100 = 3.
            uint groupId = (uint)((dataPointDescriptor.GroupId - 1 * 100000 - subGroups) / 100);

            return new SignalInfo((uint)dataPointDescriptor.DataPointId,
                                  dataPointDescriptor.Name,
                                  dataPointDescriptor.Unit,
                                  dataType,
                                  dataBytesCount,
                                  dataPointDescriptor.DefaultValue,
                                  dataPointDescriptor.MinValue,
                                  dataPointDescriptor.MaxValue,
                                  DefaultSignalStepValue,
                                  groupId,
                                  (uint)subGroups,
                                  true,
                                  true);
        }

        /// <summary>
        /// Prefers the lower bound, then the upper bound, then zero; e.g. MinValue NaN and MaxValue
        /// 10 gives 10, and both NaN gives 0.0.
        /// </summary>
        private double GetDefaultValue(IDataPointDescriptor dataPointDescriptor)
        {
            if (!double.IsNaN(dataPointDescriptor.MinValue))
                return dataPointDescriptor.MinValue;
            if (!double.IsNaN(dataPointDescriptor.MaxValue))
                return dataPointDescriptor.MaxValue;
            return 0.0;
        }

        #endregion '.-Methods-.'
    }
}
