/*
 * Acts as the view model for one log group's bit analysis. It builds the channels lazily from the
 * group's entries and runs the analyzer over every integer-typed channel. The results can be
 * written to a CSV file chosen by the user. Configuration sets are copied onto the channels or
 * captured from them by value, and each capture is followed by a save through the repository.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using DRAVEVIO.CT.WPF.Common.Commands;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
    public class TrendingLogViewModel : ViewModelBase
    {
        #region Fields

        private readonly ILogGroupInfo _groupInfo;
        private readonly IBitAnalysisConfigurationRepository _configurationRepository;

        private readonly DateTime _startTime;
        private readonly DateTime _stopTime;

        /// <summary>
        /// Filled on first read of Channels and then reused, so each channel's Configuration
        /// survives between analyses.
        /// </summary>
        private TrendingLogChannel[] _channels;
        private BitAnalysisResult[] _analysisResults;
        private BitAnalysisConfigurationSetViewModel _selectedConfiguration;

        private readonly ICommand _exportCommand;
        private readonly ICommand _analyzeCommand;
        private readonly ICommand _configureCommand;
        private readonly ICommand _saveConfigurationCommand;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Builds the commands here so the dependency-injecting constructor shares them. Without a
        /// group, Channels is empty, so Analyze cannot execute.
        /// </summary>
        public TrendingLogViewModel()
        {
            _exportCommand = new CTSimpleCommand(() =>
                {
                    // The default file name combines the group name with the current local time;
                    // "hh" is the 12-hour clock.
                    var name = String.Format("{0} analysis @ {1:yyyy_MM_dd hh_mm_ss}", Name, DateTime.Now);
                    name = FileUtil.RemoveInvalidChars(name, "_");

                    using (var sfd = new SaveFileDialog())
                    {
                        sfd.DefaultExt = "csv";
                        sfd.FileName = name;

                        // Any result other than Cancel goes on to write the file.
                        if (sfd.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }

                        using (var stream = sfd.OpenFile())
                        {
                            new BitAnalysisResultCsvExporter(stream, AnalysisResults).Export();
                        }
                    }
                },
                () => AnalysisResults != null);

            _analyzeCommand = new CTSimpleCommand(() =>
                {
                    // Non-integer channels are skipped, and the results of all remaining channels
                    // are flattened into one array.
                    AnalysisResults = Channels
                        .Where(ch => ch.DataType.IsIntegerType())
                        .SelectMany(fch => new TrendingLogChannelAnalyzer(fch).Analyze())
                        .ToArray();
                },
                () => Channels.Any(ch => ch.DataType.IsIntegerType()));

            _configureCommand = new CTCommand<BitAnalysisConfigurationSetViewModel>(@set =>
                {
                    // Configurations are matched to channels by position. With 3 channels and 5
                    // stored configurations, only the first 3 are applied; extra channels keep
                    // their current settings.
                    var n = Math.Min(Channels.Length, @set.Configuration.Length);

                    for (var i = 0; i < n; i++)
                    {
                        // Clones are assigned so that later edits on a channel do not alter the
                        // stored set.
                        Channels[i].Configuration = (BitAnalysisConfiguration)@set.Configuration[i].Clone();
                    }
                });

            _saveConfigurationCommand = new CTCommand<BitAnalysisConfigurationSetViewModel>(@set =>
                {
                    // Replaces the set's contents with clones of the channels' current
                    // configurations before saving, so the repository persists the new values.
                    @set.Configuration = Channels
                        .Select(ch => (BitAnalysisConfiguration)ch.Configuration.Clone())
                        .ToArray();

                    _configurationRepository.Save();
                });
        }

        public TrendingLogViewModel(ILogGroupInfo groupInfo, IBitAnalysisConfigurationRepository configurationRepository)
            : this()
        {
            if (groupInfo == null)
            {
                throw new ArgumentNullException("groupInfo");
            }
            if (configurationRepository == null)
            {
                throw new ArgumentNullException("configurationRepository");
            }

            _groupInfo = groupInfo;
            _configurationRepository = configurationRepository;

            // The time span is read once here, so StartTime and StopTime do not follow later
            // changes to the group.
            _startTime = groupInfo.GetFirstTimestamp();
            _stopTime = groupInfo.GetLastTimestamp();
        }

        #endregion //Constructors

        #region Properties

        public String Name
        {
            get { return _groupInfo.Name; }
        }

        public String SourceDevice
        {
            get { return _groupInfo.DeviceInfo.DeviceId; }
        }

        public String ApplicationName
        {
            get { return _groupInfo.DeviceInfo.ApplicationName; }
        }

        public String ApplicationVersion
        {
            get { return _groupInfo.DeviceInfo.ApplicationVersion.ToString(); }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
        }

        public DateTime StopTime
        {
            get { return _stopTime; }
        }

        public TrendingLogChannel[] Channels
        {
            // Creates one channel per log entry on first access, or an empty array when no group
            // was supplied.
            get { return _channels ?? (_channels = _groupInfo != null ? _groupInfo.LogEntries.Select(a => new TrendingLogChannel(a, _groupInfo)).ToArray() : new TrendingLogChannel[0]); }
        }

        public BitAnalysisResult[] AnalysisResults
        {
            get { return _analysisResults; }
            set { SetProperty(ref _analysisResults, value, "AnalysisResults"); }
        }

        public BitAnalysisConfigurationSetViewModel SelectedConfiguration
        {
            get { return _selectedConfiguration; }
            set { SetProperty(ref _selectedConfiguration, value, "SelectedConfiguration"); }
        }

        public ILogGroupInfo LogGroupInfo
        {
            get { return _groupInfo; }
        }

        public ICommand Export
        {
            get { return _exportCommand; }
        }

        public ICommand Analyze
        {
            get { return _analyzeCommand; }
        }

        public ICommand Configure
        {
            get { return _configureCommand; }
        }

        public ICommand SaveConfiguration
        {
            get { return _saveConfigurationCommand; }
        }

        #endregion //Properties
    }
}
