using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;

namespace RENLEZA.Win.UI.Modules.DeviceEvents
{
    /// <summary>
    /// The device event log: a grid of the logged events (one row per event, the columns the grid handler fills);
    /// while frozen, newly listed events are not shown.
    /// </summary>
    public class DeviceEventLog : UserControl, IDeviceEventLog
    {
        protected UltraGrid logGrid = new UltraGrid { Dock = DockStyle.Fill };
        protected BindingSource eventSource = new BindingSource();
        private readonly EventBoundGridHandler _gridHandler;

        public DeviceEventLog()
        {
            UltraGridBand band = logGrid.DisplayLayout.Bands[0];
            foreach (string column in new[] { "DeviceEventType", "TimeFormat", "AckIndication", "DeviceId", "SourceId", "EventId", "EventName" })
                band.Columns.Add(column);
            Controls.Add(logGrid);
            _gridHandler = new EventBoundGridHandler(logGrid);
        }

        public bool Freezed { get; set; }

        public IBoundGridHandler<IDeviceEvent> GridHandler
        {
            get { return _gridHandler; }
        }

        public void ListEvents(DeviceEventCollection events)
        {
            if (Freezed)
            {
                return;
            }
            _gridHandler.BindItems(events);
        }

        public void Clear()
        {
            _gridHandler.BindItems(new DeviceEventCollection());
        }

        public void RefreshData()
        {
            _gridHandler.RebindData(true);
        }

        public void FilterByDate(DateTime stamp)
        {
            _gridHandler.SetFilterStamp(stamp);
        }
    }
}
