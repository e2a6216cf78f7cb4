using Taldaza.Plugins.Common.Settings.Xml;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    /// <summary>
    /// A DeviceConfigurationControl.
    /// </summary>
    public interface IDeviceConfigurationControl
    {
        /// <summary>
        /// Save Device Configuration.
        /// </summary>
        void SaveConfiguration();
    }

    /// <summary>
    /// Provider for the Device options.
    /// </summary>
    /// <seealso cref="CT.Win.UI.TouchPanel.Settings.SettingsEditorProviderBase" />
    public sealed class DeviceSettingsProvider : SettingsEditorProviderBase
    {
        private readonly Func<IDeviceConfigurationControl> _deviceConfigurationView;
        private IDeviceConfigurationControl _view;

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public override string Id
        {
            get { return "DRAVEVIO.CT.WinForms.DeviceConfiguration"; }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public override string Title
        {
            get { return Win.UI.TouchPanel.Settings.SettingsCategory.DeviceConfiguration; }
        }

        /// <summary>
        /// Gets a value indicating whether requires authenticated user.
        /// </summary>
        /// <value>
        /// The requires authenticated user flag.
        /// </value>
        public override bool RequiresAuthenticatedUser
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the required user role.
        /// </summary>
        /// <value>
        /// The required user role.
        /// </value>
        public override string RequiredUserRole
        {
            get { return "Options: General"; }
        }

        /// <summary>
        /// Gets the editor control. For internal use only.
        /// Usually you should use GetSettingsEditor() method.
        /// </summary>
        /// <value>
        /// The editor control.
        /// </value>
        protected override Control EditorControl
        {
            get { return (Control)_view; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsProvider"/> class.
        /// </summary>
        /// <param name="taldazaConfigurationManager">The TALDAZA Configuration Manager.</param>
        /// <param name="deviceConfigurationView">The device configuration view.</param>
        public DeviceSettingsProvider(ITaldazaConfigurationManager taldazaConfigurationManager, Func<IDeviceConfigurationControl> deviceConfigurationView)
            : base(taldazaConfigurationManager)
        {
            if (deviceConfigurationView == null)
            {
                throw new ArgumentNullException("deviceConfigurationView");
            }

            this._deviceConfigurationView = deviceConfigurationView;
            InitComponents();
        }

        /// <summary>
        /// Updates the editors ui.
        /// </summary>
        protected override void UpdateEditorUi()
        {
            // *** Nothing here ***
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        protected override void InitComponents()
        {
            // *** Nothing here ***
        }

        /// <summary>
        /// Ok button is Pressed, Update settings control to system.
        /// </summary>
        /// <returns>
        /// Any changed configurations.
        /// </returns>
        public override IList<ITaldazaConfiguration> UpdateSettings()
        {
            if (_view == null)
            {
                return new List<ITaldazaConfiguration>();
            }

            _view.SaveConfiguration();

            return base.UpdateSettings();
        }

        /// <summary>
        /// Determines whether this provider is valid.
        /// </summary>
        /// <returns>True or false accordingly.</returns>
        public override bool IsEditorValid()
        {
            return true;
        }

        /// <summary>
        /// Retrieve the <see cref="Control" /> for configuring the <see cref="ISettingsEditorProvider" />.
        /// </summary>
        /// <returns>The control for configuring and updating the settings.</returns>
        public override Control GetSettingsEditor()
        {
            return EditorControl ?? (Control)(_view = _deviceConfigurationView());
        }
    }
}
