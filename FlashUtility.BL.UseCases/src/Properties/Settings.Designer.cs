namespace FlashUtility.BL.UseCases.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OpcData.zip")]
        public string OPCZipFile {
            get {
                return ((string)(this["OPCZipFile"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SL_REDIRECT_FLASH")]
        public string envVar {
            get {
                return ((string)(this["envVar"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PcRunImg")]
        public string CIT_dir_pc_RUN_IMG {
            get {
                return ((string)(this["CIT_dir_pc_RUN_IMG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PcConfImg")]
        public string CIT_dir_pc_CONF_IMG {
            get {
                return ((string)(this["CIT_dir_pc_CONF_IMG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/flash/project/ContrIT/ConfImg")]
        public string CIT_dir_pec_CONF_IMG {
            get {
                return ((string)(this["CIT_dir_pec_CONF_IMG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/flash/project/ContrIT/RunImg")]
        public string CIT_dir_pec_RUN_IMG {
            get {
                return ((string)(this["CIT_dir_pec_RUN_IMG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("524288")]
        public long ReservedFlashSpace {
            get {
                return ((long)(this["ReservedFlashSpace"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OpcData")]
        public string OPCdataFolder {
            get {
                return ((string)(this["OPCdataFolder"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PcRunDwn")]
        public string CIT_dir_pc_RUN_DWN {
            get {
                return ((string)(this["CIT_dir_pc_RUN_DWN"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PcConfDwn")]
        public string CIT_dir_pc_CONF_DWN {
            get {
                return ((string)(this["CIT_dir_pc_CONF_DWN"]));
            }
        }
    }
}
