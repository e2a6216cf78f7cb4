using System;
using System.IO;
using System.Linq;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using Infragistics.Win.UltraWinEditors;
using RENLEZA.Framework.Plugins;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using RENLEZA.Win.UI.Plugins.Editors;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Tabs.Tests
{
    public class EventSettingsTests
    {
        // Event settings (Options dialog page of the events tab, 078 ServiceSettingsProvider with 077's editor): a shown
        // event type ticked in the editor goes into the working copy only, and OK (UpdateSettings) takes it over into the
        // event service's settings.
        [Fact]
        public void EventTypeFilterTickedInTheEditorIsTakenOverOnOk()
        {
            var settings = new EventServiceSettingsProvider();
            var soapSettings = new EventServiceSoapSettingsProvider();
            var manager = new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"));
            using (EditorEnvironment(manager))
            using (var provider = new ServiceSettingsProvider(manager, new NoEditors(), settings, soapSettings))
            {
                var editor = provider.GetSettingsEditor();
                ((UltraCheckEditor)editor.Controls.Find("cbInfo", true).Single()).Checked = true;
                Assert.Empty(soapSettings.Model.EventFilters);

                provider.UpdateSettings();

                Assert.Equal(new[] { DeviceEventType.Information }, soapSettings.Model.EventFilters.ToArray());
            }
        }

        // The same after the page's settings were reset (Reset renews the working copies): the ticked event type is
        // taken over on OK.
        [Fact]
        public void EventTypeFilterTickedAfterAResetIsTakenOverOnOk()
        {
            var settings = new EventServiceSettingsProvider();
            var soapSettings = new EventServiceSoapSettingsProvider();
            var manager = new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"));
            using (EditorEnvironment(manager))
            using (var provider = new ServiceSettingsProvider(manager, new NoEditors(), settings, soapSettings))
            {
                var editor = provider.GetSettingsEditor();
                provider.Reset();
                ((UltraCheckEditor)editor.Controls.Find("cbInfo", true).Single()).Checked = true;

                provider.UpdateSettings();

                Assert.Equal(new[] { DeviceEventType.Information }, soapSettings.Model.EventFilters.ToArray());
            }
        }

        // The application environment the editor (a CTUserControl) works in.
        private static IContainer EditorEnvironment(TaldazaConfigurationManager manager)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(manager).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            return builder.Build();
        }

        private sealed class NoEditors : IEditorProvider
        {
            public INumericEditorDialog GetNumericEditorDialog(CTDataType dataType) { throw new NotSupportedException(); }
            public ITextEditorDialog GetTextEditorDialog() { throw new NotSupportedException(); }
            public IListEditorDialog GetListEditorDialog() { throw new NotSupportedException(); }
            public IExportLogsDialog GetExportLogsDialog(string targetFile, string description) { throw new NotSupportedException(); }
        }
    }
}
