namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties {
    /// <summary>
    /// Ett starkt typat resursbasklassobjekt för att leta upp lokaliserade strängar osv.
    /// </summary>
    // StronglyTypedResourceBuilder har automatiskt genererat den här klassen
    // med hjälp av ett verktyg som ResGen eller Visual Studio.
    // För att lägga till eller ta bort ett medlem redigerar du .ResX-filen och kör sedan ResGen
    // igen (med /str använder du alternativet) eller bygger om VS-projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }

        /// <summary>
        ///   Returnerar den cachelagrade ResourceManager-instans som används av den här klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Åsidosätter den aktuella trådens CurrentUICulture-egenskap för alla
        ///   resurshämtningar med hjälp av den här starkt typade resursklassen.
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
        
        internal static string AllDataTypesCompatible {
            get {
                return ResourceManager.GetString("AllDataTypesCompatible", resourceCulture);
            }
        }
        
        internal static string AllDataTypesCompatibleInSnapshots {
            get {
                return ResourceManager.GetString("AllDataTypesCompatibleInSnapshots", resourceCulture);
            }
        }
        
        internal static string CompareWaitMessage {
            get {
                return ResourceManager.GetString("CompareWaitMessage", resourceCulture);
            }
        }
        
        internal static string DataPointGroupHeader {
            get {
                return ResourceManager.GetString("DataPointGroupHeader", resourceCulture);
            }
        }
        
        internal static string DataTypeMismatch {
            get {
                return ResourceManager.GetString("DataTypeMismatch", resourceCulture);
            }
        }
        
        internal static string DefaultSnapshotFileName {
            get {
                return ResourceManager.GetString("DefaultSnapshotFileName", resourceCulture);
            }
        }
        
        internal static string DifferentApplicationVersions {
            get {
                return ResourceManager.GetString("DifferentApplicationVersions", resourceCulture);
            }
        }
        
        internal static string DifferentSnapshotItemValuesFileName {
            get {
                return ResourceManager.GetString("DifferentSnapshotItemValuesFileName", resourceCulture);
            }
        }
        
        internal static string EqualApplicationVersions {
            get {
                return ResourceManager.GetString("EqualApplicationVersions", resourceCulture);
            }
        }
        
        internal static string ImportWaitMessage {
            get {
                return ResourceManager.GetString("ImportWaitMessage", resourceCulture);
            }
        }
        
        internal static string NoConnectedDevice {
            get {
                return ResourceManager.GetString("NoConnectedDevice", resourceCulture);
            }
        }
        
        internal static string NoConnectedTarget {
            get {
                return ResourceManager.GetString("NoConnectedTarget", resourceCulture);
            }
        }
        
        internal static string NoDifferentDataPointVauesInSnapshots {
            get {
                return ResourceManager.GetString("NoDifferentDataPointVauesInSnapshots", resourceCulture);
            }
        }
        
        internal static string NoUnknownDataPoints {
            get {
                return ResourceManager.GetString("NoUnknownDataPoints", resourceCulture);
            }
        }
        
        internal static string NoUnknownDataPointsInSnapshots {
            get {
                return ResourceManager.GetString("NoUnknownDataPointsInSnapshots", resourceCulture);
            }
        }
        
        internal static string ReasonHeader {
            get {
                return ResourceManager.GetString("ReasonHeader", resourceCulture);
            }
        }
        
        internal static string SkippedSnapshotItemFileName {
            get {
                return ResourceManager.GetString("SkippedSnapshotItemFileName", resourceCulture);
            }
        }
        
        internal static string SnapshortImportPartialSuccess {
            get {
                return ResourceManager.GetString("SnapshortImportPartialSuccess", resourceCulture);
            }
        }
        
        internal static string SnapshotCompatible {
            get {
                return ResourceManager.GetString("SnapshotCompatible", resourceCulture);
            }
        }
        
        internal static string SnapshotCreationCancelled {
            get {
                return ResourceManager.GetString("SnapshotCreationCancelled", resourceCulture);
            }
        }
        
        internal static string SnapshotCreationCompleted {
            get {
                return ResourceManager.GetString("SnapshotCreationCompleted", resourceCulture);
            }
        }
        
        internal static string SnapShotFileFilter {
            get {
                return ResourceManager.GetString("SnapShotFileFilter", resourceCulture);
            }
        }
        
        internal static string SnapshotImportException {
            get {
                return ResourceManager.GetString("SnapshotImportException", resourceCulture);
            }
        }
        
        internal static string SnapshotImportExceptionUI {
            get {
                return ResourceManager.GetString("SnapshotImportExceptionUI", resourceCulture);
            }
        }
        
        internal static string SnapshotImportSuccess {
            get {
                return ResourceManager.GetString("SnapshotImportSuccess", resourceCulture);
            }
        }
        
        internal static string SnapshotIncompatible {
            get {
                return ResourceManager.GetString("SnapshotIncompatible", resourceCulture);
            }
        }
        
        internal static string SnapshotPartiallyCompatible {
            get {
                return ResourceManager.GetString("SnapshotPartiallyCompatible", resourceCulture);
            }
        }
        
        internal static string SnapshotsDefaultFolder {
            get {
                return ResourceManager.GetString("SnapshotsDefaultFolder", resourceCulture);
            }
        }
        
        internal static string SnapshotWriterErrorsFile {
            get {
                return ResourceManager.GetString("SnapshotWriterErrorsFile", resourceCulture);
            }
        }
        
        internal static string UnknownDataPoint {
            get {
                return ResourceManager.GetString("UnknownDataPoint", resourceCulture);
            }
        }
        
        internal static string Value2Header {
            get {
                return ResourceManager.GetString("Value2Header", resourceCulture);
            }
        }
        
        internal static string WriteSignalsToFlash {
            get {
                return ResourceManager.GetString("WriteSignalsToFlash", resourceCulture);
            }
        }
    }
}
