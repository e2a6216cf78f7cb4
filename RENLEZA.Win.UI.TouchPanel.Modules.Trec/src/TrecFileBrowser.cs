using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Lists the stored logs of transient recorders (trigger time, time span, samples) and returns the
    /// ones the user selects.
    /// </summary>
    internal class TrecFileBrowser : CTDialog
    {
        private readonly ListView _files;

        public TrecFileBrowser(TrecLogInformationCollection infos)
        {
            if (infos == null) throw new ArgumentNullException("infos");

            Text = Resources.TrecFileBrowserTitle;
            Width = 640;
            Height = 400;
            _files = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = true, HideSelection = false };
            _files.Columns.Add(Resources.TrecFileBrowser_Recorder, 80);
            _files.Columns.Add(Resources.TrecFileBrowser_TriggerTime, 180);
            _files.Columns.Add(Resources.TrecFileBrowser_Start, 150);
            _files.Columns.Add(Resources.TrecFileBrowser_End, 150);
            _files.Columns.Add(Resources.TrecFileBrowser_Samples, 70);
            foreach (ITrecLogInformation info in infos)
            {
                _files.Items.Add(new ListViewItem(new[]
                {
                    info.RecorderId.ToString(), info.TriggerTime.ToString("dd.MM.yyyy HH:mm:ss.fff"),
                    info.FirstTimestamp.ToString("HH:mm:ss.fff"), info.LastTimestamp.ToString("HH:mm:ss.fff"), info.LogSize.ToString()
                }) { Tag = info });
            }
            _files.DoubleClick += delegate { if (_files.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = Resources.Ok, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(_files);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The selected logs, in list order.
        /// </summary>
        public IList<ITrecLogInformation> RecorderFiles
        {
            get { return _files.SelectedItems.Cast<ListViewItem>().Select(item => (ITrecLogInformation)item.Tag).ToList(); }
        }
    }
}
