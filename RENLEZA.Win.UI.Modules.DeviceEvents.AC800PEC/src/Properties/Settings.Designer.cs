// Colours of the pending alarms and faults lists, in the form the settings designer generates.
namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public System.Drawing.Color AlarmColor {
            get {
                return ((System.Drawing.Color)(this["AlarmColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Crimson")]
        public System.Drawing.Color FaultColor {
            get {
                return ((System.Drawing.Color)(this["FaultColor"]));
            }
        }
    }
}
