using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Properties;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// This is the configuration class of the AC800Pec device. It extends 
    /// the standard DeviceConfigurationBase, and adds the additional properties
    /// specific for the PEC device.
    /// </summary>
    [Serializable]
    [XmlRoot("device-configuration")]
    public class PecConfiguration : DeviceConfigurationBase
    {
        #region Fields

        /// <summary>
        /// Defines if the product is in a "production environment"
        /// </summary>
        protected static readonly string Property_IsProductionEnvironment = "ProductionEnvironment";

        /// <summary>
        /// Defines if the product should use an generated in memory database or if it use a hard disk based database
        /// </summary>
        private static readonly string Property_UseDatabase = "UseDatabase";

        /// <summary>
        /// The property name for the database file name
        /// </summary>
        public static readonly string Property_DatabaseFile = "DatabaseFile";

        /// <summary>
        /// The property name used to identify the device address property. 
        /// The device address refers to the IP address or DNS Alias of the 
        /// target device.
        /// </summary>
        public static readonly string Property_DeviceAddress = "DeviceAddress";

        /// <summary>
        /// The property name used to identify the opc server address. This is the IP-address or the name of the host
        /// where the OPC server is installed. 
        /// </summary>
        public static readonly string Property_OpcServerAddress = "OpcServerAddress";

        /// <summary>
        /// The property name used to identify the device opc connection string
        /// </summary>
        public static readonly string Property_OpcDAConnectionString = "OpcDAConnectionString";

        /// <summary>
        /// The property name used to identify the device opc ae connection string
        /// </summary>
        public static readonly string Property_OpcAEConnectionString = "OpcAEConnectionString";

        /// <summary>
        /// Flag to tell if you want to copy opc definition files or not.
        /// </summary>
        public static readonly string Property_CopyOpcDefinitionFiles = "CopyOpcDefinitionFiles";

        /// <summary>
        /// Path to directory in which the opc server stores it's defintion files.
        /// </summary>
        public static readonly string Property_OpcServerDefinitionFilesDirectory = "OpcServerDefinitionFilesDirectory";

        /// <summary>
        /// Path to file on your ACN-module from which defintion files should be fetched
        /// </summary>
        public static readonly string Property_OpcServerDefinitionFilesSource = "OpcServerDefinitionFilesSource";

        /// <summary>
        /// Property name for soap port number
        /// </summary>
        public static readonly string Property_SoapPortNumber = "SoapPortNumber";

        /// <summary>
        /// Property name for properting if the snapshot on flash should be regenerated when flash target device is referenced 
        /// (note that the configure snapshot functionality available on the device does regenerate the snapshot (also called product file)
        /// and this configuration flag only aplies when referring to the flash targets when using opc.
        /// </summary>
        public static readonly string Property_RecreateSnapshot = "RecreateSnapshot";

        /// <summary>
        /// Property name for selecting the root group in the hierarchy
        /// </summary>
        public static readonly string Property_OpcRootGroupName = "OpcRootGroup";

        /// <summary>
        /// The property name for setting the location of the PEC installation
        /// </summary>
        public static readonly string Property_CTLocation = "Location";


        /// <summary>
        /// The property name for selecting the source for hi res timestamp 
        /// </summary>
        public static readonly string Property_DPTimeStampSource = "DPTimeStampSource";

        /// <summary>
        /// The property name of SOAP event type source
        /// </summary>
        public static readonly string Property_SOAPEventTypeSource = "SoapEventTypeSource";

        /// <summary>
        /// Should ExcludeOpcRootGroup be used in GenerateIdentifier when setting Ids for datapoints
        /// </summary>
        public static readonly string Property_ExcludeOpcRootGroupFromIdGeneration = "ExcludeOpcRootGroupFromIdGeneration";

        /// <summary>
        /// A boolean value indicating whether or not the database should be upgraded/initialized
        /// </summary>
        public static readonly string Property_UpgradeDataBase = "UpgradeDataBase";

        /// <summary>
        /// A boolean value indicating whether or not the user will be prompted for confirmation before an database upgrade action is performed or not
        /// </summary>
        public static readonly string Property_PromptUserForDataBaseUpgradeConfirmation = "PromptUserForDataBaseUpgradeConfirmation";

        /// <summary>
        /// Path to where the product will make a backup of the database before upgrading it
        /// </summary>
        public static readonly string Property_UpgradeDataBaseBackupPath = "UpgradeDataBaseBackupPath";

        /// <summary>
        /// A boolean value indicating whether or not the snapshot should synchronized with the database or not
        /// </summary>
        public static readonly string Property_SynchronizeSnapshotWithDatabase = "SynchronizeSnapshotWithDatabase";
        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the IsProductionEnvironment of the device configuration.
        /// </summary>
        /// <value>A boolean defining if the product is in a "production environment" or not.</value>
        public virtual bool IsProductionEnvironment
        {
            get
            {
                return (bool)(GetPropertyValue(Property_IsProductionEnvironment));
            }
            set
            {
                SetPropertyValue(Property_IsProductionEnvironment, value);
            }
        }
        
        /// <summary>
        /// Gets and sets the UseDatabase of the device configuration.
        /// </summary>
        /// <value>A boolean defining if the product should use an in memory database or not.</value>
        public virtual bool UseDatabase
        {
            get
            {
                return (bool) GetPropertyValue(Property_UseDatabase);
            }
            set
            {
                SetPropertyValue(Property_UseDatabase, value);
            }
        }
        

        /// <summary>
        /// Gets or sets the DatabaseFile of the device configuration.
        /// </summary>
        /// <value>The path of the database file.</value>
        public virtual string DatabaseFile
        {
            get
            {
                string path = (string) GetPropertyValue(Property_DatabaseFile);
                if (!String.IsNullOrEmpty(path))
                {
                    path = Core.Util.FileUtil.GetAbsolutePath(path);
                }
                return path;
            }
            set
            {
                SetPropertyValue(Property_DatabaseFile, value);
            }
        }

        /// <summary>
        /// Gets and sets the OPC DA connection string of the device configuration.
        /// </summary>
        /// <value>String containing the OPC DA connection string</value>
        public virtual string OpcDAConnectionString
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcDAConnectionString));
            }
            set
            {
                SetPropertyValue(Property_OpcDAConnectionString, value);
            }
        }

        /// <summary>
        /// Gets and sets the OPC AE connection string of the device configuration.
        /// </summary>
        /// <value>String containing the OPC AE connection string</value>
        public virtual string OpcAEConnectionString
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcAEConnectionString));
            }
            set
            {
                SetPropertyValue(Property_OpcAEConnectionString, value);
            }
        }

        /// <summary>
        /// Gets and sets if opc backup files should be fetched from target device
        /// </summary>
        /// <value>boolean</value>
        public bool CopyOpcDefinitionFiles
        {
            get
            {
                return (bool)(GetPropertyValue(Property_CopyOpcDefinitionFiles));
            }
            set
            {
                SetPropertyValue(Property_CopyOpcDefinitionFiles, value);
            }
        }


        /// <summary>
        /// Gets and sets where on the PC the opc backup files should be stored
        /// </summary>
        /// <value>string</value>
        public string OpcServerDefinitionFilesDirectory
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcServerDefinitionFilesDirectory));
            }
            set
            {
                SetPropertyValue(Property_OpcServerDefinitionFilesDirectory, value);
            }
        }


        /// <summary>
        /// Gets and sets the path to file on your ACN from where OPC definition files should be copied
        /// </summary>
        /// <value>string</value>
        public string OpcServerDefinitionFilesSource
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcServerDefinitionFilesSource));
            }
            set
            {
                SetPropertyValue(Property_OpcServerDefinitionFilesSource, value);
            }
        }


        /// <summary>
        /// Gets or sets the OPC server host address
        /// </summary>
        /// <value>The host address.</value>
        public string OpcHostAddress
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcServerAddress));
            }
            set
            {
                SetPropertyValue(Property_OpcServerAddress, value);
            }
        }

        /// <summary>
        /// Gets or sets the OPC root group.
        /// </summary>
        /// <value>The OPC root group.</value>
        public string OpcRootGroup
        {
            get
            {
                return (string)(GetPropertyValue(Property_OpcRootGroupName));
            }
            set
            {
                SetPropertyValue(Property_OpcRootGroupName, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the OPC root group should be excluded from Id generation on datapoints.
        /// </summary>
        /// <value>The exclusion flag.</value>
        public bool ExcludeOpcRootFromIdGeneration
        {
            get
            {
                return (bool)(GetPropertyValue(Property_ExcludeOpcRootGroupFromIdGeneration));
            }
            set
            {
                SetPropertyValue(Property_ExcludeOpcRootGroupFromIdGeneration, value);
            }
        }

        /// <summary>
        /// Gets and sets the DeviceAddress of the device configuration.
        /// </summary>
        /// <value>A string defining the <see cref="DeviceAddress"/> of the device
        /// being configured.</value>
        public virtual string DeviceAddress
        {
            get
            {
                // return proper value
                return (string)(GetPropertyValue(Property_DeviceAddress));
            }
            set
            {
                // set device address
                SetPropertyValue(Property_DeviceAddress, value);
            }
        }

        /// <summary>
        /// Gets and sets the port number of the SOAP interface.
        /// </summary>
        /// <value>The port number of the SOAP interface</value>
        public virtual int SoapPort
        {
            get
            {
                // Get SOAP port
                object port = GetPropertyValue(Property_SoapPortNumber);
                // if null => no port set
                return port == null ? -1 : (int)port;
            }
            set
            {
                // Check arguments.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                // Set port number
                SetPropertyValue(Property_SoapPortNumber, value);
            }
        }

        /// <summary>
        /// Gets and sets whether the snapshot on flash should be recreated when the device is referenced using OPC.
        /// </summary>
        /// <value>A boolean defining if the snapshot should be recreated or not.</value>
        public bool RecreateSnapshot
        {
            get
            {
                return (bool)(GetPropertyValue(Property_RecreateSnapshot));
            }
            set
            {
                SetPropertyValue(Property_RecreateSnapshot, value);
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public CTLocation Location
        {
            get
            {
                // return proper value
                return (CTLocation)(GetPropertyValue(Property_CTLocation));
            }
            set
            {
                // set the location
                SetPropertyValue(Property_CTLocation, value);
            }
        }

        /// <summary>
        /// Gets or sets the DP time stamp source setting.
        /// </summary>
        /// <value>The DP time stamp source setting.</value>
        public DPTimeStampSource DpTimeStampSource
        {
            get
            {
                // return proper value
                return (DPTimeStampSource)(GetPropertyValue(Property_DPTimeStampSource));
            }
            set
            {
                // set the time stamp source
                SetPropertyValue(Property_DPTimeStampSource, value);
            }
        }

        /// <summary>
        /// Gets or sets the SOAP event type source
        /// </summary>
        /// <value>The SOAP event type source setting.</value>
        public SOAPEventTypeSource SoapEventTypeSource
        {
            get
            {
                // return proper value
                return (SOAPEventTypeSource)(GetPropertyValue(Property_SOAPEventTypeSource));
            }
            set
            {
                // set the event type source
                SetPropertyValue(Property_SOAPEventTypeSource, value);
            }
        }

        /// <summary>
        /// Gets or sets the UpgradeDataBase indicating whether or not the database should be upgraded
        /// </summary>
        /// <value>The UpgradeDataBase setting.</value>
        public bool UpgradeDataBase
        {
            get
            {
                // return proper value
                return (bool)(GetPropertyValue(Property_UpgradeDataBase));
            }
            set
            {
                // set the database upgrade setting
                SetPropertyValue(Property_UpgradeDataBase, value);
            }
        }

        /// <summary>
        /// Gets or sets the PromptUserForDataBaseUpgradeConfirmation indicating whether or not the user should be prompted for confirmation before an database upgrade action is performed
        /// </summary>
        /// <value>The PromptUserForDataBaseUpgradeConfirmation setting.</value>
        public bool PromptUserForDataBaseUpgradeConfirmation
        {
            get
            {
                // return proper value
                return (bool)(GetPropertyValue(Property_PromptUserForDataBaseUpgradeConfirmation));
            }
            set
            {
                // set the database property
                SetPropertyValue(Property_PromptUserForDataBaseUpgradeConfirmation, value);
            }
        }

        /// <summary>
        /// Gets or sets the UpgradeDataBaseBackupPath indicating were to export a backup of the database before an upgrade action
        /// </summary>
        /// <value>The UpgradeDataBaseBackupPath setting.</value>
        public string UpgradeDataBaseBackupPath
        {
            get
            {
                // return proper value
                return (string)(GetPropertyValue(Property_UpgradeDataBaseBackupPath));
            }
            set
            {
                // set the database property
                SetPropertyValue(Property_UpgradeDataBaseBackupPath, value);
            }
        }

        /// <summary>
        /// Gets or sets the SynchronizeSnapshotWithDatabase indicating whether or not the PEC snapshot on flash should be updated
        /// if the PEC database differs from it when configuring data points
        /// </summary>
        /// <value>The SynchronizeSnapshotWithDatabase setting.</value>
        public bool SynchronizeSnapshotWithDatabase
        {
            get
            {
                // return proper value
                return (bool)(GetPropertyValue(Property_SynchronizeSnapshotWithDatabase));
            }
            set
            {
                // set the snapshot synchronization setting
                SetPropertyValue(Property_SynchronizeSnapshotWithDatabase, value);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PecConfiguration"/> class.
        /// </summary>
        public PecConfiguration()
            : this(Guid.NewGuid().ToString(), "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PecConfiguration"/> class.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="deviceName">The device name.</param>
        /// <exception cref="ArgumentNullException"><paramref name="deviceId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="deviceName"/> is null.</exception>
        public PecConfiguration(string deviceId, string deviceName)
        {
            // Check arguments
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }

            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }

            DeviceManagerId = PecManager.ManagerId;
            DeviceId = deviceId;
            DeviceName = deviceName;
            SetDefaultProperties(DeviceSettings);
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Sets default connection settings.
        /// </summary>
        /// <param name="properties">Collection of type CTPropertyCollection.</param>
        private static void SetDefaultProperties(CTPropertyCollection properties)
        {
            CTProperty p = new CTProperty(Property_CTLocation)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.CTLocation,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.CTLocationDescription,
                Value = CTLocation.Local,
                PropertyType = typeof(CTLocation)
            };
            properties.Add(p);

            // add default properties for the network settings
            p = new CTProperty(Property_DeviceAddress)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.DeviceAddress,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.DeviceAddressDescription,
                Value = "172.16.0.1"
            };
            properties.Add(p);

            p = new CTProperty(Property_SoapPortNumber)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.SoapPort,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.SoapPortDescription,
                Value = 8081,
                PropertyType = typeof(int)
            };
            properties.Add(p);

            // add default properties for the OPC DA settings
            p = new CTProperty(Property_OpcDAConnectionString)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcDAConnectionString,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcDAConnectionStringDescription,
                Value = "DRAVEVIO.AC800MC_OpcDaServer.3"
            };
            properties.Add(p);

            // add default properties for the OPC AE settings
            p = new CTProperty(Property_OpcAEConnectionString)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcAEConnectionString,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcAEConnectionStringDescription,
                Value = String.Empty
            };
            properties.Add(p);

            p = new CTProperty(Property_OpcServerAddress)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerAddress,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerAddressDescription,
                Value = "127.0.0.1"
            };
            properties.Add(p);

            p = new CTProperty(Property_ExcludeOpcRootGroupFromIdGeneration)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.ExcludeRootGroupFromId,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.ExcludeRootGroupFromIdDescription,
                Value = true
            };
            properties.Add(p);

            p = new CTProperty(Property_OpcRootGroupName)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcRootGroup,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcRootGroupDescription,
                Value = "Applications"
            };
            properties.Add(p);

            p = new CTProperty(Property_CopyOpcDefinitionFiles)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.CopyOpcDefinitionFiles,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.CopyOpcDefinitionFilesDescription,
                Value = false,
                PropertyType = typeof(bool)
            };
            properties.Add(p);

            p = new CTProperty(Property_OpcServerDefinitionFilesSource)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerDefinitionFilesSource,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerDefinitionFilesSourceDescription,
                Value = "flash\\project\\ContrIT\\2\\opc_def.zip"
            };
            properties.Add(p);

            p = new CTProperty(Property_OpcServerDefinitionFilesDirectory)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerDefinitionFilesDirectory,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.OpcServerDefinitionFilesDirectoryDescription,
                Value = "C:\\DRAVEVIO Industrial IT Data\\Control IT Data\\OPC Server for AC 800M\\Files"
            };
            properties.Add(p);

            p = new CTProperty(Property_RecreateSnapshot)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.RecreateSnapshot,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.RecreateSnapshotDescription,
                Value = false,
                PropertyType = typeof(bool)
            };
            properties.Add(p);

            p = new CTProperty(Property_UseDatabase)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.UseDataBase,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.UseDataBaseDescription,
                Value = true,
                PropertyType = typeof(bool)
            };
            properties.Add(p);

            p = new CTProperty(Property_DatabaseFile)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.DatabaseFile,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.DatabaseFileDescription,
                Value = ""
            };
            properties.Add(p);

            p = new CTProperty(Property_IsProductionEnvironment)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.ProductionEnvironment,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.ProductionEnvironmentDescription,
                Value = false
            };
            properties.Add(p);

            p = new CTProperty(Property_SOAPEventTypeSource)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.SOAPEventTypeSource,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.SOAPEventTypeSourceDescription,
                Value = SOAPEventTypeSource.Device,
                PropertyType = typeof(SOAPEventTypeSource)
            };
            properties.Add(p);

            p = new CTProperty(Property_DPTimeStampSource)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.DPTimeStampSource,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.DPTimeStampSourceDescription,
                Value = DPTimeStampSource.Device,
                PropertyType = typeof(DPTimeStampSource)
            };
            properties.Add(p);

            properties.Add(new CTProperty(Property_UpgradeDataBase)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.UpgradeDatabase,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.UpgradeDatabaseDescription,
                Value = true,
                PropertyType = typeof(bool)
            });

            properties.Add(new CTProperty(Property_PromptUserForDataBaseUpgradeConfirmation)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.PromptUserForDataBaseUpgradeConfirmation,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.PromptUserForDataBaseUpgradeConfirmationDescription,
                Value = false,
                PropertyType = typeof(bool)
            });

            properties.Add(new CTProperty(Property_UpgradeDataBaseBackupPath)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.UpgradeDataBaseBackupPath,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.UpgradeDataBaseBackupPathDescription,
                Value = "",
                PropertyType = typeof(string)
            });

            properties.Add(new CTProperty(Property_SynchronizeSnapshotWithDatabase)
            {
                Name = Devices.AC800Pec.Net.Properties.PropertyStrings.SynchronizeSnapshotWithDatabase,
                Description = Devices.AC800Pec.Net.Properties.PropertyStrings.SynchronizeSnapshotWithDatabaseDescription,
                Value = true,
                PropertyType = typeof(bool)
            });
        }

        #endregion
    }
}
