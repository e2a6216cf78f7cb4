namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    using System;
    using global::RENLEZA.Core.Util.Properties;
    using global::RENLEZA.Devices.AC800Pec;
    using Properties;

    /// <summary>
    /// Extended variant of AC800PEC connection properties to support relevant DeviceServer properties.
    /// </summary>
    [Serializable]
    public abstract class SoapConfiguration : PecConfiguration, ISoapConfiguration
    {
        #region Constants

        /// <summary>
        /// Soap debug info version.
        /// </summary>
        private const string DefaultSoapVersion = "1.1";

        /// <summary>
        /// The default soap debug info.
        /// </summary>
        public const bool DefaultSoapDebugInfo = true;

        #endregion

        #region Private Fields

        /// <summary>
        /// Device address.
        /// </summary>
        private const string Localhost = "127.0.0.1";

        #endregion

        #region Public Fields

        /// <summary>
        /// The name of property soap debug info.
        /// </summary>
        public const string PropertySoapDebugInfo = "DebugInfo";

        #endregion

        #region Static Fields

        /// <summary>
        /// The soap version property localized name.
        /// </summary>
        private static readonly string PropertySoapVersionName =
            Strings.SoapConfiguration_PropertySoapVersionName;

        /// <summary>
        /// The soap debug info property localized name.
        /// </summary>
        private static readonly string PropertySoapDebugInfoName =
            Strings.SoapConfiguration_PropertySoapDebugInfoName;

        /// <summary>
        /// The name of property soap version.
        /// </summary>
        private const string PropertySoapVersion = "SoapVersion";

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected SoapConfiguration() : this(string.Empty, string.Empty, new CTPropertyCollection(), string.Empty, true)
        {
        }

        /// <summary>
        /// Specialized constructor.
        /// </summary>
        /// <param name="deviceId">
        /// The device id.
        /// </param>
        /// <param name="deviceName">
        /// The device name.
        /// </param>
        /// <param name="parentProperties">
        /// The parent properties.
        /// </param>
        /// <param name="deviceManagerId">
        /// The device manager id.
        /// </param>
        /// <param name="debugAvailable">
        /// The debug available.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        protected SoapConfiguration(
            string deviceId,
            string deviceName,
            CTPropertyCollection parentProperties,
            string deviceManagerId,
            bool debugAvailable)
            : base(deviceId, deviceName)
        {
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }

            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }

            if (parentProperties == null)
            {
                throw new ArgumentNullException("parentProperties");
            }

            if (deviceManagerId == null)
            {
                throw new ArgumentNullException("deviceManagerId");
            }

            this.PopulateProperties();

            this.DeviceManagerId = deviceManagerId;
            this.DeviceId = deviceId;
            this.DeviceName = deviceName;

            this.DeviceSettings.Add(new CTProperty(PropertySoapVersion, PropertySoapVersionName, DefaultSoapVersion)
                                        {
                                            ReadOnly = false
                                        });

            this.CopyParentProperties(parentProperties);

            if (debugAvailable)
            {
                this.DeviceSettings.Add(new CTProperty(PropertySoapDebugInfo, PropertySoapDebugInfoName, true)
                                            {
                                                ReadOnly = false
                                            });
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The device address (default - 127.0.0.1).
        /// </summary>
        private string _deviceAddress = Localhost;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the opc data access connection string.
        /// </summary>
        /// <remarks>
        /// This property is not used in virtual device.
        /// </remarks>
        public override string OpcDAConnectionString
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the database file path.
        /// </summary>
        /// <remarks>
        /// This property is not used in virtual device.
        /// </remarks> 
        public override string DatabaseFile
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use database.
        /// </summary>
        /// <remarks>
        /// This property is not used in virtual device.
        /// </remarks>
        public override bool UseDatabase
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the device address value.
        /// </summary>
        public override string DeviceAddress
        {
            get
            {
                return this._deviceAddress;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }

                this._deviceAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the opc alarms and events connection string.
        /// </summary>
        /// <remarks>
        /// This property is not used in virtual device.
        /// </remarks>
        public override string OpcAEConnectionString
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the soap version.
        /// </summary>
        public string SoapVersion
        {
            get
            {
                return (string)this.GetPropertyValue(PropertySoapVersion);
            }

            set
            {
                this.SetPropertyValue(PropertySoapVersion, value);
            }
        }

        /// <inheritdoc />
        public override int SoapPort { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsSoapDebugEnabled.
        /// </summary>
        public virtual bool IsSoapDebugEnabled
        {
            get
            {
                return (bool)this.GetPropertyValue(PropertySoapDebugInfo);
            }

            set
            {
                this.SetPropertyValue(PropertySoapDebugInfo, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copy parent properties to device settings.
        /// </summary>
        /// <param name="parentProperties">
        /// The parent properties.
        /// </param>
        private void CopyParentProperties(CTPropertyCollection parentProperties)
        {
            for (var i = 0; i < this.deviceSettings.Count; i++)
            {
                parentProperties.Insert(i, this.deviceSettings[i]);
            }

            this.deviceSettings = parentProperties;
        }

        /// <summary>
        /// Populate device setting properties.
        /// </summary>
        protected void PopulateProperties()
        {
            var timestampSource = DeviceSettings[Property_DPTimeStampSource];
            var isProduction = DeviceSettings[Property_IsProductionEnvironment];

            DeviceSettings.Clear();

            DeviceSettings.Add(timestampSource);
            DeviceSettings.Add(isProduction);
        }

        #endregion
    }
}
