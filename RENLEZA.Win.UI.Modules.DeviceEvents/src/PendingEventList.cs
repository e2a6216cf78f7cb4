using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Win.UI.Modules.DeviceEvents
{
    /// <summary>
    /// The device's pending events in two lists: faults (error, critical and system alarm events) and alarms (all others).
    /// </summary>
    public class PendingEventList : UserControl
    {
        protected UltraLabel lblAlarmsTitle = new UltraLabel { Dock = DockStyle.Top, Height = 20 };
        protected UltraGrid alarmsGrid = new UltraGrid { Dock = DockStyle.Fill };
        protected UltraLabel lblFaultsTitle = new UltraLabel { Dock = DockStyle.Top, Height = 20 };
        protected UltraGrid faultsGrid = new UltraGrid { Dock = DockStyle.Fill };

        public PendingEventList()
        {
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(alarmsGrid);
            split.Panel1.Controls.Add(lblAlarmsTitle);
            split.Panel2.Controls.Add(faultsGrid);
            split.Panel2.Controls.Add(lblFaultsTitle);
            Controls.Add(split);
            UpdateDeviceName(null);
            ConfigureColors();
        }

        protected virtual void ConfigureColors()
        {
        }

        public void UpdateDeviceName(string deviceName)
        {
            lblAlarmsTitle.Text = string.IsNullOrEmpty(deviceName) ? "Alarms" : "Alarms - " + deviceName;
            lblFaultsTitle.Text = string.IsNullOrEmpty(deviceName) ? "Faults" : "Faults - " + deviceName;
        }

        public void SetEvents(DeviceEventCollection events)
        {
            var alarms = new List<PendingEventRow>();
            var faults = new List<PendingEventRow>();
            foreach (IDeviceEvent deviceEvent in events)
            {
                var row = new PendingEventRow(deviceEvent);
                switch (deviceEvent.EventDescriptor.EventType)
                {
                    case DeviceEventType.Error:
                    case DeviceEventType.Critical:
                    case DeviceEventType.SystemAlarm:
                        faults.Add(row);
                        break;
                    default:
                        alarms.Add(row);
                        break;
                }
            }
            alarmsGrid.DataSource = alarms;
            faultsGrid.DataSource = faults;
        }

        /// <summary>One line of a pending list (column "Alarm").</summary>
        public class PendingEventRow
        {
            public PendingEventRow(IDeviceEvent deviceEvent)
            {
                Event = deviceEvent;
                Alarm = deviceEvent.Timestamp.ToString("G", CultureInfo.CurrentCulture) + "  " + deviceEvent.EventDescriptor.Name;
            }

            public string Alarm { get; private set; }

            internal IDeviceEvent Event { get; private set; }
        }
    }
}
