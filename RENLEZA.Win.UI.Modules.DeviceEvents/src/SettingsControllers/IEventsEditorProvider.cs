/*
 * Hands out the events settings dialogs (an overrides editor for event descriptors, a mappings
 * editor for a mapping collection and a device browser) plus a flag for showing the resolve-events
 * command.
 */
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.Common.Interfaces;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public interface IEventsEditorProvider
    {
        IEventOverridesEditor GetEventOverridesEditor(QualifiedItemCollection<IDeviceEventDescriptorEx> events);
        IEventTypeMappingsEditor<IEventMapping> GetEventTypeMappingsEditor(EventMappingCollection mappings);
        IBrowserDialog GetBrowserDialog(IDeviceManager deviceManager);

        bool ShowResolveEventsCommand { get;}
    }
}
