using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Units;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI
{
    /// <summary>
    /// User control capable of operating in the application environment.
    /// </summary>
    public class CTUserControl : UserControl
    {
        public static readonly Color BackGroundColor = Common.Properties.Settings.Default.BackgroundColor;

        /// <summary>
        /// The default constructor for the user cotnrol.
        /// </summary>
        public CTUserControl()
        {
            this.Disposables = new List<IDisposable>();
        }

        #region Properties

        /// <summary>
        /// Is the control in design mode?
        /// </summary>
        protected bool IsDesignMode
        {
            get { return this.DesignMode || Process.GetCurrentProcess().ProcessName == "devenv"; }
        }

        /// <summary>
        /// Gets the application environment object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ICTEnvironment AppEnvironment
        {
            get { return CTEnvironmentPlugin.Instance; }
        }

        private DefaultProcessingTarget processingTarget = DefaultProcessingTarget.None;

        /// <summary>
        /// Defines which device is initially assigned to <see cref="ProcessedDevice"/> (default is <see cref="DefaultProcessingTarget.None"/>).
        /// </summary>
        [DefaultValue(DefaultProcessingTarget.None)]
        [Browsable(true)]
        [System.ComponentModel.Description("Defines the initial value of the control's ProcessedDevice property.")]
        public DefaultProcessingTarget ProcessingTarget
        {
            get
            {
                return this.processingTarget;
            }
            set
            {
                processingTarget = value;
            }
        }

        private IDeviceManager processedDevice = null;

        /// <summary>
        /// The device to be used for data processing.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDeviceManager ProcessedDevice
        {
            get
            {
                return processedDevice;
            }
            protected set
            {
                if (processedDevice != null)
                {
                    processedDevice.ConnectionStatusChange -= ProcessedDeviceStatusChangeInternal;
                }

                this.processedDevice = value;

                if (value != null)
                {
                    value.ConnectionStatusChange += ProcessedDeviceStatusChangeInternal;
                }
            }
        }

        /// <summary>
        /// Gets the active unit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUnitHandler ActiveUnit
        {
            get
            {
                if (this.AppEnvironment.DeviceRegistry == null)
                {
                    return null;
                }

                return this.AppEnvironment.DeviceRegistry.ActiveUnit;
            }
        }

        /// <summary>
        /// Gets the active unit item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IDeviceManager ActiveUnitItem
        {
            get
            {
                if (this.AppEnvironment.DeviceRegistry == null)
                {
                    return null;
                }

                if (this.AppEnvironment.DeviceRegistry.ActiveUnit == null)
                {
                    return null;
                }

                return this.AppEnvironment.DeviceRegistry.ActiveUnit.ActiveUnitItem;
            }
        }

        /// <summary>
        /// Is the <see cref="ProcessedDevice"/> connected?
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasConnectedProcessedDevice
        {
            get
            {
                var processed = processedDevice;
                return processed != null && processed.IsConnected;
            }
        }

        /// <summary>
        /// Gets the <see cref="IDeviceDataProvider"/> object from the <see cref="ProcessedDevice"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDeviceDataProvider DataProvider
        {
            get { return processedDevice.DataProvider; }
        }

        /// <summary>
        /// Gets the id of the <see cref="ProcessedDevice"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProcessedDeviceId
        {
            get
            {
                if (processedDevice == null)
                {
                    throw new InvalidOperationException();
                }

                return processedDevice.DeviceId;
            }
        }

        private bool initControlCompleted = false;

        /// <summary>
        /// Has <see cref="InitControl()"/> completed processing?
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool InitControlCompleted
        {
            get { return initControlCompleted; }
        }

        private bool cleanUpCalled;

        /// <summary>
        /// Is <see cref="CleanUp"/> called already?
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected bool CleanUpCalled
        {
            get { return cleanUpCalled; }
            set { cleanUpCalled = value; }
        }

        /// <summary>
        /// Collection of disposables to be disposed in <see cref="CleanUp"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected List<IDisposable> Disposables { get; set; }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BackColor = BackGroundColor;
            if (IsDesignMode)
            {
                return;
            }

            if (ProcessedDevice == null)
            {
                switch (ProcessingTarget)
                {
                    case DefaultProcessingTarget.ActiveDevice:
                        this.ProcessedDevice = this.AppEnvironment.ActiveDevice;
                        break;

                    case DefaultProcessingTarget.ActiveUnitItem:
                        this.ProcessedDevice = this.ActiveUnitItem;
                        break;
                }
            }

            this.InitControl();
            this.initControlCompleted = true;
        }

        /// <summary>
        /// Wires events and performs initial control setup for its display and functionality.
        /// </summary>
        protected virtual void InitControl()
        {
            if (IsDesignMode)
            {
                return;
            }

            this.AppEnvironment.UserManager.AuthenticationStatusChanged += OnAuthStatusChangedInternal;
            this.AppEnvironment.BeforeActiveDeviceChange += BeforeActiveDeviceChangeInternal;
            this.AppEnvironment.AfterActiveDeviceChange += AfterActiveDeviceChangeInternal;

            if ((AppEnvironment.DeviceRegistry != null) && (AppEnvironment.DeviceRegistry.ActiveUnit != null))
            {
                AppEnvironment.DeviceRegistry.ActiveUnit.ActiveItemChanged += ActiveUnitItemChangedInternal;
            }

            if (this.ParentForm != null)
            {
                this.myParentForm = this.ParentForm;
                this.myParentForm.Closed += OnParentFormClosedInternal;
            }
        }

        // used internally to handle the ProcessedDevice.ConnectionStatusChange event
        private void ProcessedDeviceStatusChangeInternal(object sender, DeviceEventArgs e)
        {
            if (this.cleanUpCalled)
            {
                return;
            }

            if (ProcessedDevice == null)
            {
                return;
            }

            if (!ProcessedDevice.DeviceId.Equals(e.DeviceInfo.DeviceId))
            {
                return;
            }

            if (this.InvokeRequired)
            {
                var handler = new EventHandler<DeviceEventArgs>(this.ProcessedDeviceStatusChangeInternal);
                this.Invoke(handler, new object[] { sender, e });
                return;
            }

            ProcessedDeviceStatusChange(sender, e);
        }

        /// <summary>
        /// Called when the <see cref="ProcessedDevice"/> connection has been changed.
        /// </summary>
        /// <param name="sender"><see cref="ProcessedDevice"/>.</param>
        /// <param name="e"><see cref="DeviceEventArgs"/> containing the information about the event.</param>
        protected virtual void ProcessedDeviceStatusChange(object sender, DeviceEventArgs e)
        {
        }

        // used internally to handle the AppEnvironment.BeforeActiveDeviceChange event
        private void BeforeActiveDeviceChangeInternal(object sender, DeviceChangeEventArgs e)
        {
            if (this.cleanUpCalled)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                var handler = new EventHandler<DeviceChangeEventArgs>(this.BeforeActiveDeviceChangeInternal);
                this.Invoke(handler, new object[] { sender, e });
                return;
            }

            BeforeActiveDeviceChange(sender, e);
        }

        /// <summary>
        /// Called right before the "active" device is changed in the system.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e"><see cref="DeviceChangeEventArgs"/> containing the information about the event.</param>
        protected virtual void BeforeActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
        }

        // used internally to handle the AppEnvironment.AfterActiveDeviceChange event
        private void AfterActiveDeviceChangeInternal(object sender, DeviceChangeEventArgs e)
        {
            if (this.cleanUpCalled)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                var handler = new EventHandler<DeviceChangeEventArgs>(this.AfterActiveDeviceChangeInternal);
                this.BeginInvoke(handler, new object[] { sender, e });
                return;
            }

            AfterActiveDeviceChange(sender, e);

            if (ProcessingTarget == DefaultProcessingTarget.ActiveDevice)
            {
                OnProcessedDeviceSwitchSuggested(e.NewDevice);
            }
        }

        /// <summary>
        /// Called once the active device has changed in the system.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e"> <see cref="DeviceChangeEventArgs"/> containing the information about the event.</param>
        protected virtual void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
        }

        // used internally to handle the DeviceRegistry.ActiveUnit.ActiveItemChanged event
        private void ActiveUnitItemChangedInternal(object sender, UnitItemEventArgs e)
        {
            if (this.cleanUpCalled)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                var handler = new EventHandler<UnitItemEventArgs>(this.ActiveUnitItemChangedInternal);
                this.BeginInvoke(handler, new object[] { sender, e });
                return;
            }

            ActiveUnitItemChanged(sender, e);

            if (ProcessingTarget == DefaultProcessingTarget.ActiveUnitItem)
            {
                OnProcessedDeviceSwitchSuggested(e.ActiveUnitItem);
            }
        }

        /// <summary>
        /// Called when the active item in the active unit has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e"> <see cref="UnitItemEventArgs"/> containing the information about the event.</param>
        protected virtual void ActiveUnitItemChanged(object sender, UnitItemEventArgs e)
        {
        }

        // used internally to handle the AppEnvironment.UserManager.AuthenticationStatusChanged event
        private void OnAuthStatusChangedInternal(object sender, AuthenticationEventArgs e)
        {
            if (this.cleanUpCalled)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                var handler = new EventHandler<AuthenticationEventArgs>(this.OnAuthStatusChangedInternal);
                this.BeginInvoke(handler, new object[] { sender, e });
                return;
            }

            OnAuthenticationStatusChanged(sender, e);
        }

        /// <summary>
        /// Called when the authentication status of the <see cref="AppEnvironment"/> user manager has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e"> <see cref="AuthenticationEventArgs"/> containing the information about the event.</param>
        protected virtual void OnAuthenticationStatusChanged(object sender, AuthenticationEventArgs e)
        {
        }

        /// <summary>
        /// Called when a new device will possible be assigned to <see cref="ProcessedDevice"/> depending on the new value of <see cref="ProcessingTarget"/>.
        /// </summary>
        /// <param name="newDevice">The new device.</param>
        protected virtual void OnProcessedDeviceSwitchSuggested(IDeviceManager newDevice)
        {
        }

        // used internally to handle the ParentForm.Closed event, once the close can no longer be cancelled
        private void OnParentFormClosedInternal(object sender, EventArgs e)
        {
            this.OnParentFormClosing(sender, new CancelEventArgs());
        }

        // used internally when the parent form has closed
        protected virtual void OnParentFormClosing(object sender, CancelEventArgs e)
        {
            if (!this.cleanUpCalled)
            {
                this.CleanUpInternal();
            }
        }

        /// <summary>
        /// <c>Disposes</c> managed objects and calls <see cref="CleanUp"/> — call
        /// <code>
        /// base.Dispose(disposing);
        /// </code>
        /// if this method is overridden.
        /// </summary>
        /// <param name="disposing" />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && !this.cleanUpCalled)
            {
                this.CleanUpInternal();
            }

            GC.SuppressFinalize(this);
            base.Dispose(disposing);
        }

        // internally used to clean up this instance
        private void CleanUpInternal()
        {
            if (IsDesignMode)
            {
                return;
            }

            this.cleanUpCalled = true;

            foreach (var disposable in this.Disposables)
            {
                disposable.Dispose();
            }

            if (this.myParentForm != null)
            {
                this.myParentForm.Closed -= OnParentFormClosedInternal;
                this.myParentForm = null;
            }

            if (this.AppEnvironment != null)
            {
                AppEnvironment.UserManager.AuthenticationStatusChanged -= OnAuthStatusChangedInternal;
                AppEnvironment.BeforeActiveDeviceChange -= BeforeActiveDeviceChangeInternal;
                AppEnvironment.AfterActiveDeviceChange -= AfterActiveDeviceChangeInternal;

                if ((AppEnvironment.DeviceRegistry != null) && (AppEnvironment.DeviceRegistry.ActiveUnit != null))
                {
                    AppEnvironment.DeviceRegistry.ActiveUnit.ActiveItemChanged -= ActiveUnitItemChangedInternal;
                }
            }

            if (processedDevice != null)
            {
                processedDevice.ConnectionStatusChange -= ProcessedDeviceStatusChangeInternal;
            }

            this.CleanUp();
        }

        /// <summary>
        /// Close all resources, unwire events, release network connections, etc. — the
        /// idea is to make the garbage collector believe that this instance and all its
        /// resources are not needed anymore.
        /// </summary>
        protected virtual void CleanUp()
        {
            this.cleanUpCalled = true;
        }

        #endregion

        #region Private Fields

        // For the parent form closing event wiring
        private Form myParentForm;

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTUserControl));
            this.SuspendLayout();
            // 
            // CTUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;

            this.Name = "CTUserControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
