using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Item browser of a configurable transient recorder: one slot per recorded channel; saving writes
    /// the slots to the configuration clone as its recorded data points.
    /// </summary>
    internal class TrecItemBrowserPresenter : ItemBrowserPresenter
    {
        private readonly TrecRecorderConfiguration _model;
        private readonly IEditorProvider _editorProvider;

        public TrecItemBrowserPresenter(TrecRecorderConfiguration model, IEditorProvider editorProvider, IDeviceManager device, IDataPointGroup userGroup, IDataPointGroup rootGroup, int maxItems, IEnumerable<MonitoredItem> assignedItems)
            : base(device, userGroup, rootGroup, maxItems, assignedItems)
        {
            _model = model;
            _editorProvider = editorProvider;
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
            IList<IListedDataPoint> recorded = _model.Configuration.RecordedDataPoints;
            recorded.Clear();
            for (int index = 0; index < Items.Count; index++)
            {
                if (Items[index] != null)
                    recorded.Add(new ListedDataPoint(index, GetDescriptor(Items[index].DataPointId)));
            }
        }

        public override void ShowAdvancedSettings()
        {
            using (var dialog = new TrecConfigurationDialog(_model, _editorProvider))
                dialog.ShowDialog();
        }
    }
}
