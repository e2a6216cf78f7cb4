/*
 * A touch-panel control that edits two settings objects in place: EventServiceSettings, which
 * holds the buffer size and the resolve-command data point id, and EventServiceSoapSettings, which
 * holds the event overrides, the event mappings and the severity filters. Assigning Settings or
 * SoapSettings stores the reference and fills the matching controls. From then on, each control's
 * event handler writes the user's change straight back into the stored object, so the caller reads
 * its own objects afterwards. Both properties must be set before the user edits anything, because
 * the handlers dereference the fields without checking them. InitControl repaints the
 * device-dependent display once a device is known.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Modules.DeviceEvents.Controls;
using RENLEZA.Win.UI.Modules.DeviceEvents.Properties;
using RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.Common.Interfaces;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsCommonControls
{
	public class ServiceSettingsEditor : CTUserControl	
	{
		/// <summary>
		/// Text that the reset button puts into the buffer-size box. It is stored as a string
		/// because it is written to the box, not to Settings.
		/// </summary>
		private const String MaxBufferDefaultSize = "1000";
		private EventServiceSettings _settings;
		private EventServiceSoapSettings _soapSettings; 
	    private readonly IEventsEditorProvider _eventsEditorProvider;
	    private readonly IEditorProvider _editorProvider;

		private IContainer components;
		private PanelTextBox txtMaxBufferSize;
		private UltraLabel lblDataFolderDescription;
		private PanelTextBox txtResolveCommand;
		private UltraLabel resolveLabel;
		private UltraLabel lblOverridesTitle;
		private BindingSource eventSource;
		private PanelTextBox txtOverrides;
		private PanelTextBox txtMappings;
		private UltraLabel lblMappingsTitle;
		private GroupBox gbFilters;
		private UltraCheckEditor cbReset;
		private UltraCheckEditor cbCritical;
		private UltraCheckEditor cbError;
		private UltraCheckEditor cbAlarm;
		private UltraCheckEditor cbWarning;
		private UltraCheckEditor cbInfo;

	    #region public Properties -----------------------------------------------

		/// <summary>
		/// The setter stores the reference and shows MaxBufferSize as text. If reading the value
		/// throws for any reason, the box is marked invalid and shows "-1", so IsValid reports
		/// false until a parsable number is entered.
		/// </summary>
		public EventServiceSettings Settings
		{
			get => _settings;
		    set
			{
				_settings = value;
				try
				{
					txtMaxBufferSize.Text = value.MaxBufferSize.ToString();
				}
				catch
				{
					txtMaxBufferSize.IsValid = false;
					txtMaxBufferSize.Text = "-1";
				}
				ShowResolveCommand();
			}
		}

		/// <summary>
		/// The setter refreshes the override count, the mapping count and the filter checkboxes.
		/// All three read from the new value, so it must not be null.
		/// </summary>
		public EventServiceSoapSettings SoapSettings
		{
			get => _soapSettings;
		    set
			{
				_soapSettings = value;
				ShowOverrideStatus();
				ShowMappingStatus();
				ShowFilterSettings();
			}
		}

		/// <summary>
		/// Chooses among three displays. A null id shows an empty box. Without a connected device
		/// the raw id is shown, so 42 shows "42". With a connected device the descriptor's name is
		/// shown, and an id the device rejects shows the warning resource formatted with the id. In
		/// every case the id is kept on the text box.
		/// </summary>
		private void ShowResolveCommand()
		{	
			int? DataPointId = _settings.ResolveEventsCommand;
			txtResolveCommand.DataPointId = DataPointId;

			if (!DataPointId.HasValue)
			{
				txtResolveCommand.Text = String.Empty;
				return;
			}

			if (ProcessedDevice == null || !ProcessedDevice.IsConnected)
			{
				txtResolveCommand.Text = DataPointId.Value.ToString();
				return;
			}

			try
			{
				IDataPointDescriptor descr = ProcessedDevice.DataProvider.GetDescriptor(DataPointId.Value);
				txtResolveCommand.Text = descr.Name;
			}
			catch (InvalidDataPointException)
			{
				String format = Resources.Warning_UnknownDataPointId;
				txtResolveCommand.Text = String.Format(
					format, DataPointId.Value);
			}
		}

		/// <summary>
		/// Only the buffer-size entry is validated. The resolve command, overrides, mappings and
		/// filters never make the editor invalid.
		/// </summary>
		public bool IsValid => txtMaxBufferSize.IsValid;

	    #endregion



		#region ctor ------------------------------------------------------------

		public ServiceSettingsEditor(
			IEventsEditorProvider eventsEditorProvider,
			IEditorProvider editorProvider)
		{
			if (editorProvider == null)
				throw new ArgumentNullException("editorProvider");

			InitializeComponent();

			_eventsEditorProvider = eventsEditorProvider;
		    _editorProvider = editorProvider;
		    // Whether the resolve-command row is visible is decided once, here, from the events
		    // editor provider.
		    txtResolveCommand.Visible = eventsEditorProvider.ShowResolveEventsCommand;
		    resolveLabel.Visible = eventsEditorProvider.ShowResolveEventsCommand;
		}

		#endregion



		#region CTUserControl overrides -----------------------------------------

		protected override void InitControl()
		{
			base.InitControl();

            // Falls back to the active device so that ShowResolveCommand can look up a name.
            // Settings may have been assigned before any device was known, which is why the
            // display is repeated below.
            if (ProcessedDevice == null)
            {
                ProcessedDevice = AppEnvironment.ActiveDevice;
            }
            
			if (_settings != null)
			{
				ShowResolveCommand();
			}
			if (_soapSettings != null)
			{
                ShowFilterSettings();
            }
		}

		#endregion



		#region Event handlers --------------------------------------------------

		/// <summary>
		/// Parses the text with the touch-panel number format. On success the value goes straight
		/// into Settings.MaxBufferSize. Empty, non-numeric or out-of-Int32-range text only marks
		/// the box invalid and leaves the previously stored size unchanged.
		/// </summary>
		private void TxtMaxBufferSizeEditorTextChanged(object sender, System.EventArgs e)
		{
			NumberFormatInfo formatNumbers = LocalizationUtil.GetNumberFormat(
				TargetLocale.UI);
			try
			{
				Settings.MaxBufferSize = Convert.ToInt32(
					txtMaxBufferSize.Text, formatNumbers);
				txtMaxBufferSize.IsValid = true;
			}
			catch
			{
				txtMaxBufferSize.IsValid = false;
			}
		}
		private void TxtMaxBufferSizeEditorButtonClicked(object sender, EditorButtonEventArgs e)
		{
		    // Opens the number editor limited to UInt32 values from 1000 to 10000.
		    txtMaxBufferSize.EditNumber(_editorProvider, CTDataType.UInt32, TargetLocale.UI, 1000d, 10000d);
		}
		private void TxtMaxBufferSizeResetButtonClicked(
			object sender, EditorButtonEventArgs e)
		{
			txtMaxBufferSize.Text = MaxBufferDefaultSize;
		}

		/// <summary>
		/// Without a connected device the user types an id, which is parsed with the current
		/// culture and stored. Otherwise the device browser opens and the first selected
		/// descriptor's id is stored while its name is displayed. A cancelled dialog changes
		/// nothing in either branch.
		/// </summary>
		private void TxtResolveCommandEditorButtonClicked(
			object sender, EditorButtonEventArgs e)
		{
			if (ProcessedDevice == null || !ProcessedDevice.IsConnected)
			{
				DialogResult res = txtResolveCommand.EditNumber(_editorProvider, CTDataType.UInt32, TargetLocale.UI, 0d, int.MaxValue);
				if (res != DialogResult.OK)
					return;

				_settings.ResolveEventsCommand = Convert.ToInt32(txtResolveCommand.Text);
				txtResolveCommand.DataPointId = _settings.ResolveEventsCommand;
				return;
			}
			using (IBrowserDialog dialog = _eventsEditorProvider.GetBrowserDialog(ProcessedDevice))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					IDataPointDescriptor descr = 
						dialog.SelectedItems.DataPointDescriptors.GetByIndex(0);
					_settings.ResolveEventsCommand = descr.DataPointId;
					txtResolveCommand.Text = descr.Name;
				}
			}
		}

		/// <summary>
		/// Clears the id both on the box and in the settings, so no resolve command is configured.
		/// </summary>
		private void TxtResolveCommandResetButtonClicked(
			object sender, EditorButtonEventArgs e)
		{
			txtResolveCommand.DataPointId = null;
			txtResolveCommand.Text = String.Empty;
			_settings.ResolveEventsCommand = null;
		}

		/// <summary>
		/// The dialog receives the live overrides collection. The count is refreshed after the
		/// dialog closes, whatever its result.
		/// </summary>
		private void TxtOverridesEditorButtonClicked(
			object sender, EditorButtonEventArgs e)
		{
			QualifiedItemCollection<IDeviceEventDescriptorEx> overrides = 
				_soapSettings.EventOverrides;
			using (IEventOverridesEditor dialog = 
				_eventsEditorProvider.GetEventOverridesEditor(overrides))
			{
				dialog.ShowDialog(this);
			}

			ShowOverrideStatus();
		}

		private void ShowOverrideStatus()
		{
			QualifiedItemCollection<IDeviceEventDescriptorEx> overrides = 
				_soapSettings.EventOverrides;
			String format = Resources.Status_OverrideCounter;
			// The counter resource is formatted with the current number of overrides.
			txtOverrides.Text = String.Format(format, overrides.Count);
		}

		/// <summary>
		/// Same flow as the overrides editor, but for the event-type mappings collection.
		/// </summary>
		private void TxtMappingsEditorButtonClicked(
			object sender, EditorButtonEventArgs e)
		{
			EventMappingCollection mappings = _soapSettings.EventMappings;
			using (IEventTypeMappingsEditor<IEventMapping> dialog =
				_eventsEditorProvider.GetEventTypeMappingsEditor(mappings))
			{
				dialog.ShowDialog(this);
			}

			ShowMappingStatus();
		}

		private void ShowMappingStatus()
		{
			EventMappingCollection mappings = _soapSettings.EventMappings;
			String format = Resources.Status_MappingCounter;
			txtMappings.Text = String.Format(format, mappings.Count);
		}

		/// <summary>
		/// Checks the box of each event type in the list and clears the others.
		/// </summary>
		private void ShowFilterSettings()
		{
			List<DeviceEventType> filters = _soapSettings.EventFilters;

			cbInfo.Checked = filters.Contains(DeviceEventType.Information);
			cbWarning.Checked = filters.Contains(DeviceEventType.Warning);
			cbAlarm.Checked = filters.Contains(DeviceEventType.Alarm);
			cbError.Checked = filters.Contains(DeviceEventType.Error);
			cbCritical.Checked = filters.Contains(DeviceEventType.Critical);
			cbReset.Checked = filters.Contains(DeviceEventType.Reset);
		}


		#region Individual 'event type filter' event handlers 

		/// <summary>
		/// All six filter handlers follow this pattern and treat EventFilters as a set. Checking
		/// adds the type only if it is absent and unchecking removes it only if present, so
		/// repeated events, including those raised while ShowFilterSettings checks boxes, never
		/// create duplicates.
		/// </summary>
		private void CbInfoCheckedChanged(object sender, EventArgs e)
		{
			if (cbInfo.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Information))
					_soapSettings.EventFilters.Add(DeviceEventType.Information);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Information))
					_soapSettings.EventFilters.Remove(DeviceEventType.Information);
			}
		}

		private void CbWarningCheckedChanged(object sender, EventArgs e)
		{
			if (cbWarning.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Warning))
					_soapSettings.EventFilters.Add(DeviceEventType.Warning);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Warning))
					_soapSettings.EventFilters.Remove(DeviceEventType.Warning);
			}
		}

		private void CbAlarmCheckedChanged(object sender, EventArgs e)
		{
			if (cbAlarm.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Alarm))
					_soapSettings.EventFilters.Add(DeviceEventType.Alarm);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Alarm))
					_soapSettings.EventFilters.Remove(DeviceEventType.Alarm);
			}
		}

		private void CbErrorCheckedChanged(object sender, EventArgs e)
		{
			if (cbError.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Error))
					_soapSettings.EventFilters.Add(DeviceEventType.Error);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Error))
					_soapSettings.EventFilters.Remove(DeviceEventType.Error);
			}
		}

		private void CbCriticalCheckedChanged(object sender, EventArgs e)
		{
			if (cbCritical.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Critical))
					_soapSettings.EventFilters.Add(DeviceEventType.Critical);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Critical))
					_soapSettings.EventFilters.Remove(DeviceEventType.Critical);
			}
		}

		private void CbResetCheckedChanged(object sender, EventArgs e)
		{
			if (cbReset.Checked)
			{
				if (!_soapSettings.EventFilters.Contains(DeviceEventType.Reset))
					_soapSettings.EventFilters.Add(DeviceEventType.Reset);
			}
			else
			{
				if (_soapSettings.EventFilters.Contains(DeviceEventType.Reset))
					_soapSettings.EventFilters.Remove(DeviceEventType.Reset);
			}
		}

		#endregion


		#endregion



		#region Dispose ---------------------------------------------------------

		/// <summary>
		/// Disposes the designer's component container, which owns the BindingSource, before the
		/// base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion



		#region Component Designer generated code -------------------------------

		/// <summary>
		/// Designer layout and wiring. Each text box's editor and reset buttons, the buffer-size
		/// text-changed event and each checkbox's CheckedChanged event are hooked to the handlers
		/// above. ProcessingTarget is set to the active device.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceSettingsEditor));
			this.txtMaxBufferSize = new PanelTextBox();
			this.lblDataFolderDescription = new UltraLabel();
			this.txtResolveCommand = new PanelTextBox();
			this.resolveLabel = new UltraLabel();
			this.lblOverridesTitle = new UltraLabel();
			this.eventSource = new System.Windows.Forms.BindingSource(this.components);
			this.txtOverrides = new PanelTextBox();
			this.txtMappings = new PanelTextBox();
			this.lblMappingsTitle = new UltraLabel();
			this.gbFilters = new System.Windows.Forms.GroupBox();
			this.cbReset = new UltraCheckEditor();
			this.cbCritical = new UltraCheckEditor();
			this.cbError = new UltraCheckEditor();
			this.cbAlarm = new UltraCheckEditor();
			this.cbWarning = new UltraCheckEditor();
			this.cbInfo = new UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.eventSource)).BeginInit();
			this.gbFilters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbReset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCritical)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAlarm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbWarning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// txtMaxBufferSize
			// 
			resources.ApplyResources(this.txtMaxBufferSize, "txtMaxBufferSize");
			this.txtMaxBufferSize.Name = "txtMaxBufferSize";
			this.txtMaxBufferSize.SelectionLength = 0;
			this.txtMaxBufferSize.SelectionStart = 0;
			this.txtMaxBufferSize.EditorButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtMaxBufferSizeEditorButtonClicked);
			this.txtMaxBufferSize.ResetButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtMaxBufferSizeResetButtonClicked);
			this.txtMaxBufferSize.EditorTextChanged += new System.EventHandler(this.TxtMaxBufferSizeEditorTextChanged);
			// 
			// lblDataFolderDescription
			// 
			resources.ApplyResources(this.lblDataFolderDescription, "lblDataFolderDescription");
			this.lblDataFolderDescription.Name = "lblDataFolderDescription";
			// 
			// txtResolveCommand
			// 
			resources.ApplyResources(this.txtResolveCommand, "txtResolveCommand");
			this.txtResolveCommand.Name = "txtResolveCommand";
			this.txtResolveCommand.SelectionLength = 0;
			this.txtResolveCommand.SelectionStart = 0;
			this.txtResolveCommand.EditorButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtResolveCommandEditorButtonClicked);
			this.txtResolveCommand.ResetButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtResolveCommandResetButtonClicked);
			// 
			// resolveLabel
			// 
			resources.ApplyResources(this.resolveLabel, "resolveLabel");
			this.resolveLabel.Name = "resolveLabel";
			// 
			// lblOverridesTitle
			// 
			resources.ApplyResources(this.lblOverridesTitle, "lblOverridesTitle");
			this.lblOverridesTitle.Name = "lblOverridesTitle";
			// 
			// eventSource
			// 
			this.eventSource.DataSource = typeof(IDeviceEventDescriptor);
			// 
			// txtOverrides
			// 
			resources.ApplyResources(this.txtOverrides, "txtOverrides");
			this.txtOverrides.Name = "txtOverrides";
			this.txtOverrides.SelectionLength = 0;
			this.txtOverrides.SelectionStart = 0;
			this.txtOverrides.EditorButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtOverridesEditorButtonClicked);
			// 
			// txtMappings
			// 
			resources.ApplyResources(this.txtMappings, "txtMappings");
			this.txtMappings.Name = "txtMappings";
			this.txtMappings.SelectionLength = 0;
			this.txtMappings.SelectionStart = 0;
			this.txtMappings.EditorButtonClicked += new System.EventHandler<EditorButtonEventArgs>(this.TxtMappingsEditorButtonClicked);
			// 
			// lblMappingsTitle
			// 
			resources.ApplyResources(this.lblMappingsTitle, "lblMappingsTitle");
			this.lblMappingsTitle.Name = "lblMappingsTitle";
			// 
			// gbFilters
			// 
			resources.ApplyResources(this.gbFilters, "gbFilters");
			this.gbFilters.Controls.Add(this.cbReset);
			this.gbFilters.Controls.Add(this.cbCritical);
			this.gbFilters.Controls.Add(this.cbError);
			this.gbFilters.Controls.Add(this.cbAlarm);
			this.gbFilters.Controls.Add(this.cbWarning);
			this.gbFilters.Controls.Add(this.cbInfo);
			this.gbFilters.Name = "gbFilters";
			this.gbFilters.TabStop = false;
			// 
			// cbReset
			// 
			resources.ApplyResources(this.cbReset, "cbReset");
			this.cbReset.Name = "cbReset";
			this.cbReset.CheckedChanged += new System.EventHandler(this.CbResetCheckedChanged);
			// 
			// cbCritical
			// 
			resources.ApplyResources(this.cbCritical, "cbCritical");
			this.cbCritical.Name = "cbCritical";
			this.cbCritical.CheckedChanged += new System.EventHandler(this.CbCriticalCheckedChanged);
			// 
			// cbError
			// 
			resources.ApplyResources(this.cbError, "cbError");
			this.cbError.Name = "cbError";
			this.cbError.CheckedChanged += new System.EventHandler(this.CbErrorCheckedChanged);
			// 
			// cbAlarm
			// 
			resources.ApplyResources(this.cbAlarm, "cbAlarm");
			this.cbAlarm.Name = "cbAlarm";
			this.cbAlarm.CheckedChanged += new System.EventHandler(this.CbAlarmCheckedChanged);
			// 
			// cbWarning
			// 
			resources.ApplyResources(this.cbWarning, "cbWarning");
			this.cbWarning.Name = "cbWarning";
			this.cbWarning.CheckedChanged += new System.EventHandler(this.CbWarningCheckedChanged);
			// 
			// cbInfo
			// 
			resources.ApplyResources(this.cbInfo, "cbInfo");
			this.cbInfo.Name = "cbInfo";
			this.cbInfo.CheckedChanged += new System.EventHandler(this.CbInfoCheckedChanged);
			// 
			// ServiceSettingsEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbFilters);
			this.Controls.Add(this.lblMappingsTitle);
			this.Controls.Add(this.txtMappings);
			this.Controls.Add(this.txtOverrides);
			this.Controls.Add(this.lblOverridesTitle);
			this.Controls.Add(this.resolveLabel);
			this.Controls.Add(this.txtResolveCommand);
			this.Controls.Add(this.lblDataFolderDescription);
			this.Controls.Add(this.txtMaxBufferSize);
			this.Name = "ServiceSettingsEditor";
			this.ProcessingTarget = DefaultProcessingTarget.ActiveDevice;
			((System.ComponentModel.ISupportInitialize)(this.eventSource)).EndInit();
			this.gbFilters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbReset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCritical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAlarm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbWarning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbInfo)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
