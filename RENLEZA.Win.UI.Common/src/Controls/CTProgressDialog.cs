using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.Resx;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// Modal dialog that runs the <see cref="WorkerThreadStarted"/> handlers on a background thread and shows a
    /// message and a progress bar until they are done. Every <see cref="AutoIncrementInterval"/> ms the bar moves
    /// on by <see cref="ProgressBarIncrement"/> (starting over when full). <see cref="RunWorkerThread(object)"/>
    /// returns OK when the work finished, Cancel when a handler set e.Cancel or the user cancelled; an exception
    /// of the work is thrown again by RunWorkerThread.
    /// </summary>
    public class CTProgressDialog : CTDialog
    {
        private readonly Label _message = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20 };
        private readonly Button _cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right };
        private readonly Timer _timer = new Timer();
        private BackgroundWorker _worker;
        private Exception _error;
        private bool _running;
        private object _argument;

        public CTProgressDialog()
        {
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(_cancelButton);
            Controls.Add(buttons);
            Controls.Add(_progressBar);
            Controls.Add(_message);
            Padding = new Padding(10);
            ClientSize = new Size(360, 110);
            ControlBox = false;
            EnableCancellation = true;
            AutoIncrementInterval = 100;
            ProgressBarIncrement = 1;
            _cancelButton.Click += (s, e) => CancelWork();
            Shown += (s, e) => StartWork();
            _timer.Tick += (s, e) => _progressBar.Value = _progressBar.Value + ProgressBarIncrement > _progressBar.Maximum ? 0 : _progressBar.Value + ProgressBarIncrement;
        }

        public event DoWorkEventHandler WorkerThreadStarted;

        public int AutoIncrementInterval { get; set; }

        public int ProgressBarIncrement { get; set; }

        public bool EnableCancellation { get; set; }

        public DialogImage DialogImage { get; private set; }

        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string ProgressMessage
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        public void SetDialogImage(DialogImage image)
        {
            DialogImage = image;
        }

        public DialogResult RunWorkerThread()
        {
            return RunWorkerThread(null);
        }

        public DialogResult RunWorkerThread(object argument)
        {
            _cancelButton.Visible = EnableCancellation;
            _error = null;
            _worker = new BackgroundWorker { WorkerSupportsCancellation = EnableCancellation };
            _worker.DoWork += (s, e) =>
            {
                var handler = WorkerThreadStarted;
                if (handler != null) handler(s, e);
            };
            _worker.RunWorkerCompleted += WorkerCompleted;
            _argument = argument;
            DialogResult result = ShowDialog();
            if (_error != null)
            {
                ExceptionDispatchInfo.Capture(_error).Throw();
            }
            return result;
        }

        private void StartWork()
        {
            _running = true;
            if (AutoIncrementInterval > 0)
            {
                _timer.Interval = AutoIncrementInterval;
                _timer.Start();
            }
            _worker.RunWorkerAsync(_argument);
        }

        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _timer.Stop();
            _running = false;
            _error = e.Error;
            if (DialogResult == DialogResult.None)
            {
                DialogResult = e.Error != null ? DialogResult.Abort : e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            }
        }

        private void CancelWork()
        {
            _worker.CancelAsync();
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While working only Cancel (or the end of the work) closes the dialog.
            if (_running && DialogResult != DialogResult.Cancel && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void CleanUp()
        {
            _timer.Dispose();
            base.CleanUp();
        }
    }
}
