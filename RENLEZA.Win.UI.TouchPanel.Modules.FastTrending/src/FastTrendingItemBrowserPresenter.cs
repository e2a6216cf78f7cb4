using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    /// <summary>
    /// Item browser of a fast trending recorder: one slot per recorded channel; saving writes the
    /// slots to the configuration clone as its recorded data points.
    /// </summary>
    internal class FastTrendingItemBrowserPresenter : ItemBrowserPresenter
    {
        private readonly FtAdvancedConfiguration _model;

        public FastTrendingItemBrowserPresenter(FtAdvancedConfiguration model, IDeviceManager device, IDataPointGroup userGroup, IDataPointGroup rootGroup, int maxItems, IEnumerable<MonitoredItem> assignedItems)
            : base(device, userGroup, rootGroup, maxItems, assignedItems)
        {
            _model = model;
        }

        protected override string WindowTitle
        {
            get { return string.Format(Resources.ConfigureRecorder0, _model.Recorder.Name); }
        }

        protected override bool IsShowAdvancedSettingsButtonVisible
        {
            get { return true; }
        }

        public override void SaveConfiguration()
        {
            _model.RecordedDataPoints.Clear();
            for (int index = 0; index < Items.Count; index++)
            {
                if (Items[index] != null)
                    _model.RecordedDataPoints.Add(new ListedDataPoint(index, GetDescriptor(Items[index].DataPointId)));
            }
        }

        public override void ShowAdvancedSettings()
        {
            using (var dialog = new FTConfigurationDialog(_model.Recorder, _model))
                dialog.ShowDialog();
        }
    }
}
