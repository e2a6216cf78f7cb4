using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// A details list view that shows controls (progress bars, buttons) in the cells of its rows.
    /// A click on an embedded button raises <see cref="EmbeddedControlEvent"/> with the button's row.
    /// </summary>
    public class ListViewEx : ListView
    {
        private const int WmPaint = 0x000F;

        private class EmbeddedControl
        {
            public Control Control;
            public ListViewItem Item;
            public ListViewItem.ListViewSubItem SubItem;
            public DockStyle Dock;
        }

        private readonly List<EmbeddedControl> _embeddedControls = new List<EmbeddedControl>();

        public event EmbeddedControlEventHandler EmbeddedControlEvent;

        public void AddEmbeddedControl(Control control, ListViewItem.ListViewSubItem subItem, int index, DockStyle dock)
        {
            var embedded = new EmbeddedControl { Control = control, Item = Items[index], SubItem = subItem, Dock = dock };
            _embeddedControls.Add(embedded);
            if (control is Button)
            {
                control.Click += (sender, e) =>
                {
                    var handler = EmbeddedControlEvent;
                    if (handler != null) handler(embedded.Item.Index);
                };
            }
            Controls.Add(control);
            control.BringToFront();
            PositionControls();
        }

        public void RemoveEmbeddedControl(ListViewItem.ListViewSubItem subItem)
        {
            var embedded = _embeddedControls.Find(e => e.SubItem == subItem);
            if (embedded == null)
            {
                return;
            }
            _embeddedControls.Remove(embedded);
            Controls.Remove(embedded.Control);
            embedded.Control.Dispose();
        }

        public void IncreaseValue(ListViewItem.ListViewSubItem subItem)
        {
            var progressBar = FindControl(subItem) as ProgressBar;
            if (progressBar != null && progressBar.Value < progressBar.Maximum)
            {
                progressBar.Value++;
            }
        }

        public void IncreaseMaximum(ListViewItem.ListViewSubItem subItem, int value)
        {
            var progressBar = FindControl(subItem) as ProgressBar;
            if (progressBar != null)
            {
                progressBar.Maximum += value;
            }
        }

        private Control FindControl(ListViewItem.ListViewSubItem subItem)
        {
            var embedded = _embeddedControls.Find(e => e.SubItem == subItem);
            return embedded == null ? null : embedded.Control;
        }

        private void PositionControls()
        {
            foreach (var embedded in _embeddedControls)
            {
                var bounds = embedded.SubItem.Bounds;
                if (embedded.Dock != DockStyle.Fill)
                {
                    bounds.Height = Math.Min(bounds.Height, Math.Max(embedded.Control.Height, 1));
                }
                embedded.Control.Bounds = bounds;
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PositionControls();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmPaint)
            {
                PositionControls();
            }
            base.WndProc(ref m);
        }
    }
}
