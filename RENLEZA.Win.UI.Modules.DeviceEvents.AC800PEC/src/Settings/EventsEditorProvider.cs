/*
 * Supplies the AC800PEC device-events settings with their editors and point-browser dialog,
 * creating a new object on every call around the collection or device passed in.
 */
namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings
{

	using RENLEZA.Core.Platform.DeviceEvents;
	using RENLEZA.Win.UI.Common.Interfaces;
	using RENLEZA.Win.UI.DataPointBrowser;
	using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
    using RENLEZA.Core.Platform.Devices;
    
    public class EventsEditorProvider : IEventsEditorProvider
	{
		#region Public Methods

		public IEventOverridesEditor GetEventOverridesEditor(QualifiedItemCollection<IDeviceEventDescriptorEx> events)
		{
			return new EventOverridesEditor(events);
		}

        public RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers.IEventTypeMappingsEditor<IEventMapping> GetEventTypeMappingsEditor(EventMappingCollection mappings)
		{
			return new EventTypeMappingsEditor(mappings);
		}

        public bool ShowResolveEventsCommand
		{
			get
			{
				// Constant false, whatever device or events are being edited.
				return false;
			}
		}

        public IBrowserDialog GetBrowserDialog(IDeviceManager deviceManager)
		{
            // The browser opens at the data provider's virtual root group for this device's id; a
            // null deviceManager or DataProvider throws NullReferenceException here.
            return new BrowserDialog(deviceManager.DeviceId, deviceManager.DataProvider.GetVirtualRootGroup());
		}
        
		#endregion
	}

}
