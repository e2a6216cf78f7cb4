/*
 * Binds an UltraGrid of device events to the shared grid-handler base class. The constructor
 * subscribes to the grid's row events and sets the time column's display format. Each time the
 * grid initializes a row, the handler fills that row's cells from the event's descriptor and
 * timestamp. Row activation and row double-click are reported through the base class's selection
 * callbacks.
 */
using System;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log
{
    public class EventBoundGridHandler : BaseEventBoundGridHandler<IDeviceEvent>
    {
        public EventBoundGridHandler(UltraGrid grid)
        {
            Grid = grid;
            Grid.AfterRowActivate += (a, e) =>
            {
                // Only rows in the top-level band raise selection; rows of child bands are
                // ignored.
                if (grid.ActiveRow.Band.Index != 0) { return; }
                OnItemSelected(ActiveItem, ActiveItemIndex);
            };
            Grid.DoubleClickRow += (sender, e) =>
            {
                // The band check uses the active row, but the event reported is the row that was
                // double-clicked (e.Row), together with its list index.
                if (grid.ActiveRow.Band.Index != 0) { return; }
                OnItemDoubleClicked((IDeviceEvent)e.Row.ListObject, e.Row.ListIndex);
            };
            Grid.InitializeRow += OnInitializeRow;
            FormatTime(grid);
        }

        private static void FormatTime(UltraGrid grid)
        {
            // Seven fractional-second digits show the full tick resolution (100 ns) of a DateTime.
            // The format is set on band 0 only.
            grid.DisplayLayout.BandsSerializer[0].Columns[TimeColumn].Format = "HH:mm:ss.fffffff";
        }

        /// <summary>
        /// Column keys read by OnInitializeRow; each must match a column key in the grid's band 0.
        /// </summary>
        private const string EventTypeColumn = "DeviceEventType";
        private const string TimeColumn = "TimeFormat";
        private const string ResolvedColumn = "AckIndication";
        private const string DeviceNameColumn = "DeviceId";
        private const string SourceNameColumn = "SourceId";
        private const string EventIdColumn = "EventId";
        private const string EventNameColumn = "EventName";

        /// <summary>
        /// Fills the display cells of a newly initialized row from its bound IDeviceEvent, so
        /// ListObject must be an IDeviceEvent. The device name comes from the descriptor's device
        /// information, and the qualified name fills the EventId column.
        /// </summary>
        protected override void OnInitializeRow(object sender, InitializeRowEventArgs e)
        {
            UltraGridRow row = e.Row;
            IDeviceEvent deviceEvent = (IDeviceEvent)row.ListObject;

            RENLEZA.Core.Platform.Devices.IDeviceInformation devinfo = deviceEvent.EventDescriptor.DeviceInformation;
            
            row.Cells[DeviceNameColumn].Value = devinfo.DeviceName;
            row.Cells[SourceNameColumn].Value = deviceEvent.EventDescriptor.SourceId;
            row.Cells[EventIdColumn].Value = deviceEvent.EventDescriptor.QualifiedName;
            row.Cells[EventNameColumn].Value = deviceEvent.EventDescriptor.Name;
            row.Cells[TimeColumn].Value = deviceEvent.Timestamp;
            InitEventTypeColumn(deviceEvent, row.Cells[EventTypeColumn]);
            DisplayAcknowledgementStatus(deviceEvent, row, row.Cells[ResolvedColumn]);

        }
    }
}
