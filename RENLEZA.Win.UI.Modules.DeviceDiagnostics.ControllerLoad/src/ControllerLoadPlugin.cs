using Autofac;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad
{
    /// <summary>
    /// The plug-in class for controller load.
    /// </summary>
    public class ControllerLoadPlugin : Plugin
    {
        /// <summary>
        /// A subclass can override this to provide custom registration.
        /// </summary>
        /// <param name="builder">The builder through which components can be registered.</param>
        /// <remarks>
        /// Note that the ContainerBuilder parameter is unique to this module.
        /// </remarks>
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            RegistrationExtensions.RegisterType<ControllerLoadProvider>(builder).As<IDeviceDiagnosticsTabProvider>().InstancePerDependency();
        }
    }
}
