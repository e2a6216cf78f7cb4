/*
 * A Windows Forms user control base that periodically asks its presenter to refresh the UI through
 * a timer. The timer runs only while the control is enabled and the presenter is set and reports
 * itself active. Changes to the control's enabled state and the presenter's IsActiveChanged event
 * both go through UpdateRefreshEnabled. That method moves to the UI thread, brings the timer in
 * line with IsRefreshEnabled, and tells the presenter to clear its GUI when refreshing stops. Each
 * timer tick calls UpdateUi on the current presenter, and CleanUp stops the timer.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Framework.Plugins.UI.Presenters;
using RENLEZA.Framework.Plugins.UI.Views;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// MVP View Part: Control with refreshable (timer based) UI updates. This one is non-interactive (typically not used in the input mode).
    /// </summary>
    /// <typeparam name="T">The type of theis "view" component's presenter.</typeparam>
    public class RefreshableControlBase<T> : CTUserControl, IRefreshableView where T : class, IUpdateUiOnRequestPresenter, IActivePresenter
    {
        #region Properties

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // A call from a worker thread is posted to the UI thread with BeginInvoke, so the
                // setter returns before Enabled actually changes.
                if (InvokeRequired)
                {
                    Action a = () => { SetEnabled(value); };
                    BeginInvoke(a);
                    return;
                }

                SetEnabled(value);
            }
        }

        private void SetEnabled(bool value)
        {
            base.Enabled = value;
        }

        private T _presenter;
        /// <summary>
        /// Gets or sets the presenter that we're about to present UI for.
        /// </summary>
        protected T Presenter
        {
            get { return _presenter; }
            set
            {
                // Unsubscribing the old presenter first keeps a replaced presenter's activity
                // changes from toggling this control's timer. The setter itself does not call
                // UpdateRefreshEnabled, so the timer only follows the next enabled or active
                // change.
                if (_presenter != null)
                {
                    _presenter.IsActiveChanged -= RefreshableControlBaseActiveChanged;
                }
                _presenter = value;
                if (_presenter != null)
                {
                    _presenter.IsActiveChanged += RefreshableControlBaseActiveChanged;
                }
            }
        }

        #endregion Properties

        #region Constructors

        protected RefreshableControlBase()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateRefreshEnabled();
        }

        private void RefreshableControlBaseActiveChanged(object sender, EventArgs e)
        {
            UpdateRefreshEnabled();
        }

        protected void UpdateRefreshEnabled()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateRefreshEnabled));
                return;
            }

            // Comparing before writing means OnGuiDisabled fires once, on the transition from
            // running to stopped. For example, an enabled control with an active presenter starts
            // the timer; if the presenter later turns inactive, the timer stops and the GUI is
            // cleared.
            var shouldBeEnabled = IsRefreshEnabled();
            if (IsTimerEnabled == shouldBeEnabled)
            {
                // State up-to-date
                return;
            }
            IsTimerEnabled = shouldBeEnabled;

            if (!shouldBeEnabled)
            {
                OnGuiDisabled();
            }
        }

        private void OnGuiDisabled()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(OnGuiDisabled));
                return;
            }

            // Clear GUI
            if (Presenter != null)
            {
                Presenter.OnGuiDisabled();
            }
        }

        /// <summary>
        /// Answer me: "Should I be refreshed?" Refresh me if all conditions are met.
        /// </summary>
        /// <returns>True == "do refresh as long as it's not already refreshing".</returns>
        protected virtual bool IsRefreshEnabled()
        {
            // Derived controls can add conditions here; this is only called on the UI thread from
            // UpdateRefreshEnabled.
            return Enabled && Presenter != null && Presenter.IsActive;
        }

        protected override void CleanUp()
        {
            base.CleanUp();
            guiTimer.Stop();
        }

        public int TimerInterval
        {
            // The value is in milliseconds and is write-only; InitializeComponent sets the default
            // of 1000.
            set { guiTimer.Interval = value; }
        }

        public bool IsTimerEnabled
        {
            private get
            {
                return guiTimer.Enabled;
            }
            set
            {
                guiTimer.Enabled = value;
            }
        }

        private void GuiTimerTick(object sender, EventArgs e)
        {
            // Update may have been long in coming (just kicked off after the timer elapsed) - check presence one more time
            T target = Presenter;
            if (target != null)
            {
                target.UpdateUi();
            }
        }

        #endregion Methods

        #region Component infrastructure

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer guiTimer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.guiTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // guiTimer
            // 
            this.guiTimer.Interval = 1000;
            this.guiTimer.Tick += new System.EventHandler(this.GuiTimerTick);
            // 
            // RefreshableControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RefreshableControlBase";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // guiTimer is created inside components, so disposing the container also disposes the
            // timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Component infrastructure
    }
}
