using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Modules.DeviceEvents.Controls;
using RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// Shows the event selected in the event log (name, time, id, remarks, description and properties);
    /// Previous/Next walk the log.
    /// </summary>
    public class PecToolEventDetailsDialog : CTDialog, IEventDetailsDialog
    {
        private readonly Label _eventName = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Label _timestamp = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Label _eventId = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly TextBox _remarks = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly RichTextBox _description = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly PropertyList _propertyList = new PropertyList { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly UltraTabControl _tabs = new UltraTabControl { Dock = DockStyle.Fill };
        private readonly EventDetailsDialogController _controller;

        public PecToolEventDetailsDialog(IBoundGridHandler<IDeviceEvent> gridHandler)
        {
            Text = "Event details";
            ClientSize = new Size(520, 400);
            _tabs.Tabs.Add("Description", "Description").TabPage.Controls.Add(_description);
            _tabs.Tabs.Add("Properties", "Properties").TabPage.Controls.Add(_propertyList);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var next = new Button { Text = "Next" };
            var previous = new Button { Text = "Previous" };
            buttons.Controls.AddRange(new Control[] { close, next, previous });
            Controls.AddRange(new Control[] { _tabs, _remarks, _eventId, _timestamp, _eventName, buttons });
            CancelButton = close;
            _controller = new EventDetailsDialogController(this, gridHandler, AppEnvironment);
            next.Click += (s, e) => _controller.SelectNextEvent();
            previous.Click += (s, e) => _controller.SelectPreviousEvent();
        }

        public ITabControl TabControl
        {
            get { return new CTTabControl(_tabs); }
        }

        public PropertyList PropertyList
        {
            get { return _propertyList; }
        }

        public string EventName
        {
            set { _eventName.Text = value; }
        }

        public string Timestamp
        {
            set { _timestamp.Text = value; }
        }

        public string Remarks
        {
            set { _remarks.Text = value; }
        }

        public string RtfDescription
        {
            set
            {
                if (value.StartsWith(@"{\rtf", StringComparison.Ordinal)) _description.Rtf = value;
                else _description.Text = value;
            }
        }

        public string EventId
        {
            set { _eventId.Text = value; }
        }

        public Color EventIdBackColor
        {
            set { _eventId.BackColor = value; }
        }

        public Color EventIdForeColor
        {
            set { _eventId.ForeColor = value; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _controller.SaveSelectedIndex();
            base.OnFormClosing(e);
        }
    }
}
