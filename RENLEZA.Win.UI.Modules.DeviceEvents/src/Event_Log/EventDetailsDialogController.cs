/*
 * Drives an event details dialog for the event that is active in a source grid. The constructor
 * shows the grid's active item. Previous/next navigation moves the grid's selection and then
 * re-reads its active item, so the dialog and the grid stay in step. Showing an event resolves its
 * description through the owning device's event service, looked up by device id. It also colours
 * the id label by event type and rebinds the property list. The selected tab index is static, so
 * it carries over to the next dialog opened, once SaveSelectedIndex has stored it.
 */
using System;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using RENLEZA.Win.UI.Modules.DeviceEvents.Services;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log
{
    public class EventDetailsDialogController
    {
        /// <summary>
        /// Shared by all controller instances; it holds the last tab index saved by
        /// SaveSelectedIndex and starts at 0.
        /// </summary>
        private static int _selectedTabIndex;
        private IDeviceEvent _displayedEvent;
        private readonly IBoundGridHandler<IDeviceEvent> _gridHandler;
        private readonly IEventDetailsDialog _eventDetailsDialog;
        private readonly ICTEnvironment _environmentSettings;

        public EventDetailsDialogController(IEventDetailsDialog eventDetailsDialog, 
            IBoundGridHandler<IDeviceEvent> sourceGridHandler, ICTEnvironment appEnvironment)
        {
            _environmentSettings = appEnvironment;
            _eventDetailsDialog = eventDetailsDialog;
            _gridHandler = sourceGridHandler;
            Init(sourceGridHandler.ActiveItem);
        }

        private void Init(IDeviceEvent deviceEvent)
        {
            _displayedEvent = deviceEvent;
            DisplayEventData();
            // The tab is selected after the data is shown, because showing the data may hide tab 1
            // when the event has no properties.
            _eventDetailsDialog.TabControl.SelectTab(_selectedTabIndex);
        }

        public void SaveSelectedIndex()
        {
            _selectedTabIndex = _eventDetailsDialog.TabControl.SelectedTabIndex;
        }

        public void PropertyMoveUp()
        {
            _eventDetailsDialog.PropertyList.MoveUp();
        }

        public void PropertyMoveDown()
        {
            _eventDetailsDialog.PropertyList.MoveDown();
        }

        /// <summary>
        /// Called after the source grid's selection has moved, so the dialog shows whatever item is
        /// now active there.
        /// </summary>
        private void UpdateDisplayedEvent()
        {
            _displayedEvent = _gridHandler.ActiveItem;
            DisplayEventData();
        }

        private void DisplayEventData()
        {
            // With no event, the dialog keeps whatever it showed before.
            if (_displayedEvent == null) { return; }
            string deviceId = _displayedEvent.EventDescriptor.DeviceInformation.DeviceId;
            IDeviceManager deviceManager = _environmentSettings.DeviceRegistry.GetDeviceManager(deviceId);
            IDeviceEventService eventService = deviceManager.ServiceProvider.GetDeviceService<IDeviceEventService>();

            string description = eventService.ResolveEventDescription(_displayedEvent.EventDescriptor);
            _eventDetailsDialog.EventName = _displayedEvent.EventDescriptor.Name;
            DateTime timestamp = _displayedEvent.Timestamp;
            _eventDetailsDialog.Timestamp =
                $"{DateTimeUtil.FormatDateString(timestamp, TargetLocale.UI)}     {timestamp.ToString("HH:mm:ss.fffffff")}";
            _eventDetailsDialog.Remarks = _displayedEvent.Remarks ?? string.Empty;
            InitEventIdLabel(_displayedEvent);
            _eventDetailsDialog.RtfDescription = description ?? string.Empty;
            UpdatePropertyList();
        }

        private void UpdatePropertyList()
        {
            CTPropertyCollection properties = _displayedEvent.EventProperties;
            SetPropertyTabVisibility(properties);
            BoundPropertiesToList(properties);
        }

        /// <summary>
        /// Remembers the active property before replacing the list. It then reselects the property
        /// with the same id in the new collection, so the user stays on the same property while
        /// stepping through events. Example: with property "X" active, moving to an event that also
        /// has "X" keeps "X" selected.
        /// </summary>
        private void BoundPropertiesToList(CTPropertyCollection properties)
        {
            BoundGridHandler<CTProperty> handler = _eventDetailsDialog.PropertyList.ItemHandler;
            CTProperty active = handler.ActiveItem;
            try
            {
                handler.Grid.BeginUpdate();
                _eventDetailsDialog.PropertyList.SetProperties(properties);
                if (active != null && properties.Contains(active.PropertyId))
                {
                    handler.Select(properties[active.PropertyId]);
                }
            }
            finally
            {
                // Sits in finally so grid updates resume even if SetProperties throws.
                handler.Grid.EndUpdate(true);
            }
        }

        private void SetPropertyTabVisibility(CTPropertyCollection properties)
        {
            bool noData = properties.Count == 0;
            // Tab 1 stays visible while it is the selected tab, even for an event with zero
            // properties. This keeps the current tab from vanishing during navigation; the list is
            // shown empty instead.
            if (!noData || _eventDetailsDialog.TabControl.SelectedTabIndex == 1)
            {
                _eventDetailsDialog.TabControl.ShowTab(1);
                return;
            }
            _eventDetailsDialog.TabControl.HideTab(1);
        }

        private void InitEventIdLabel(IDeviceEvent deviceEvent)
        {
            _eventDetailsDialog.EventId = deviceEvent.EventDescriptor.QualifiedName;
            DeviceEventType category = deviceEvent.EventDescriptor.EventType;
            // Label colours come from the colour scheme chosen for the event type.
            var colorScheme = EventsService.GetColors(_environmentSettings, category);
            _eventDetailsDialog.EventIdBackColor = colorScheme.BackColor;
            _eventDetailsDialog.EventIdForeColor = colorScheme.ForeColor;
        }

        public void SelectPreviousEvent()
        {
            _gridHandler.MoveSelectionUp();
            UpdateDisplayedEvent();
        }

        public void SelectNextEvent()
        {
            _gridHandler.MoveSelectionDown();
            UpdateDisplayedEvent();
        }
    }
}
