namespace RENLEZA.Devices.AC800Pec.Net.Services.Transient_Recorder.Settings
{
    /// <summary>
    /// User settings of the transient recorder service: the hidden-recorder data (empty: no hidden recorders),
    /// the folder logs are saved to and the recorders read automatically.
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Hidden
        {
            get { return ((string)(this["Hidden"])); }
            set { this["Hidden"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RootFolder
        {
            get { return ((string)(this["RootFolder"])); }
            set { this["RootFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection AutoReadTrecs
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["AutoReadTrecs"])); }
            set { this["AutoReadTrecs"] = value; }
        }
    }
}
