using RENLEZA.Framework.Plugins.Configuration;
using System.ComponentModel;
using System.Configuration;


namespace RENLEZA.Win.UI.TouchPanel.DSManager.Settings
{
    public class DiskSpaceManagerSettings : XmlSerializableConfigurationElement
    {
        #region Public properties

        /// <summary>
        /// Param indicates that the Disk Space Manager features are running.
        /// If it's set to false then DSM shouldn't make any changes
        /// </summary>
        [ConfigurationProperty(RunningText)]
        [DefaultValue(false)]
        public bool Enabled
        {
            get => (bool) this[RunningText];
            set => this[RunningText] = value;
        }

        /// <summary>
        /// Percentage of the disk that should always be free
        /// </summary>
        [ConfigurationProperty(LowLimitText)]
        [IntegerValidator(MinValue = 0, MaxValue = 100)]
        [DefaultValue(10)]
        public int MinimumDiskFreeSpacePercentage
        {
            get => (int) this[LowLimitText];
            set => this[LowLimitText] = value;
        }
        
        /// <summary>
        /// Percentage of the disk that must always be free
        /// </summary>
        [ConfigurationProperty(LowLimitMinText)]
        [IntegerValidator(MinValue = 0, MaxValue = 100)]
        [DefaultValue(10)]
        public int MinimumDiskFreeSpacePercentageLimit
        {
            get => (int)this[LowLimitMinText];
            set => this[LowLimitMinText] = value;
        }
        #endregion

        #region Constants

        private const string RunningText = "running";
        private const string LowLimitText = "low-limit";
        private const string LowLimitMinText = "low-limitMin";
        #endregion
    }
}
