namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Properties {
    /// <summary>
    ///   Een sterk getypt resourceklasse voor het zoeken naar gelokaliseerde tekenreeksen enz.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door de klasse StronglyTypedResourceBuilder
    // door gebruik te maken van een tool als ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, moet u het .ResX-bestand bewerken
    // en vervolgens ResGen opnieuw uitvoeren met het /str-optie, of
    // opnieuw het VS-project bouwen.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retourneert de in de cache opgeslagen ResourceManager-instantie die door deze klasse wordt gebruikt.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resource-zoekbewerkingen die deze sterk getypeerde resourceklasse gebruiken.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyDataModelFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyDataModelFileName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyDataModelFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyDataModelFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyEventModelFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyEventModelFileName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyEventModelFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyEventModelFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLoadSnapshotDirName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotDirName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileDescription_XML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyLogSnapshotFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyPendingEventsIntervalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertySimulatedEventsIntervalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTransientRecordersCountName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescription.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescription {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks met de naam SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName.
        /// </summary>
        internal static string SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName {
            get {
                return ResourceManager.GetString("SoapSnapshotDeviceConfiguration_PropertyTrendingRecordersCountName", resourceCulture);
            }
        }
    }
}
