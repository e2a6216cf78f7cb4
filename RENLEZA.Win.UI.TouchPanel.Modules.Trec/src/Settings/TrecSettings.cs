namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings
{
    using RENLEZA.Framework.Plugins.Configuration;
    using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
    using System.Configuration;

    /// <summary>
    /// Transient recorder settings.
    /// </summary>
    public class TrecSettings : XmlSerializableConfigurationElement
    {
        private const string TimestampPositionText = "timestamp-position";
        private const string PlotTimestampText = "plot-trigger-timestamp";
        private const string PlotTriggerMarkText = "plot-trigger-mark";
        private const string TriggerColourText = "trigger-color";
        private const string DefaultSamplesText = "default-samples";

        /// <summary>
        /// Gets or sets the amount of samples to display in a standard event plot.
        /// </summary>
        [IntegerValidator(MinValue = 20, MaxValue = 1000)]
        [ConfigurationProperty(DefaultSamplesText, DefaultValue = 50)]
        public int DefaultDisplayedSamples
        {
            get
            {
                return (int)this[DefaultSamplesText];
            }

            set
            {
                this[DefaultSamplesText] = value;
            }
        }

        /// <summary>
        /// Gets or sets the trigger mark color on the default event plot.
        /// </summary>
        [ConfigurationProperty(TriggerColourText, DefaultValue = -16777077)]
        public int TriggerMarkColor
        {
            get
            {
                return (int)this[TriggerColourText];
            }

            set
            {
                this[TriggerColourText] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show a mark on the event plot.
        /// The default is true.
        /// </summary>
        [ConfigurationProperty(PlotTriggerMarkText, DefaultValue = true)]
        public bool PlotMark
        {
            get
            {
                return (bool)this[PlotTriggerMarkText];
            }

            set
            {
                this[PlotTriggerMarkText] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a timstamp should be shown or not.
        /// The default is true.
        /// </summary>
        [ConfigurationProperty(PlotTimestampText, DefaultValue = true)]
        public bool PlotTimestamp
        {
            get
            {
                return (bool)this[PlotTimestampText];
            }

            set
            {
                this[PlotTimestampText] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines where the timestamp should be shown.
        /// </summary>
        [ConfigurationProperty(TimestampPositionText, DefaultValue = TimestampPosition.Bottom)]
        public TimestampPosition TimestampPosition
        {
            get
            {
                return (TimestampPosition)this[TimestampPositionText];
            }

            set
            {
                this[TimestampPositionText] = value;
            }
        }
    }
}
