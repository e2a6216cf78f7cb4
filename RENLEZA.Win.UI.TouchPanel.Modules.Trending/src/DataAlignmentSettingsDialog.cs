using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    /// <summary>
    /// One merged log group in the alignment dialog: its name, trigger time and the shift applied
    /// to its time axis, edited in milliseconds and written back on <see cref="Apply"/>.
    /// </summary>
    public class AlignmentData
    {
        private readonly MergeInfo _mergeInfo;

        public AlignmentData(MergeInfo mergeInfo)
        {
            if (mergeInfo == null) throw new ArgumentNullException("mergeInfo");
            _mergeInfo = mergeInfo;
            ShiftInMilliseconds = mergeInfo.TriggerTimeShift.TotalMilliseconds;
        }

        public string Name
        {
            get { return _mergeInfo.LogGroupInfo.Name; }
        }

        public DateTime TriggerTime
        {
            get { return _mergeInfo.TriggerTime; }
        }

        public double ShiftInMilliseconds { get; set; }

        public void Apply()
        {
            _mergeInfo.TriggerTimeShift = TimeSpan.FromMilliseconds(ShiftInMilliseconds);
        }
    }

    /// <summary>
    /// Lets the user align merged log groups by editing each group's time shift; OK applies them.
    /// </summary>
    public class DataAlignmentSettingsDialog : CTDialog
    {
        private readonly List<AlignmentData> _data;

        public DataAlignmentSettingsDialog(List<AlignmentData> data)
        {
            if (data == null) throw new ArgumentNullException("data");
            _data = data;
            Text = "Align Data";
            ClientSize = new System.Drawing.Size(520, 260);
            var grid = new DataGridView { Dock = DockStyle.Fill, DataSource = new BindingSource { DataSource = data }, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grid.DataBindingComplete += (s, e) => { grid.Columns["Name"].ReadOnly = true; grid.Columns["TriggerTime"].ReadOnly = true; };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                _data.ForEach(item => item.Apply());
            base.OnFormClosed(e);
        }
    }
}
