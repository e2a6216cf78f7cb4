using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace RENLEZA.Devices.AC800Pec.Net.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] 
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()] 
    internal class PropertyStrings 
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PropertyStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)] 
        internal static global::System.Resources.ResourceManager ResourceManager 
        {
            
            get {
                
                if (object.ReferenceEquals(resourceMan, null)) 
                {
                    
                    global::System.Resources.ResourceManager temp = 
                                new global::System.Resources.ResourceManager("CT.Devices.AC800Pec.Net.Properties.PropertyStrings", typeof(PropertyStrings).Assembly);
                    
                    resourceMan = temp;
                
                }
                
                return resourceMan;
            }
        
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)] 
        internal static global::System.Globalization.CultureInfo Culture 
        {
            
            get 
            {
                
                return resourceCulture;
            
            }
            
            set 
            {
                
                resourceCulture = value;
            
            }

        }
        /// <summary>
        ///   Looks up a localized string similar to Database upgrade is required. Perform upgrade?.
        /// </summary>
        internal static string Ask_Do_Db_Upgrade {
            get {
                return ResourceManager.GetString("Ask_Do_Db_Upgrade", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Target Type.
        /// </summary>
        internal static string ControllerType {
            get {
                return ResourceManager.GetString("ControllerType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Valid values: &apos;IEC61131&apos;, &apos;AC800M&apos;.
        /// </summary>
        internal static string ControllerTypeDescription {
            get {
                return ResourceManager.GetString("ControllerTypeDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Copy Opc Definition Files.
        /// </summary>
        internal static string CopyOpcDefinitionFiles {
            get {
                return ResourceManager.GetString("CopyOpcDefinitionFiles", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Copy the implicit OPC definition files to disc..
        /// </summary>
        internal static string CopyOpcDefinitionFilesDescription {
            get {
                return ResourceManager.GetString("CopyOpcDefinitionFilesDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Is Cuustomer-Only Installation.
        /// </summary>
        internal static string CTLocation {
            get {
                return ResourceManager.GetString("CTLocation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Indicate whether or not certain rights exist at device level..
        /// </summary>
        internal static string CTLocationDescription {
            get {
                return ResourceManager.GetString("CTLocationDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Database upgrade is required..
        /// </summary>
        internal static string Database_upgrade_is_required {
            get {
                return ResourceManager.GetString("Database_upgrade_is_required", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Database File.
        /// </summary>
        internal static string DatabaseFile {
            get {
                return ResourceManager.GetString("DatabaseFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Path and file name of the device control settings database..
        /// </summary>
        internal static string DatabaseFileDescription {
            get {
                return ResourceManager.GetString("DatabaseFileDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Device Address.
        /// </summary>
        internal static string DeviceAddress {
            get {
                return ResourceManager.GetString("DeviceAddress", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to IP address of the PEC controller..
        /// </summary>
        internal static string DeviceAddressDescription {
            get {
                return ResourceManager.GetString("DeviceAddressDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Timestamp Source.
        /// </summary>
        internal static string DPTimeStampSource {
            get {
                return ResourceManager.GetString("DPTimeStampSource", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Define if the data point timestamps are retrieved from the controller system time or CT main server.
        /// </summary>
        internal static string DPTimeStampSourceDescription {
            get {
                return ResourceManager.GetString("DPTimeStampSourceDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Exclude Root Group From ID.
        /// </summary>
        internal static string ExcludeRootGroupFromId {
            get {
                return ResourceManager.GetString("ExcludeRootGroupFromId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to If true, the data point&apos;s qualified name will not contain the OPC root group.
        /// </summary>
        internal static string ExcludeRootGroupFromIdDescription {
            get {
                return ResourceManager.GetString("ExcludeRootGroupFromIdDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OPC AE Connection String.
        /// </summary>
        internal static string OpcAEConnectionString {
            get {
                return ResourceManager.GetString("OpcAEConnectionString", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Connection string for accessing the OPC device AE service..
        /// </summary>
        internal static string OpcAEConnectionStringDescription {
            get {
                return ResourceManager.GetString("OpcAEConnectionStringDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OPC DA Connection String.
        /// </summary>
        internal static string OpcDAConnectionString {
            get {
                return ResourceManager.GetString("OpcDAConnectionString", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Connection string for accessing the OPC device..
        /// </summary>
        internal static string OpcDAConnectionStringDescription {
            get {
                return ResourceManager.GetString("OpcDAConnectionStringDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OPC Root Group.
        /// </summary>
        internal static string OpcRootGroup {
            get {
                return ResourceManager.GetString("OpcRootGroup", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines the path to OPC root node where the settings root node can be found. Only applies to devices using the M3reg;S OPC object model..
        /// </summary>
        internal static string OpcRootGroupDescription {
            get {
                return ResourceManager.GetString("OpcRootGroupDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to OPC Server Address.
        /// </summary>
        internal static string OpcServerAddress {
            get {
                return ResourceManager.GetString("OpcServerAddress", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to IP address of the OPC server..
        /// </summary>
        internal static string OpcServerAddressDescription {
            get {
                return ResourceManager.GetString("OpcServerAddressDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Opc Server Definition Files Directory.
        /// </summary>
        internal static string OpcServerDefinitionFilesDirectory {
            get {
                return ResourceManager.GetString("OpcServerDefinitionFilesDirectory", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Path to the location of the OPC definition files..
        /// </summary>
        internal static string OpcServerDefinitionFilesDirectoryDescription {
            get {
                return ResourceManager.GetString("OpcServerDefinitionFilesDirectoryDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to (Deprecated) Opc Server Definition Files Source.
        /// </summary>
        internal static string OpcServerDefinitionFilesSource {
            get {
                return ResourceManager.GetString("OpcServerDefinitionFilesSource", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Deprecated - parameter will be removed with next release..
        /// </summary>
        internal static string OpcServerDefinitionFilesSourceDescription {
            get {
                return ResourceManager.GetString("OpcServerDefinitionFilesSourceDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Platform Release.
        /// </summary>
        internal static string PlatformRelease {
            get {
                return ResourceManager.GetString("PlatformRelease", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Valid values: &apos;PA 1.0&apos;, &apos;PA 1.0 ST0&apos;, &apos;PA 1.0 ST0a&apos;, &apos;PA 1.0 ST1&apos;.
        /// </summary>
        internal static string PlatformReleaseDescription {
            get {
                return ResourceManager.GetString("PlatformReleaseDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Production Environment.
        /// </summary>
        internal static string ProductionEnvironment {
            get {
                return ResourceManager.GetString("ProductionEnvironment", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Controls whether the plugin is allowed to check the device state on startup and throw an exception (true), or to change behaviours in case of invalid or wrong device application (false)..
        /// </summary>
        internal static string ProductionEnvironmentDescription {
            get {
                return ResourceManager.GetString("ProductionEnvironmentDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ask For Db Upgrade.
        /// </summary>
        internal static string PromptUserForDataBaseUpgradeConfirmation {
            get {
                return ResourceManager.GetString("PromptUserForDataBaseUpgradeConfirmation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ask for database upgrade if needed..
        /// </summary>
        internal static string PromptUserForDataBaseUpgradeConfirmationDescription {
            get {
                return ResourceManager.GetString("PromptUserForDataBaseUpgradeConfirmationDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Recreate Snapshot.
        /// </summary>
        internal static string RecreateSnapshot {
            get {
                return ResourceManager.GetString("RecreateSnapshot", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Deletes the snapshot file prior to reload the file from DD..
        /// </summary>
        internal static string RecreateSnapshotDescription {
            get {
                return ResourceManager.GetString("RecreateSnapshotDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SOAP Event Type Source.
        /// </summary>
        internal static string SOAPEventTypeSource {
            get {
                return ResourceManager.GetString("SOAPEventTypeSource", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines the resource type to be used when reading SOAP events and alarms..
        /// </summary>
        internal static string SOAPEventTypeSourceDescription {
            get {
                return ResourceManager.GetString("SOAPEventTypeSourceDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SOAP Port.
        /// </summary>
        internal static string SoapPort {
            get {
                return ResourceManager.GetString("SoapPort", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Port number used for the PEC SOAP service..
        /// </summary>
        internal static string SoapPortDescription {
            get {
                return ResourceManager.GetString("SoapPortDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SOAP Version.
        /// </summary>
        internal static string SoapVersion {
            get {
                return ResourceManager.GetString("SoapVersion", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines the version of the PEC application; it is important that is exactly matches the application loaded on the target..
        /// </summary>
        internal static string SoapVersionDescription {
            get {
                return ResourceManager.GetString("SoapVersionDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Synchronize Snapshot With Database.
        /// </summary>
        internal static string SynchronizeSnapshotWithDatabase {
            get {
                return ResourceManager.GetString("SynchronizeSnapshotWithDatabase", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Define if at startup the tables &apos;DD Paths&apos; and &apos;Properties&apos; are filled with the data contained in the snapshot (false) or if they are cleared (true) and the data is retrieved via OPC (recommended; requires correct dll, which tables to fill in the device hidden data and an OPC connection at startup)..
        /// </summary>
        internal static string SynchronizeSnapshotWithDatabaseDescription {
            get {
                return ResourceManager.GetString("SynchronizeSnapshotWithDatabaseDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Database.
        /// </summary>
        internal static string UpgradeDatabase {
            get {
                return ResourceManager.GetString("UpgradeDatabase", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Database Backup Path.
        /// </summary>
        internal static string UpgradeDataBaseBackupPath {
            get {
                return ResourceManager.GetString("UpgradeDataBaseBackupPath", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines the database backup path..
        /// </summary>
        internal static string UpgradeDataBaseBackupPathDescription {
            get {
                return ResourceManager.GetString("UpgradeDataBaseBackupPathDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines if the tool will perform a database upgrade if needed..
        /// </summary>
        internal static string UpgradeDatabaseDescription {
            get {
                return ResourceManager.GetString("UpgradeDatabaseDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Use Data Base.
        /// </summary>
        internal static string UseDataBase {
            get {
                return ResourceManager.GetString("UseDataBase", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Defines if the settings needed to configure the controller are loaded from the XML snapshot file (false) or stored in the database (true)..
        /// </summary>
        internal static string UseDataBaseDescription {
            get {
                return ResourceManager.GetString("UseDataBaseDescription", resourceCulture);
            }
        }
    }
}
