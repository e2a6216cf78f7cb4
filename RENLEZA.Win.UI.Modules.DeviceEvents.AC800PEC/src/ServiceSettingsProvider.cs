/*
 * Supplies a settings page for the AC800PEC event service that edits two configurations side by
 * side: the event service settings and its SOAP settings. The constructor registers both
 * providers, each with an editable copy, in a fixed order so the working-copy properties can find
 * them by index. The editor control is created only when first requested and is recreated after
 * disposal. When the base class asks for a UI update, the existing editor is rebound to those
 * copies.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Properties;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Settings;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsCommonControls;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    public sealed class ServiceSettingsProvider : SettingsEditorProviderBase
    {
        private readonly IEditorProvider _editorProvider;
        private readonly EventServiceSettingsProvider _eventServiceSettingsProvider;
        private readonly EventServiceSoapSettingsProvider _eventServiceSoapSettingsProvider;
        private ServiceSettingsEditor _editor;

        public override string Id
        {
            get { return "CT.Win.UI.Modules.DeviceEvents.AC800PEC"; }
        }

        public override string Title
        {
            get { return Resources.SettingsTitle; }
        }

        public override string Category
        {
            get { return SettingsCategory.AlarmsAndEvents; }
        }

        public override string RequiredUserRole
        {
            get { return "Options: Alarms and Events"; }
        }

        public override bool RequiresAuthenticatedUser
        {
            get { return true; }
        }

        public EventServiceSettings WorkingCopy
        {
            // Index 0 holds the event settings clone, which InitComponents adds first. Null is
            // returned only while no clone has been added yet.
            get { return ConfigurationClones.Count == 0 ? null : ((EventServiceSettingsProvider)ConfigurationClones[0]).Model; }
        }

        public ServiceSettingsProvider(Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfigurationManager taldazaConfigurationManager, IEditorProvider editorProvider, EventServiceSettingsProvider eventServiceSettingsProvider, EventServiceSoapSettingsProvider eventServiceSoapSettingsProvider)
            : base(taldazaConfigurationManager)
        {
            if (editorProvider == null)
                throw new ArgumentNullException("editorProvider");
            if (eventServiceSettingsProvider == null)
                throw new ArgumentNullException("eventServiceSettingsProvider");
            if (eventServiceSoapSettingsProvider == null)
                throw new ArgumentNullException("eventServiceSoapSettingsProvider");
            _editorProvider = editorProvider;
            _eventServiceSettingsProvider = eventServiceSettingsProvider;
            _eventServiceSoapSettingsProvider = eventServiceSoapSettingsProvider;
            // This must run after the fields are assigned, because InitComponents reads them.
            // Calling it earlier would register null entries.
            InitComponents();
        }

        public EventServiceSoapSettings SoapWorkingCopy
        {
            // Index 1 holds the SOAP clone, which is added second. A count below 2 yields null
            // instead of an out-of-range exception.
            get { return ConfigurationClones.Count < 2 ? null : ((EventServiceSoapSettingsProvider)ConfigurationClones[1]).Model; }
        }

        protected override Control EditorControl
        {
            get { return _editor; }
        }

        public override bool IsEditorValid()
        {
            // Validity is left entirely to the editor control's own check.
            return _editor.IsValid;
        }

        public override Control GetSettingsEditor()
        {
            // A disposed or disposing editor is replaced, so callers never receive a dead control.
            // The new one is bound to the current working copies.
            if (_editor == null || _editor.Disposing || _editor.IsDisposed)
            {
                _editor = new ServiceSettingsEditor(new EventsEditorProvider(), _editorProvider)
                              {
                                  Settings = WorkingCopy,
                                  SoapSettings = SoapWorkingCopy,
                              };
            }
            return _editor;
        }

        protected override void UpdateEditorUi()
        {
            // Before the editor is first requested there is nothing to refresh; GetSettingsEditor
            // binds the copies when it creates the control.
            if (_editor != null)
            {
                _editor.Settings = WorkingCopy;
                _editor.SoapSettings = SoapWorkingCopy;
            }
        }

        protected override void InitComponents()
        {
            // Originals and clones are added in pairs, event settings first and SOAP second. This
            // fixes the indices 0 and 1 that WorkingCopy and SoapWorkingCopy read.
            Configurations.Add(_eventServiceSettingsProvider);
            ConfigurationClones.Add(Taldaza.Plugins.Common.Settings.Xml.DocumentUtil.CreateCopy(_eventServiceSettingsProvider));
            Configurations.Add(_eventServiceSoapSettingsProvider);
            ConfigurationClones.Add(Taldaza.Plugins.Common.Settings.Xml.DocumentUtil.CreateCopy(_eventServiceSoapSettingsProvider));
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // The editor control is released only when IsDisposing is set, after the base class
            // has done its own cleanup.
            if (IsDisposing)
            {
                if (_editor != null)
                    _editor.Dispose();                
            }
        }
    }
}
