using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using Infragistics.Win.UltraWinEditors;
using RENLEZA.Framework.Plugins;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Controls;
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

        // Undo (Reset) discards an event type ticked on the page: its box is cleared again, as OK no longer takes it over.
        [Fact]
        public void UndoClearsTheEventTypeFilterTickedBefore()
        {
            var settings = new EventServiceSettingsProvider();
            var soapSettings = new EventServiceSoapSettingsProvider();
            var manager = new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"));
            using (EditorEnvironment(manager))
            using (var provider = new ServiceSettingsProvider(manager, new NoEditors(), settings, soapSettings))
            {
                var info = (UltraCheckEditor)provider.GetSettingsEditor().Controls.Find("cbInfo", true).Single();
                info.Checked = true;
                provider.Reset();

                provider.UpdateSettings();

                Assert.False(info.Checked);
                Assert.Empty(soapSettings.Model.EventFilters);
            }
        }

        // Without a connected device the resolve command's data point id is typed in the number editor: an id above the
        // ids' range is refused there, and the id typed next is taken over on OK.
        [Fact]
        public void ResolveCommandIdAboveTheIdRangeIsRefusedInTheNumberEditor()
        {
            var settings = new EventServiceSettingsProvider();
            var soapSettings = new EventServiceSoapSettingsProvider();
            var manager = new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"));
            using (EditorEnvironment(manager))
            using (var provider = new ServiceSettingsProvider(manager, new PecToolEditorProvider(), settings, soapSettings))
            {
                var box = (PanelTextBox)provider.GetSettingsEditor().Controls.Find("txtResolveCommand", true).Single();
                var ids = new Queue<string>(new[] { "3000000000", "42" });
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<NumericEditorDialog>().FirstOrDefault();
                    if (dialog != null && ids.Count > 0)
                    {
                        ((NumericEditor)dialog.Editor).Text = ids.Dequeue();
                        dialog.AcceptButton.PerformClick();
                    }
                };
                timer.Start();
                box.TextEditor.PerformEditorButtonClick(box.TextEditor.ButtonsRight["ShowEditor"]);
                timer.Dispose();

                provider.UpdateSettings();

                Assert.Equal(42, settings.Model.ResolveEventsCommand);
            }
        }

        // Event overrides (the settings page's overrides editor): Add opens the override editor on a blank override, and
        // when that editor is cancelled nothing is added.
        [Fact]
        public void CancelledAddOfAnEventOverrideAddsNothing()
        {
            var overrides = new QualifiedItemCollection<IDeviceEventDescriptorEx>();
            using (EditorEnvironment(new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"))))
            using (var editor = (Form)new EventsEditorProvider().GetEventOverridesEditor(overrides))
            {
                editor.Show();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) => { foreach (var open in Application.OpenForms.OfType<EventPropertyEditor>().ToList()) open.CancelButton.PerformClick(); };
                timer.Start();
                editor.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                timer.Dispose();

                Assert.Empty(overrides);
            }
        }

        // An override whose event id was edited is found by its new id: Remove then takes it out.
        [Fact]
        public void OverrideWithAnEditedEventIdCanBeRemoved()
        {
            var overrides = new QualifiedItemCollection<IDeviceEventDescriptorEx> { new DeviceEventDescriptorEx { QualifiedName = "1" } };
            EditFirstOverride(overrides, "2", DialogResult.Yes, "Remove");

            Assert.Empty(overrides);
        }

        // An override edited to the event id of another one, when the user does not replace that one, keeps its own id.
        [Fact]
        public void OverrideEditedToAnotherOnesEventIdKeepsItsIdWhenNotReplacing()
        {
            var overrides = new QualifiedItemCollection<IDeviceEventDescriptorEx> { new DeviceEventDescriptorEx { QualifiedName = "1" }, new DeviceEventDescriptorEx { QualifiedName = "2" } };
            EditFirstOverride(overrides, "2", DialogResult.No, null);

            Assert.Equal(new[] { "1", "2" }, overrides.Select(o => o.QualifiedName));
        }

        // Opens the overrides editor, edits the first override's event id (answering the replace question), then clicks the
        // editor's button named.
        private static void EditFirstOverride(QualifiedItemCollection<IDeviceEventDescriptorEx> overrides, string eventId, DialogResult replace, string thenClick)
        {
            using (EditorEnvironment(new TaldazaConfigurationManager(Path.Combine(TabJobsTests.TempFolder(), "settings.xml"))))
            using (var editor = (Form)new EventsEditorProvider().GetEventOverridesEditor(overrides))
            {
                editor.Show();
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != editor).ToList())
                    {
                        var item = open as EventPropertyEditor;
                        if (item == null) open.DialogResult = replace;
                        else if (item.QualifiedNameText != eventId) { item.Controls.OfType<TextBox>().Single(t => t.Text == item.QualifiedNameText).Text = eventId; item.DialogResult = DialogResult.OK; }
                    }
                };
                timer.Start();
                var buttons = editor.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
                buttons.Single(b => b.Text == "Edit").PerformClick();
                if (thenClick != null) buttons.Single(b => b.Text == thenClick).PerformClick();
                timer.Dispose();
            }
        }

        // The application environment the editor (a CTUserControl) works in.
        private static IContainer EditorEnvironment(TaldazaConfigurationManager manager)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(manager).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            builder.RegisterModule(new EditorsPlugin());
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
