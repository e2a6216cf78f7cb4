using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.Util.SplashScreen;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// The program's main window: hosts the <see cref="MainUserControl"/>, which carries the menu, the
    /// project tree, the module tabs and the status panel. A close by the user is handed to
    /// <see cref="MainUserControl.Close"/>, which asks, waits for the update threads and disposes this form;
    /// a close by <see cref="Application.Restart"/> or <see cref="Application.Exit()"/> goes through.
    /// </summary>
    public class MainForm : Form
    {
        private readonly MainUserControl _mainUserControl;

        public MainForm(MainUserControl mainUserControl)
        {
            if (mainUserControl == null) throw new ArgumentNullException("mainUserControl");
            _mainUserControl = mainUserControl;

            SuspendLayout();
            Text = "AC 800PEC Tool";
            Icon = Properties.Resources.PecTool;
            ClientSize = new System.Drawing.Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            _mainUserControl.Dock = DockStyle.Fill;
            Controls.Add(_mainUserControl);
            ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Program.Splash(() => SplashScreen.CloseSplashScreen());
            Activate();
        }

        /// <summary>
        /// Cancels the user's close before the base raises Closing (the hosted control cleans up on it)
        /// and lets <see cref="MainUserControl.Close"/> decide.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            var closing = e as FormClosingEventArgs;
            if (closing == null || closing.CloseReason != CloseReason.ApplicationExitCall)
            {
                e.Cancel = true;
                _mainUserControl.Close();
                return;
            }
            base.OnClosing(e);
        }
    }
}
