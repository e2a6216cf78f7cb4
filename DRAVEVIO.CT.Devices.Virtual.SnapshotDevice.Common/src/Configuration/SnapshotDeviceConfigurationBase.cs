/*
 * Stores the snapshot device's settings as CTProperty entries in the inherited DeviceSettings
 * collection instead of in fields. The constructor registers nine properties, each with a key, a
 * localized name and description, and a default value. It then lets a subclass add its own through
 * InitializeExtraProperties. Every public property reads or writes its entry by key through
 * GetPropertyValue and SetPropertyValue. Because each getter casts the stored object, every stored
 * value must keep the type of its default: string for the file and directory settings, double for
 * the two intervals, and int for the recorder count.
 */
using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Properties;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration
{
    public abstract class SnapshotDeviceConfigurationBase : DeviceConfigurationBase, ISnapshotDeviceConfiguration, IStaticDeviceConfiguration
    {
        /// <summary>
        /// The name and description come from localized resources and are only shown to users. The
        /// lookup key is the const string below it.
        /// </summary>
        private static readonly string PropertyDataModelFileName = Strings.SoapSnapshotDeviceConfiguration_PropertyDataModelFileName;
        private static readonly string PropertyDataModelFileDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription;
        /// <summary>
        /// This key is used both in InitializeProperties, when the entry is created, and in the
        /// matching accessor, when the value is read or written. The two uses must stay identical,
        /// or the accessor looks up a key that was never registered.
        /// </summary>
        private const string PropertyDataModelFile = "DataModelFile";
        /// <summary>
        /// The string defaults are real strings, so the (string) cast in each getter works before
        /// anything has been assigned.
        /// </summary>
        private const string DefaultDataModelFile = "";

        private static readonly string PropertyLogSnapshotDirName = Strings.SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName;
        private static readonly string PropertyLogSnapshotDirDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription;
        private const string PropertyLogSnapshotDir = "LogSnapshotDir";
        private const string DefaultLogSnapshotDir = "";

        private static readonly string PropertyLogSnapshotFileName = Strings.SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName;
        private static readonly string PropertyLogSnapshotFileDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML;
        private const string PropertyLogSnapshotFile = "LogSnapshotFile";
        private const string DefaultLogSnapshotFile = "";

        private static readonly string PropertyEventModelFileName = Strings.SoapSnapshotDeviceConfiguration_PropertyEventModelFileName;
        private static readonly string PropertyEventModelFileDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription;
        private const string PropertyEventModelFile = "EventModelFile";
        private const string DefaultEventModelFile = "";

        private static readonly string PropertySimulatedEventsFileName = Strings.SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName;
        private static readonly string PropertySimulatedEventsFileDescription = Strings.SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescription;
        private const string PropertySimulatedEventsFile = "SimulatedEventsFile";
        private const string DefaultSimulatedEventsFile = "";

        private static readonly string PropertyPendingEventsIntervalName = Strings.SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName;
        private static readonly string PropertyPendingEventsIntervalDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescription;
        private const string PropertyPendingEventsInterval = "PendingEventsInterval";
        /// <summary>
        /// This is declared as double, not int, because PendingEventsInterval unboxes the stored
        /// object with (double). A boxed int default would make that cast throw
        /// InvalidCastException.
        /// </summary>
        private const double DefaultPendingEventsInterval = 6;

        private static readonly string PropertySimulatedEventsIntervalName = Strings.SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName;
        private static readonly string PropertySimulatedEventsIntervalDescription = Strings.SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescription;
        private const string PropertySimulatedEventsInterval = "SimulatedEventsInterval";
        /// <summary>
        /// The default of 3 also satisfies the setter's lower bound of 1. CreateProperty writes it
        /// directly, though, so the setter's check is never run on it.
        /// </summary>
        private const double DefaultSimulatedEventsInterval = 3;

        private static readonly string PropertyLoadSnapshotDirName = Strings.SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName;
        private static readonly string PropertyLoadSnapshotDirDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription;
        private const string PropertyLoadSnapshotDir = "LoadSnapshotDir";
        private const string DefaultLoadSnapshotDir = "";
        

        private static readonly string PropertyTrendingRecordersCountName = Strings.SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName;
        private static readonly string PropertyTrendingRecordersCountDescription = Strings.SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescription;
        private const string PropertyTrendingRecordersCount = "TrendingRecordersCount";
        /// <summary>
        /// The default is boxed as an int, which matches the (int) unbox in the
        /// TrendingRecordersCount getter.
        /// </summary>
        private const int DefaultTrendingRecordersCount = 6;

        /// <summary>
        /// InitializeProperties calls this last, from inside the base constructor. That means a
        /// subclass constructor body has not run yet, and fields it assigns there are still unset
        /// when an override executes.
        /// </summary>
        protected abstract void InitializeExtraProperties();

        /// <summary>
        /// Creates a configuration with a fresh GUID string as DeviceId and an empty name, by
        /// delegating to the two-argument constructor.
        /// </summary>
        protected SnapshotDeviceConfigurationBase()
            : this(Guid.NewGuid().ToString(), String.Empty)
        {
        }

        /// <summary>
        /// The properties are registered before DeviceId and DeviceName are assigned here. Code in
        /// InitializeExtraProperties therefore cannot rely on those two values.
        /// </summary>
        protected SnapshotDeviceConfigurationBase(string deviceId, string deviceName)
        {
            InitializeProperties();

            DeviceId = deviceId;
            DeviceName = deviceName;
        }

        public string DataModelFile
        {
            get
            {
                return (string)GetPropertyValue(PropertyDataModelFile);
            }
            set
            {
                SetPropertyValue(PropertyDataModelFile, value);
            }
        }

        public string LogSnapshotDir
        {
            get
            {
                return (string)GetPropertyValue(PropertyLogSnapshotDir);
            }
            set
            {
                SetPropertyValue(PropertyLogSnapshotDir, value);
            }
        }

        public string LogSnapshotFile
        {
            get
            {
                return (string)GetPropertyValue(PropertyLogSnapshotFile);
            }
            set
            {
                SetPropertyValue(PropertyLogSnapshotFile, value);
            }
        }

        public string EventModelFile
        {
            get
            {
                return (string)GetPropertyValue(PropertyEventModelFile);
            }
            set
            {
                SetPropertyValue(PropertyEventModelFile, value);
            }
        }

        public string SimulatedEventsFile
        {
            get
            {
                return (string)GetPropertyValue(PropertySimulatedEventsFile);
            }
            set
            {
                SetPropertyValue(PropertySimulatedEventsFile, value);
            }
        }

        /// <summary>
        /// This delegates to the "SimulatedEventsInterval" entry. It is the only setting here whose
        /// setter checks its input.
        /// </summary>
        public double SimulatedEventsInterval
        {
            get
            {
                return (double)GetPropertyValue(PropertySimulatedEventsInterval);
            }
            set
            {
                // Values below 1 are rejected before anything is stored. For example, 0.5 throws
                // ArgumentOutOfRangeException and the previous value stays unchanged.
                // PendingEventsInterval has no such bound.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("value", "Interval must be 1 second or more.");
                }

                SetPropertyValue(PropertySimulatedEventsInterval, value);
            }
        }

        public double PendingEventsInterval
        {
            get
            {
                return (double)GetPropertyValue(PropertyPendingEventsInterval);
            }
            set
            {
                SetPropertyValue(PropertyPendingEventsInterval, value);
            }
        }

        public string LoadSnapshotDir
        {
            get
            {
                return (string)GetPropertyValue(PropertyLoadSnapshotDir);
            }
            set
            {
                SetPropertyValue(PropertyLoadSnapshotDir, value);
            }
        }

        public int TrendingRecordersCount
        {
            get
            {
                return (int)GetPropertyValue(PropertyTrendingRecordersCount);
            }
            set
            {
                SetPropertyValue(PropertyTrendingRecordersCount, value);
            }
        }

        /// <summary>
        /// This is called only from the constructor. It creates each common setting once, using its
        /// default value, and finishes by handing over to the subclass hook.
        /// </summary>
        private void InitializeProperties()
        {
            CreateProperty(PropertyDataModelFile, PropertyDataModelFileName,
                PropertyDataModelFileDescription, DefaultDataModelFile);

            CreateProperty(PropertyEventModelFile, PropertyEventModelFileName,
                PropertyEventModelFileDescription, DefaultEventModelFile);

            CreateProperty(PropertySimulatedEventsFile, PropertySimulatedEventsFileName,
                PropertySimulatedEventsFileDescription, DefaultSimulatedEventsFile);


            CreateProperty(PropertyLoadSnapshotDir, PropertyLoadSnapshotDirName,
                PropertyLoadSnapshotDirDescription, DefaultLoadSnapshotDir);


            CreateProperty(PropertyLogSnapshotDir, PropertyLogSnapshotDirName,
                PropertyLogSnapshotDirDescription, DefaultLogSnapshotDir);

            CreateProperty(PropertyLogSnapshotFile, PropertyLogSnapshotFileName,
                PropertyLogSnapshotFileDescription, DefaultLogSnapshotFile);

            CreateProperty(PropertySimulatedEventsInterval, PropertySimulatedEventsIntervalName,
                PropertySimulatedEventsIntervalDescription, DefaultSimulatedEventsInterval);

            CreateProperty(PropertyPendingEventsInterval, PropertyPendingEventsIntervalName,
                PropertyPendingEventsIntervalDescription, DefaultPendingEventsInterval);

            CreateProperty(PropertyTrendingRecordersCount, PropertyTrendingRecordersCountName,
                PropertyTrendingRecordersCountDescription, DefaultTrendingRecordersCount);


            // Subclass-specific properties are added after the nine common ones, so they can rely
            // on those entries already existing.
            InitializeExtraProperties();
        }

        /// <summary>
        /// Builds a property from the id, display name, description and initial value, and adds it
        /// to DeviceSettings. The caller gets the same instance back, so it can still change it
        /// after it has been added.
        /// </summary>
        protected CTProperty CreateProperty(string id, string name, string description, object value)
        {
            CTProperty property = new CTProperty()
            {
                PropertyId = id,
                Name = name,
                Description = description,
                Value = value,
            };

            DeviceSettings.Add(property);

            return property;
        }
    }
}
