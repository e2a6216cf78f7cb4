/*
 * Shows the device clock next to the PC clock, each in UTC and local form, and writes chosen times
 * to the device through an ITimeProvider. UpdateConfigView stores the target in Tag and fetches
 * the service only while the control is visible; OnVisibleChanged repeats that when the control is
 * shown. A one-second timer refreshes the PC editors and requests the device time again.
 * ShowCurrentDeviceTime fills the device editors, and the three buttons send a time through
 * WriteTimeToDevice.
 */
namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time
{
    using System;
    using System.Windows.Forms;
    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.Services.Time;
    using DRAVEVIO.CT.PecTool.Core.Target;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolTip;

    internal partial class TimeControl : UserControl
    {
        private ITimeProvider _service;

        public TimeControl()
        {
            InitializeComponent();
            pcTimeEditor.DateTime = DateTime.Now;

            SetToolTip(syncCurrentTimeToPecButton, "Write PC time to target");
            SetToolTip(syncCustomUtcTimeToPec, "Write input UTC time to target");
            SetToolTip(syncCustomLocalTimeToPec, "Write input local time to target");
        }

        /// <summary>
        /// Creates and sets up a tooltip for a button
        /// </summary>
        /// <param name="button">The button</param>
        /// <param name="toolTipText">The text to show</param>
        private void SetToolTip(Control button, string toolTipText)
        {
            UltraToolTipInfo tt = new UltraToolTipInfo(toolTipText, ToolTipImage.Info, null, DefaultableBoolean.True);
            ultraToolTipManager1.SetUltraToolTip(button, tt);
        }

        public void UpdateConfigView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
                return;

            Tag = combinedPecTarget;
            // Stays disabled until ShowCurrentDeviceTime receives a reading and enables it again.
            pecTimeEditor.Enabled = false;

            // Tag is set before this check so OnVisibleChanged can finish the setup once the
            // control is shown.
            if (Visible == false)
                return;

            var deviceManager = combinedPecTarget.DeviceManager;
            if (deviceManager == null)
                return;

            _service = deviceManager.ServiceProvider.GetDeviceService<ITimeProvider>();	
            _service.GetTimeAsync();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Tag is null until UpdateConfigView has been given a target.
            if (Tag == null)
                return;

            UpdateConfigView((ICtCombinedPecTarget)Tag);
        }

        public void ShowCurrentDeviceTime(DateTime time)
        {
            try
            {
                // If time has Unspecified kind, ToUniversalTime treats it as local, so both
                // editors show the same instant.
                pecTimeEditor.DateTime = time.ToUniversalTime();
                pecTimeEditorLocal.DateTime = time.ToLocalTime();
                // Any failure while filling the editors disables both of them instead of showing a
                // partial reading.
                pecTimeEditor.Enabled = true;
                pecTimeEditorLocal.Enabled = true;
            }
            catch
            {
                pecTimeEditor.Enabled = false;
                pecTimeEditorLocal.Enabled = false;
            }
        }

        public void OnTimeSet()
        {
            // Reads the device clock again so the editors show the time just written.
            _service.GetTimeAsync();
        }

        private void Timer1Tick(object sender, EventArgs e)
        {
            if (Visible == false)
                return;
            
            var pcTime = DateTime.Now;
            pcCurrentTimeEditor.DateTime = pcTime.ToUniversalTime();
            // At UTC+2, a local 14:00 shows as 12:00 UTC here.
            pcCurrentTimeEditorLocal.DateTime = pcTime.ToLocalTime();
            if (_service != null)
                _service.GetTimeAsync();
        }

        private void SyncCurrentTimeToPecButtonClick(object sender, EventArgs e)
        {
            // Uses the UTC value from the last tick, so the time written can be up to one second
            // old.
            WriteTimeToDevice(pcCurrentTimeEditor.DateTime, DateTimeKind.Utc);
        }

        private void SyncCustomLocalTimeToPecClick(object sender, EventArgs e)
        {
            WriteTimeToDevice(pcTimeEditorLocal.DateTime, DateTimeKind.Local);
        }

        private void SyncCustomUtcTimeToPecButtonClick(object sender, EventArgs e)
        {
            WriteTimeToDevice(pcTimeEditor.DateTime, DateTimeKind.Utc);
        }

        private void WriteTimeToDevice(DateTime time, DateTimeKind timeKind)
        {
            if (_service == null)
                return;

            // SpecifyKind only sets the kind and keeps the ticks, so a typed local 10:00 is sent
            // as 10:00 Local.
            _service.SetTimeAsync(DateTime.SpecifyKind(time, timeKind));
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container also holds the timer and tooltip manager, so disposing it stops
                // the ticks.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.pcTimeEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.pecTimeEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.pcCurrentTimeEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.syncCustomUtcTimeToPec = new Infragistics.Win.Misc.UltraButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.syncCurrentTimeToPecButton = new Infragistics.Win.Misc.UltraButton();
            this.pecTimeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.timeInputLabel = new Infragistics.Win.Misc.UltraLabel();
            this.currentPCTimeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.currentPCTimeLabelLocal = new Infragistics.Win.Misc.UltraLabel();
            this.pcCurrentTimeEditorLocal = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.timeInputLabelLocal = new Infragistics.Win.Misc.UltraLabel();
            this.syncCustomLocalTimeToPec = new Infragistics.Win.Misc.UltraButton();
            this.pcTimeEditorLocal = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.pecTimeLabelLocal = new Infragistics.Win.Misc.UltraLabel();
            this.pecTimeEditorLocal = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ((System.ComponentModel.ISupportInitialize)(this.pcTimeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pecTimeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcCurrentTimeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcCurrentTimeEditorLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTimeEditorLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pecTimeEditorLocal)).BeginInit();
            this.SuspendLayout();
            // 
            // pcTimeEditor
            // 
            this.pcTimeEditor.DateTime = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            resources.ApplyResources(this.pcTimeEditor, "pcTimeEditor");
            this.pcTimeEditor.MaskInput = "{date} {longtime}";
            this.pcTimeEditor.Name = "pcTimeEditor";
            this.pcTimeEditor.Value = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            // 
            // pecTimeEditor
            // 
            this.pecTimeEditor.DateTime = new System.DateTime(2009, 10, 28, 0, 0, 0, 0);
            resources.ApplyResources(this.pecTimeEditor, "pecTimeEditor");
            this.pecTimeEditor.MaskInput = "{date} {longtime}";
            this.pecTimeEditor.Name = "pecTimeEditor";
            this.pecTimeEditor.ReadOnly = true;
            this.pecTimeEditor.Value = new System.DateTime(2009, 10, 28, 0, 0, 0, 0);
            // 
            // pcCurrentTimeEditor
            // 
            this.pcCurrentTimeEditor.DateTime = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            resources.ApplyResources(this.pcCurrentTimeEditor, "pcCurrentTimeEditor");
            this.pcCurrentTimeEditor.MaskInput = "{date} {longtime}";
            this.pcCurrentTimeEditor.Name = "pcCurrentTimeEditor";
            this.pcCurrentTimeEditor.ReadOnly = true;
            this.pcCurrentTimeEditor.Value = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            // 
            // syncCustomUtcTimeToPec
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.syncCustomUtcTimeToPec.Appearance = appearance1;
            resources.ApplyResources(this.syncCustomUtcTimeToPec, "syncCustomUtcTimeToPec");
            this.syncCustomUtcTimeToPec.Name = "syncCustomUtcTimeToPec";
            this.syncCustomUtcTimeToPec.Click += new System.EventHandler(this.SyncCustomUtcTimeToPecButtonClick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // syncCurrentTimeToPecButton
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.syncCurrentTimeToPecButton.Appearance = appearance2;
            resources.ApplyResources(this.syncCurrentTimeToPecButton, "syncCurrentTimeToPecButton");
            this.syncCurrentTimeToPecButton.Name = "syncCurrentTimeToPecButton";
            this.syncCurrentTimeToPecButton.Click += new System.EventHandler(this.SyncCurrentTimeToPecButtonClick);
            // 
            // pecTimeLabel
            // 
            resources.ApplyResources(this.pecTimeLabel, "pecTimeLabel");
            this.pecTimeLabel.Name = "pecTimeLabel";
            // 
            // timeInputLabel
            // 
            resources.ApplyResources(this.timeInputLabel, "timeInputLabel");
            this.timeInputLabel.Name = "timeInputLabel";
            // 
            // currentPCTimeLabel
            // 
            resources.ApplyResources(this.currentPCTimeLabel, "currentPCTimeLabel");
            this.currentPCTimeLabel.Name = "currentPCTimeLabel";
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // currentPCTimeLabelLocal
            // 
            resources.ApplyResources(this.currentPCTimeLabelLocal, "currentPCTimeLabelLocal");
            this.currentPCTimeLabelLocal.Name = "currentPCTimeLabelLocal";
            // 
            // pcCurrentTimeEditorLocal
            // 
            this.pcCurrentTimeEditorLocal.DateTime = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            resources.ApplyResources(this.pcCurrentTimeEditorLocal, "pcCurrentTimeEditorLocal");
            this.pcCurrentTimeEditorLocal.MaskInput = "{LOC} {date} {longtime}";
            this.pcCurrentTimeEditorLocal.Name = "pcCurrentTimeEditorLocal";
            this.pcCurrentTimeEditorLocal.ReadOnly = true;
            this.pcCurrentTimeEditorLocal.Value = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            // 
            // timeInputLabelLocal
            // 
            resources.ApplyResources(this.timeInputLabelLocal, "timeInputLabelLocal");
            this.timeInputLabelLocal.Name = "timeInputLabelLocal";
            // 
            // syncCustomLocalTimeToPec
            // 
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.syncCustomLocalTimeToPec.Appearance = appearance3;
            resources.ApplyResources(this.syncCustomLocalTimeToPec, "syncCustomLocalTimeToPec");
            this.syncCustomLocalTimeToPec.Name = "syncCustomLocalTimeToPec";
            this.syncCustomLocalTimeToPec.Click += new System.EventHandler(this.SyncCustomLocalTimeToPecClick);
            // 
            // pcTimeEditorLocal
            // 
            this.pcTimeEditorLocal.DateTime = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            resources.ApplyResources(this.pcTimeEditorLocal, "pcTimeEditorLocal");
            this.pcTimeEditorLocal.MaskInput = "{LOC} {date} {longtime}";
            this.pcTimeEditorLocal.Name = "pcTimeEditorLocal";
            this.pcTimeEditorLocal.Value = new System.DateTime(2009, 10, 29, 0, 0, 0, 0);
            // 
            // pecTimeLabelLocal
            // 
            resources.ApplyResources(this.pecTimeLabelLocal, "pecTimeLabelLocal");
            this.pecTimeLabelLocal.Name = "pecTimeLabelLocal";
            // 
            // pecTimeEditorLocal
            // 
            this.pecTimeEditorLocal.DateTime = new System.DateTime(2009, 10, 28, 0, 0, 0, 0);
            resources.ApplyResources(this.pecTimeEditorLocal, "pecTimeEditorLocal");
            this.pecTimeEditorLocal.MaskInput = "{LOC} {date} {longtime}";
            this.pecTimeEditorLocal.Name = "pecTimeEditorLocal";
            this.pecTimeEditorLocal.ReadOnly = true;
            this.pecTimeEditorLocal.Value = new System.DateTime(2009, 10, 28, 0, 0, 0, 0);
            // 
            // TimeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pecTimeLabelLocal);
            this.Controls.Add(this.pecTimeEditorLocal);
            this.Controls.Add(this.timeInputLabelLocal);
            this.Controls.Add(this.syncCustomLocalTimeToPec);
            this.Controls.Add(this.pcTimeEditorLocal);
            this.Controls.Add(this.currentPCTimeLabelLocal);
            this.Controls.Add(this.pcCurrentTimeEditorLocal);
            this.Controls.Add(this.currentPCTimeLabel);
            this.Controls.Add(this.timeInputLabel);
            this.Controls.Add(this.pecTimeLabel);
            this.Controls.Add(this.syncCurrentTimeToPecButton);
            this.Controls.Add(this.syncCustomUtcTimeToPec);
            this.Controls.Add(this.pcCurrentTimeEditor);
            this.Controls.Add(this.pecTimeEditor);
            this.Controls.Add(this.pcTimeEditor);
            this.Name = "TimeControl";
            ((System.ComponentModel.ISupportInitialize)(this.pcTimeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pecTimeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcCurrentTimeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcCurrentTimeEditorLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcTimeEditorLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pecTimeEditorLocal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
