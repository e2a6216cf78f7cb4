namespace DRAVEVIO.CT.Common.WinForms.Parameters.Properties
{
    /// <summary>
    /// Settings of the parameters library.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets the number of edited values kept for undo.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
        public int MaxCacheCount
        {
            get { return (int)this["MaxCacheCount"]; }
        }
    }
}
