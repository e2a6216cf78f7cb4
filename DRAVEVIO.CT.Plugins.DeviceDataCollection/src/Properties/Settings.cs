namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Properties
{
    /// <summary>
    /// Application settings of the device data collection.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Time in seconds a long device service call (e.g. reading transient recorder logs) may take.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("120")]
        public string LongTimeoutInSeconds
        {
            get { return (string)this["LongTimeoutInSeconds"]; }
        }
    }
}
