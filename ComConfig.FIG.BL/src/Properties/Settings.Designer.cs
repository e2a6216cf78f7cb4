namespace ComConfig.FIG.BL.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension\\")]
        public string CBExtension_RegKey {
            get {
                return ((string)(this["CBExtension_RegKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AC800PEC_Extra\\FIG\\XML\\")]
        public string FIGWorking_dir_pc {
            get {
                return ((string)(this["FIGWorking_dir_pc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SL_REDIRECT_FLASH")]
        public string envVar {
            get {
                return ((string)(this["envVar"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ScpFigXls2Xml\\FIG\\")]
        public string FIGXMLWorking_dir_pc {
            get {
                return ((string)(this["FIGXMLWorking_dir_pc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AC800PEC_Extra\\FIG\\XML\\")]
        public string FIGXMLSource_dir_pc {
            get {
                return ((string)(this["FIGXMLSource_dir_pc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xls2xmlTransformation\\FIG_xls2xml.dll")]
        public string FIGTransformationDll {
            get {
                return ((string)(this["FIGTransformationDll"]));
            }
        }
    }
}
