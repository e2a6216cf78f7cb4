using System;
using RENLEZA.Core.Platform.Util;
using System.Collections.Generic;
using RENLEZA.Devices.Services.FastTrending;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    /// <summary>
    /// The sampling and refresh intervals of a recorder configuration, as the configuration dialog edits them.
    /// </summary>
    public class FastTrendingConfigurationModel
    {
        protected readonly IFastTrendingConfiguration Configuration;

        public FastTrendingConfigurationModel(IFastTrendingConfiguration configuration)
        {
            if (configuration == null) throw new ArgumentNullException("configuration");
            Configuration = configuration;
        }

        public int SamplingInterval
        {
            get { return Configuration.SamplingInterval; }
            set { Configuration.SamplingInterval = value; }
        }

        public int RefreshInterval
        {
            get { return Configuration.RefreshInterval; }
            set { Configuration.RefreshInterval = value; }
        }
    }

    /// <summary>
    /// A recorder's configuration clone being edited in the item browser: its recorded data points
    /// and, through the advanced settings, its intervals.
    /// </summary>
    public class FtAdvancedConfiguration : FastTrendingConfigurationModel
    {
        public FtAdvancedConfiguration(IFastTrendingRecorder recorder, IFastTrendingConfiguration configuration) : base(configuration)
        {
            if (recorder == null) throw new ArgumentNullException("recorder");
            Recorder = recorder;
        }

        public IFastTrendingRecorder Recorder { get; private set; }

        public IList<IListedDataPoint> RecordedDataPoints
        {
            get { return Configuration.RecordedDataPoints; }
        }
    }
}
