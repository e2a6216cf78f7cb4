using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Trend tab base of the transient recorder module: the recorder managers of the registered devices,
    /// the TREC data folders, slot configurations that carry a recorder, and the log/event information views.
    /// </summary>
    public class TrecModuleBase : TrendModuleBase
    {
        private const string TrecDataFolder = "Transient Recorder";

        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly TrecManagerCollection _trecManagers = new TrecManagerCollection();

        protected TrecModuleBase(IEditorProvider editorProvider, AppEnvironmentSettingsProvider appEnvironmentSettings, ILogInfoControlProvider logInfoControl, IDataPointFormatter dataPointFormatter)
            : base(editorProvider, logInfoControl, dataPointFormatter)
        {
            _appEnvironmentSettings = appEnvironmentSettings;
            Settings = new TrecSettings();
        }

        /// <summary>
        /// The display settings (samples shown, trigger mark) in use.
        /// </summary>
        protected TrecSettings Settings { get; set; }

        /// <summary>
        /// The recorder managers keyed by device id.
        /// </summary>
        protected TrecManagerCollection TrecManagers
        {
            get { return _trecManagers; }
        }

        /// <summary>
        /// Adds the recorder manager of every registered device that offers one.
        /// </summary>
        protected void LoadTrecManagers()
        {
            if (AppEnvironment.DeviceRegistry == null)
            {
                return;
            }

            foreach (IDeviceManager device in AppEnvironment.DeviceRegistry.GetRegisteredDevices())
            {
                if (device.ServiceProvider == null || !device.ServiceProvider.ProvidesService<ITrecManager>() || _trecManagers.Contains(device.DeviceId))
                {
                    continue;
                }

                _trecManagers.Add(device.ServiceProvider.GetDeviceService<ITrecManager>());
            }
        }

        /// <summary>
        /// The folder of saved (or, with <paramref name="export"/>, exported) transient logs; created when missing.
        /// </summary>
        protected DirectoryInfo GetTrecFolder(bool export = false)
        {
            string root = export ? _appEnvironmentSettings.GetExportFolder() : _appEnvironmentSettings.GetAppDataFolder();
            var folder = new DirectoryInfo(Path.Combine(root, TrecDataFolder));
            if (!folder.Exists)
            {
                folder.Create();
            }

            return folder;
        }

        protected void ShowInfo(string message)
        {
            Dialogs.ShowInformation(this, message);
        }

        protected TrendConfiguration CreateTrendConfigurationInstance(IDeviceInformation deviceInfo, int tabIndex)
        {
            return CreateTrendConfigurationInstance(deviceInfo, tabIndex, null);
        }

        /// <summary>
        /// A slot of this tab is a <see cref="TrecTrendConfiguration"/> over a TREC log group info.
        /// </summary>
        protected override TrendConfiguration CreateTrendConfigurationInstance(IDeviceInformation deviceInfo, int tabIndex, XElement formatSettings)
        {
            var configuration = formatSettings == null ? new TrecTrendConfiguration(deviceInfo.DeviceId, tabIndex) : new TrecTrendConfiguration(deviceInfo.DeviceId, tabIndex, formatSettings);
            configuration.LogInfo = new TrecLogGroupInfo(new LogGroupInfo(new LogGroup(), deviceInfo));
            configuration.TrendState = TrendState.Initializing;
            if (formatSettings == null)
            {
                configuration.LegendConfiguration.Orientation = Orientation.Horizontal;
            }
            return configuration;
        }

        protected void UpdateCurrentConfigurations(TrendConfiguration trendConfiguration)
        {
            UpdateCurrentConfigurations(trendConfiguration, true);
        }

        /// <summary>
        /// A transient log is a finished recording: the chart buffers all its samples, and the slot
        /// showing it spans its whole time range.
        /// </summary>
        protected void CalculateDisplayTime(TrecLogGroup logs)
        {
            if (logs.Count == 0)
            {
                return;
            }

            Chart.Configuration.BufferSize = (int)logs.GetLogs().Max(log => log.Count);
            if (Configuration != null && Configuration.LogInfo != null && Configuration.LogInfo.Data == logs)
            {
                Configuration.SetTimeStampsRange(logs.GetFirstTimestamp(), logs.GetLastTimestamp());
            }
        }

        /// <summary>
        /// Shows the details of the shown log, or of each merged log.
        /// </summary>
        protected void ShowLogInformation()
        {
            var mergeable = LogInfo as MergeableLogGroupInfo;
            var trecInfo = LogInfo as ITrecLogGroupInfo;
            if (trecInfo == null && mergeable == null)
            {
                return;
            }

            using (TrecLogGroupInfoDialog dialog = mergeable != null && mergeable.MergedCount > 1
                ? new TrecLogGroupInfoDialog(mergeable.GetMergedLogs().Cast<ILogGroupInfo>().ToList())
                : new TrecLogGroupInfoDialog(trecInfo))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Lists the events the log's device logged during the shown recording.
        /// </summary>
        protected void ShowEventsView()
        {
            if (LogInfo == null || LogInfo.Data == null || LogInfo.Data.Count == 0 || AppEnvironment.DeviceRegistry == null)
            {
                return;
            }

            IDeviceManager device = AppEnvironment.DeviceRegistry.GetDeviceManager(LogInfo.DeviceInfo.DeviceId);
            if (device == null || !device.ServiceProvider.ProvidesService<IDeviceEventService>())
            {
                return;
            }

            var service = device.ServiceProvider.GetDeviceService<IDeviceEventService>();
            DateTime first = LogInfo.Data.GetFirstTimestamp();
            DateTime last = LogInfo.Data.GetLastTimestamp();
            using (var form = new Form { Text = LogInfo.Data.Name, Size = new Size(600, 400), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                list.Columns.Add("Time", 180);
                list.Columns.Add("Event", 400);
                foreach (IDeviceEvent deviceEvent in service.GetLoggedEvents(true).Where(ev => ev.Timestamp >= first && ev.Timestamp <= last).OrderBy(ev => ev.Timestamp))
                {
                    list.Items.Add(new ListViewItem(new[] { deviceEvent.Timestamp.ToString("dd.MM.yyyy HH:mm:ss.fff"), service.ResolveEventDescription(deviceEvent.EventDescriptor) }));
                }
                form.Controls.Add(list);
                form.ShowDialog(this);
            }
        }
    }
}
