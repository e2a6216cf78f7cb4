/*
 * Registers the events tab's parts with Autofac: a settings editor provider, the events module and
 * the module provider that hands the module to the host window.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// Represents the implementation of a ToolsmithPlugin that holds an EventsModule on the PEC Tool main window.
    /// </summary>
    public class AEAC800PECToolPlugin : Plugin
    {
        /// <summary>
        /// Overrides base method <see cref="Plugin.Load" />
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ServiceSettingsProvider>()
                .As<ISettingsEditorProvider>()
                .InstancePerDependency();

            builder.RegisterType<EventsModule>()
               .AsSelf()
               .InstancePerDependency();

            // One provider is shared. It receives an Autofac Func<EventsModule> factory, and each
            // call of that factory yields a new module.
            builder.RegisterType<AEAC800PECToolEventsProvider>()
               .As<IModuleProvider>()
               .SingleInstance();
        }
    }
}
