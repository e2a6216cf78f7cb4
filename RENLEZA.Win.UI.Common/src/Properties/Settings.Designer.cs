// Settings of the common UI library (colours, dialog title, group-tree image keys), in the form the
// settings designer generates; the defaults are the values the controls are drawn with.
namespace RENLEZA.Win.UI.Common.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Control")]
        public System.Drawing.Color BackgroundColor {
            get {
                return ((System.Drawing.Color)(this["BackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public System.Drawing.Color BorderColor {
            get {
                return ((System.Drawing.Color)(this["BorderColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSteelBlue")]
        public System.Drawing.Color CustomGridSelectionGradientColorFrom {
            get {
                return ((System.Drawing.Color)(this["CustomGridSelectionGradientColorFrom"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SteelBlue")]
        public System.Drawing.Color CustomGridSelectionGradientColorTo {
            get {
                return ((System.Drawing.Color)(this["CustomGridSelectionGradientColorTo"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AC 800PEC Tool")]
        public string DialogTitle {
            get {
                return ((string)(this["DialogTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FolderClosed")]
        public string GroupTree_Node {
            get {
                return ((string)(this["GroupTree_Node"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FolderOpen")]
        public string GroupTree_ExpandedNode {
            get {
                return ((string)(this["GroupTree_ExpandedNode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MyGroups_Closed")]
        public string GroupTree_MyGroups_Node {
            get {
                return ((string)(this["GroupTree_MyGroups_Node"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MyGroups_Open")]
        public string GroupTree_MyGroups_ExpandedNode {
            get {
                return ((string)(this["GroupTree_MyGroups_ExpandedNode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowIdColumnInItemList {
            get {
                return ((bool)(this["ShowIdColumnInItemList"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Window")]
        public System.Drawing.Color TextBoxBackground {
            get {
                return ((System.Drawing.Color)(this["TextBoxBackground"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ControlText")]
        public System.Drawing.Color TextColor {
            get {
                return ((System.Drawing.Color)(this["TextColor"]));
            }
        }
    }
}
