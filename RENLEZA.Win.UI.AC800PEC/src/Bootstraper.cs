/*
 * Builds the Autofac container registrations for the PEC tool window application by overriding
 * RegisterSpecific from BootstrapperBase. Feature modules are added first. After them come the
 * main form, the settings, the target list, the update and scanning services, and the language and
 * device settings editors. Registrations marked SingleInstance share one object for the life of
 * the container. The other registrations hand out a new object on each resolve, so per-dialog
 * editors and controls start fresh each time.
 */
using System.Windows.Forms;
using DRAVEVIO.CT.HelpManager;
using DRAVEVIO.CT.Licensing.ServerIntegation;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.LanguageSettings;
using DRAVEVIO.CT.WPF.Common.Controls;
using Autofac;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Framework.Localization;
using RENLEZA.Win.UI.AC800PEC.Settings;
using RENLEZA.Win.UI.AC800PEC.Styles;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.Common.Util.SplashScreen;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using RENLEZA.Win.UI.TouchPanel.Settings;
using RENLEZA.Win.UI.TouchPanel.Violet.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.PecScanner.BL;

namespace RENLEZA.Win.UI.AC800PEC {
    /// <summary>
    /// Bootstraper for the application.
    /// </summary>
    internal class Bootstraper : BootstrapperBase {
        /// <summary>
        /// <see cref="BootstrapperBase.RegisterSpecific"/>.
        /// </summary>
        protected override void RegisterSpecific(ContainerBuilder builder) {
            // register all necessary modules
            builder.RegisterModule(new WinFormsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.RegisterModule(new SettingsPecToolPlugin());
            builder.RegisterModule(new UserManualPlugin());
            builder.RegisterModule(new LicensingModule());
            
            // ZipArchiveSettings and ModuleSettingsProvider (below) are both exposed as
            // ITaldazaConfiguration. By Autofac's default, resolving a single
            // ITaldazaConfiguration gives the later registration, while resolving
            // IEnumerable<ITaldazaConfiguration> gives both.
            builder.RegisterType<ZipArchiveSettings>().AsSelf().As<ITaldazaConfiguration>().SingleInstance();
            // No lifetime is set, so every resolve builds a new UpdateManager, but each one wraps
            // the same writable main target list and the single OperationRunner registered below.
            builder.Register(ctx => new UpdateManager(MainPecTargetList.GetInstance(), ctx.Resolve<OperationRunner>())).AsSelf();
            builder.RegisterInstance(MainPecTargetList.GetReadOnlyInstance()).As<IReadOnlyPecTargetList>().SingleInstance();
            builder.RegisterType<MainUserControl>().AsSelf().InstancePerDependency();
            // The main form is one shared instance and also answers requests for IWin32Window, so
            // any consumer asking for an IWin32Window receives that same form.
            builder.RegisterType<MainForm>().AsSelf().As<IWin32Window>().SingleInstance();
            builder.RegisterType<ApplicationModuleHandler>().AsSelf().SingleInstance();
            builder.RegisterType<ModuleSettingsProvider>().AsSelf().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<ApplicationSettingsDialog>().AsSelf().InstancePerDependency();
            builder.RegisterType<StatusControl>().As<IStatusControl>().SingleInstance();
            builder.Register<IElementHostStylesProvider>(ctx => new PecToolElementHostStylesProvider()).SingleInstance(); // WPF: its type loads only when asked for
            
            builder.RegisterType<OperationRunner>().AsSelf().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<OfflineDataProcessing>().AsSelf().AsImplementedInterfaces().SingleInstance();
            // One scanner object answers both IPecScanner and IPecCreator requests, so any state
            // it holds is seen through either interface.
            builder.RegisterType<ModelContainerBasedPecScanner>().As<IPecScanner>().As<IPecCreator>().SingleInstance();

            builder.RegisterType<PecToolLanguageSettingsDataStore>().As<ILanguageSettingsDataStore>().InstancePerDependency();
            builder.RegisterType<LanguageSettingsEditor>().As<ISettingsEditorView>()
                .InstancePerDependency();
            builder.RegisterType<DeviceConfigurationSettings>().As<IDeviceConfigurationControl>().InstancePerDependency();
            builder.RegisterType<ApplicationDataPathSettingsEditoProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
        }
    }
}
