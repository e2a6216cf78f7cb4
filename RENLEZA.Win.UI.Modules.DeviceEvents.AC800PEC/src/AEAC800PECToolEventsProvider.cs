/*
 * Supplies the events tab to the host. It reports the tab's menu text, tooltip and fixed module
 * id, and decides visibility from the target type and major version. Each time the module is
 * requested, it builds a fresh EventsModule through an injected factory.
 */
using System;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Properties;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// Represents the implementation of an EventsModule named <see cref="EventsModule"/>.
    /// It provides the EventsModule to the PEC Tool main window.
    /// This class is registered by the AEAC800PECToolPlugin class.
    /// </summary>
    public class AEAC800PECToolEventsProvider : IModuleProvider, IPluginTabManagement
    {
        /// <summary>
        /// Autofac-supplied factory; each call resolves a new EventsModule because that type is
        /// registered per dependency.
        /// </summary>
        private readonly Func<EventsModule> _eventsModuleFactory;

        /// <inheritdoc cref="IPluginTabManagement.IsPluginVisible"/>
        public bool IsPluginVisible(TargetType targetType, int majorVersion)
        {
            var visible = false;
            // Unlisted target types keep the false default, so the tab is hidden for them. For
            // example, Ac800PeC with majorVersion 4 gives false, and 5 or higher gives true.
            switch (targetType)
            {
                case TargetType.FtpTarget:
                    // It is visible only for PEC Versions v5 and above
                    visible = majorVersion >= 5;
                    break;

                // Shown for every version of this target; majorVersion is ignored.
                case TargetType.OfflineTarget:
                    visible = true;
                    break;
            }

            return visible;
        }

        /// <summary>
        /// The name of module <see cref="IModuleProvider.Name"/>
        /// </summary>
        public string Name
        {
            get { return Resources.MenuText; }
        }

        /// <summary>
        /// Gets a description for this plugin <see cref="IModuleProvider.Description"/>.
        /// </summary>
        public string Description
        {
            get { return Resources.MenuToolTip; }
        }

        /// <inheritdoc cref="IModuleProvider.ModuleId"/>
        public string ModuleId
        {
            get { return "PecTool/Events"; }
        }

        /// <summary>
        /// Constructor to initialize readonly objects and set default values
        /// </summary>
        /// <param name="eventsModuleFactory">The factory method to create an events module</param>
        public AEAC800PECToolEventsProvider(Func<EventsModule> eventsModuleFactory)
        {
            // Fails at construction rather than on the first GetModule call.
            if (eventsModuleFactory == null)
            {
                throw new ArgumentNullException("eventsModuleFactory");
            }

            _eventsModuleFactory = eventsModuleFactory;
        }

        /// <summary>
        /// Returns the module held by this provider.
        /// <see cref="IModuleProvider.GetModule()"/>
        /// </summary>
        public object GetModule()
        {
            // Not cached: two calls return two separate modules.
            return _eventsModuleFactory();
        }
    }
}
