// Colours of the event grids (rows around a trip stamp, resolve states), in the form the settings designer generates.
namespace RENLEZA.Win.UI.Modules.DeviceEvents.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MistyRose")]
        public System.Drawing.Color AfterTripColor {
            get {
                return ((System.Drawing.Color)(this["AfterTripColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color BeforeTripColor {
            get {
                return ((System.Drawing.Color)(this["BeforeTripColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightYellow")]
        public System.Drawing.Color ResolvePendingBackgroundColor {
            get {
                return ((System.Drawing.Color)(this["ResolvePendingBackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSalmon")]
        public System.Drawing.Color ResolveRequiredBackgroundColor {
            get {
                return ((System.Drawing.Color)(this["ResolveRequiredBackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public System.Drawing.Color InactiveEventResolveRequiredBackgroundColor {
            get {
                return ((System.Drawing.Color)(this["InactiveEventResolveRequiredBackgroundColor"]));
            }
        }
    }
}
