namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EventModel {
            get {
                return ResourceManager.GetString("EventModel", resourceCulture);
            }
        }
        
        internal static string SimulatedEvents {
            get {
                return ResourceManager.GetString("SimulatedEvents", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyDataModelFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyDataModelFileName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyEventModelFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyEventModelFileName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName", resourceCulture);
            }
        }

        internal static string SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescri" +
                        "ption", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescripti" +
                        "on", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescr" +
                        "iption", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDesc" +
                        "ription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyTransientRecordersModelFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTransientRecordersModelFile" +
                        "Name", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescri" +
                        "ption", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceFactory_ApplicationName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceFactory_ApplicationName", resourceCulture);
            }
        }

        internal static string SoapSnapshotDeviceFactory_DeviceDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceFactory_DeviceDescription", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceFactory_DeviceNameString {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceFactory_DeviceNameString", resourceCulture);
            }
        }
        
        internal static string SoapSnapshotDeviceFactory_PecName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceFactory_PecName", resourceCulture);
            }
        }
    }
}
