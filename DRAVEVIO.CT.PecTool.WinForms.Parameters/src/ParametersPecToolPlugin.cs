/*
 * Registers the PEC tool parameters module's types with Autofac when the plugin loads.
 */
using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    /// <summary>
    /// The Plugin for PEC Tool. Registers all Pec tool specific interfaces and services for Dependency Injection.
    /// </summary>
    public class ParametersPecToolPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ParametersAvailabilityProvider>().As<IParametersAvailabilityProvider>().SingleInstance();
            builder.RegisterType<ParametersPecToolProvider>().As<IModuleProvider>().SingleInstance();

            // A new ParametersUI is created per resolve, so each call of the Func<ParametersUI>
            // factory that ParametersPecToolProvider receives yields a separate UI.
            builder.RegisterType<ParametersUI>().AsSelf().InstancePerDependency();
            // One settings instance serves both as itself and as ITaldazaConfiguration.
            builder.RegisterType<ParametersSettings>().AsSelf().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<ParametersSettingsEditorProvider>().As<ISettingsEditorProvider>().SingleInstance();
        }
    }
}
