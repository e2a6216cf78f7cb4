/*
 * Writes a snapshot of one device's data point values to a file through a writer the user can
 * pick. OK builds the writer and a queue of matching descriptors on a progress dialog's worker
 * thread. A 150 ms timer then sends read requests in batches of up to 20. Callbacks write each
 * value, or put the descriptor back in the queue when its read fails. The queue, the
 * pending-request map and the writer are shared between the UI thread and the callbacks, so they
 * are guarded by `_syncRoot`. The run ends when the queue and the pending map are both empty;
 * Cancel closes the writer and deletes the file.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DRAVEVIO.CT.Common.WinForms.Parameters.Properties;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;

using RENLEZA.Core.Devices.DataAccess;

#endregion Imports

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability", 
        "CA1502:AvoidExcessiveComplexity", 
        Justification = "No elegant way found to refactor that method.")]
    class SnapshotWriterDialog : CTDialog
    {
        /// <summary>
        /// Supplies the device name, the device information and the data provider that serves the
        /// reads.
        /// </summary>
        readonly IDeviceManager _manager;
        /// <summary>
        /// Created anew for each run in InitSnapshotData; closed and set to null by
        /// ClearSnapshotFileStream.
        /// </summary>
        ISnapshotWriter _writer;
        /// <summary>
        /// True from OK until the run finishes or is cancelled. While it is false, HandleProgress
        /// does nothing, so callbacks that arrive late are ignored.
        /// </summary>
        bool _isProcessing;
        readonly object _syncRoot = new object();
        /// <summary>
        /// Requests sent but not yet answered, keyed by RequestId. An entry is removed when its
        /// callback arrives.
        /// </summary>
        readonly Dictionary<int, DPReadRequest> _requests = new Dictionary<int, DPReadRequest>();
        /// <summary>
        /// One delegate instance, created once in the constructor, handed to every read request.
        /// </summary>
        readonly DataPointRequestHandler _callback;
        /// <summary>
        /// Descriptors still to be requested. The timer takes batches from the front, and failed
        /// reads are appended at the end.
        /// </summary>
        readonly List<IDataPointDescriptor> _unrequestedItems = new List<IDataPointDescriptor>();
        /// <summary>
        /// The label's designer text, kept as a format pattern whose {0} receives the count of
        /// remaining items.
        /// </summary>
        readonly string _progressPattern;
        List<string> _filterTags;

        /// <summary>
        /// Sets the tags a data point needs one of to go into the snapshot; none means every data point.
        /// </summary>
        public ICollection<string> FilterTags
        {
            // A null or empty collection turns filtering off; otherwise the tags are copied into a
            // new list.
            set { _filterTags = value == null || value.Count == 0 ? null : new List<string>(value); }
        }

        /// <summary>
        /// Copied list of writer choices, offered by the save-file dialog.
        /// </summary>
        readonly IEnumerable<ISnapshotWriterDescriptor> _toolSnapshotWriters;
        /// <summary>
        /// Starts as the first descriptor in the list. It decides both the file extension and which
        /// writer is created.
        /// </summary>
        ISnapshotWriterDescriptor _selectedToolSnapshotWriterDescriptor; // user selected from the list of available snapshotWriters
        readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer updateTimer;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
        private Infragistics.Win.Misc.UltraLabel lblRemainingItemsStatus;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDataSource;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFile;
        private Infragistics.Win.Misc.UltraButton btnFile;

        private SnapshotWriterDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps the single descriptor in a list and uses the list constructor.
        /// </summary>
        public SnapshotWriterDialog(IDeviceManager manager, AppEnvironmentSettingsProvider appEnvironmentSettings, ISnapshotWriterDescriptor toolSnapshotWriterDescriptor)
            : this(manager, appEnvironmentSettings, new List<ISnapshotWriterDescriptor> { toolSnapshotWriterDescriptor })
        {

        }

        public SnapshotWriterDialog(IDeviceManager manager, AppEnvironmentSettingsProvider appEnvironmentSettings, IEnumerable<ISnapshotWriterDescriptor> toolSnapshotWriters)
            : this()
        {
            if (appEnvironmentSettings == null)
                throw new ArgumentNullException("appEnvironmentSettings");

            if (toolSnapshotWriters == null)
                throw new ArgumentNullException("toolSnapshotWriters");

            _toolSnapshotWriters = new List<ISnapshotWriterDescriptor>(toolSnapshotWriters);
            _selectedToolSnapshotWriterDescriptor = _toolSnapshotWriters.FirstOrDefault();

            // An empty list is rejected with the same exception as a null one, because a selected
            // writer is required.
            if (_selectedToolSnapshotWriterDescriptor == null)
                throw new ArgumentNullException("toolSnapshotWriters");

            _manager = manager;
            _callback = OnDataPointRequest;
            // Read before any formatting overwrites the label text, so the pattern keeps its
            // placeholder.
            _progressPattern = lblRemainingItemsStatus.Text;
            _appEnvironmentSettings = appEnvironmentSettings;
        }

        /// <summary>
        /// Fills the data source box, the default file path and the title once the dialog is
        /// initialised.
        /// </summary>
        protected override void InitControl()
        {
            base.InitControl();
            txtDataSource.Text = _manager.DeviceName;
            SetDefaultFileName();
            SetTitle();
        }

        /// <summary>
        /// Formats the file name from the device name, today's short date and the writer's
        /// extension, and replaces invalid characters with "_". It places the file in a snapshots
        /// subfolder of the export folder, creating that folder if it is missing.
        /// </summary>
        private void SetDefaultFileName()
        {
            var str = Strings.DefaultSnapshotFileName;
            var date = DateTime.Now.ToShortDateString();
            str = String.Format(str, _manager.DeviceName, date, _selectedToolSnapshotWriterDescriptor.Extension);
            str = FileUtil.RemoveInvalidChars(str, "_");
            var folder = Path.Combine(_appEnvironmentSettings.GetExportFolder(), Strings.SnapshotsDefaultFolder);

            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            txtFile.Text = Path.Combine(folder, str);
        }

        /// <summary>
        /// A null result from the save dialog means no choice was made, so the path and the writer
        /// stay as they were. Otherwise the chosen writer also changes the title.
        /// </summary>
        private void BtnFileClick(object sender, EventArgs e)
        {
            using (var dlg = new SaveSnapshotSaveFileDialog(_toolSnapshotWriters)
                {
                    FileName    = txtFile.Text
                })
            {
                var writer = dlg.ShowDialog(this);
                if (writer == null) return;
                
                txtFile.Text = dlg.FileName;
                _selectedToolSnapshotWriterDescriptor = writer;
                SetTitle();
            }
        }

        /// <summary>
        /// InitSnapshotData has returned before the counts are read, so the progress maximum equals
        /// the number of queued descriptors. For example, 45 descriptors give timer batches of 20,
        /// 20 and 5.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            IDeviceInformation devInfo = _manager.GetDeviceInformation();
            IDeviceDataProvider dataProvider = _manager.DataProvider;
            IDataPointGroup model = dataProvider.GetVirtualRootGroup();

            InitSnapshotData(devInfo, model);

            btnFile.Enabled = false;
            btnOk.Enabled = false;

            _isProcessing = true;
            progressBar.Maximum = _unrequestedItems.Count;

            progressBar.Visible = true;
            lblRemainingItemsStatus.Visible = true;

            lblRemainingItemsStatus.Text = String.Format(_progressPattern, _unrequestedItems.Count);
            updateTimer.Enabled = true;
        }

        /// <summary>
        /// Runs on the progress dialog's worker thread. FileMode.Create overwrites an existing file
        /// at the chosen path.
        /// </summary>
        private void InitSnapshotData(IDeviceInformation devInfo, IDataPointGroup model)
        {
            using (var dlg = new CTProgressDialog { ProgressMessage = CommonResources.Info_WritingSnapshotMetaData, DialogTitle = CommonResources.Info_WritingSnapshotMetaData })
            {
                DoWorkEventHandler handler = (e, args) =>
                                               {
                                                   _writer = _selectedToolSnapshotWriterDescriptor.CreateWriter(new FileStream(txtFile.Text, FileMode.Create));
                                                   PrepareUnrequestedItems(model);
                                               };
                dlg.WorkerThreadStarted += handler;
                dlg.RunWorkerThread();
                dlg.WorkerThreadStarted -= handler;
            }
        }

        /// <summary>
        /// Walks every group in the recursive list. With filter tags set, a descriptor is kept when
        /// it has at least one of them.
        /// </summary>
        void PrepareUnrequestedItems(IDataPointGroup model)
        {
            foreach (var grp in model.RecursiveList)
            {
                foreach (var dpDescr in grp.DataPointDescriptors)
                {
                    if (_filterTags != null)
                    {
                        bool filterPassed = false;

                        foreach (var filterTag in _filterTags)
                        {
                            if (dpDescr.HasTag(filterTag))
                            {
                                filterPassed = true; break;
                            }
                        }

                        if (!filterPassed)
                            continue;
                    }

                    _unrequestedItems.Add(dpDescr);
                }
            }
        }

        /// <summary>
        /// While running: stops the timer, then closes the writer and deletes the file under the
        /// lock so no callback writes at the same moment. Delete errors are ignored. Reset then
        /// empties the pending map, so later callbacks find no request and return. When idle, the
        /// button just closes the dialog.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            if (_isProcessing)
            {
                _isProcessing = false;
                updateTimer.Enabled = false;

                lock (_syncRoot)
                {
                    ClearSnapshotFileStream();
                    try
                    {
                        File.Delete(txtFile.Text);
                    }
                    catch
                    {
                    }
                }

                Dialogs.ShowWarning(Strings.SnapshotCreationCancelled);
                Reset();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void UpdateTimerTick(object sender, EventArgs e)
        {
            // An empty queue may still have pending requests, so only the completion check runs.
            if (_unrequestedItems.Count == 0)
            {
                HandleProgress();
                return;
            }

            lock (_syncRoot)
            {
                // Takes at most 20 descriptors from the front. With 45 queued, the first tick
                // sends 20 and leaves 25.
                int itemCount = Math.Min(20, _unrequestedItems.Count);
                List<IDataPointDescriptor> toRequest = _unrequestedItems.GetRange(0, itemCount);
                _unrequestedItems.RemoveRange(0, itemCount);

                bool reqOk = CreateRequests(toRequest);

                // On failure, re-queues only descriptors that callbacks have not already re-queued
                // and that are not still pending, so no descriptor is counted twice.
                if (!reqOk)
                    _unrequestedItems.AddRange(toRequest.Where(d => !_unrequestedItems.Contains(d) && !_requests.Values.Any(r => r.Descriptor == d)).ToList());
            }
        }

        /// <summary>
        /// Sends requests only for descriptors with a defined data type and read access. Others are
        /// dropped and count as done. Returns the provider's result.
        /// </summary>
        private bool CreateRequests(IEnumerable<IDataPointDescriptor> descriptors)
        {
            var requests = new List<DPReadRequest>();
            foreach (var dpDescr in descriptors)
            {
                if (dpDescr.DataType != CTDataType.Undefined
                    && (dpDescr.Access == DPAccess.ReadOnly || dpDescr.Access == DPAccess.ReadWrite))
                {
                    var request = new DPReadRequest(dpDescr, dpDescr.DataPointId, _callback);
                    requests.Add(request);

                    // Registered before ReadDataPointValues, so a callback that arrives during the
                    // call finds its entry. The caller holds `_syncRoot`.
                    _requests.Add(request.RequestId, request);
                }
            }

            if (requests.Count == 0)
            {
                // This also covers a batch where every descriptor was skipped, so the run can
                // still finish.
                HandleProgress(); // no answer follows for data points that are not read
                return true;
            }

            bool reqOk = _manager.DataProvider.ReadDataPointValues(requests);

            // reqOk : 0 - the request failed, all requests are completed with errors
            //         1 - the request succeeded, call backs for all requests wil follow

            return reqOk;
        }

        /// <summary>
        /// An unknown id, such as one cleared by Reset, is ignored. A failed read puts the
        /// descriptor back for a later tick. A write exception is logged, and the item still counts
        /// as done.
        /// </summary>
        void OnDataPointRequest(int requestId, IDataPointValueItem item, DataRequestInfo statusInfo)
        {
            DPReadRequest request;

            lock (_syncRoot)
            {
                if (!_requests.TryGetValue(requestId, out request))
                    return;
                _requests.Remove(requestId);

                if (statusInfo.Status != DataRequestStatus.Success)
                {
                    _unrequestedItems.Add(request.Descriptor);
                    return;
                }

                try
                {
                    _writer.Write(request.Descriptor, item);
                }
                catch (Exception ex)
                {
                    CTLog.Instance.Log(ex);
                }
            }

            // UpdateProgress
            HandleProgress();
        }

        /// <summary>
        /// Marshals itself to the UI thread with BeginInvoke and reads both counts under the lock.
        /// Progress equals the maximum minus the items left: with a maximum of 45, 10 queued and 5
        /// pending, the bar shows 30.
        /// </summary>
        private void HandleProgress()
        {
            if (_isProcessing == false) return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(HandleProgress));
                return;
            }

            int unrequestedCount, pendingCount;
            lock (_syncRoot)
            {
                unrequestedCount = _unrequestedItems.Count;
                pendingCount = _requests.Count;
            }

            if (unrequestedCount == 0 && pendingCount == 0)
            {
                updateTimer.Enabled = false;
                FinishProcessing();

            }
            else
            {
                int itemsToProcess = unrequestedCount + pendingCount;
                progressBar.Value = progressBar.Maximum - itemsToProcess;
                lblRemainingItemsStatus.Text = String.Format(_progressPattern, itemsToProcess);
            }
        }

        void FinishProcessing()
        {
            // Cleared before marshalling, so progress calls queued meanwhile return at once.
            _isProcessing = false;

            if (InvokeRequired)
            {
                // Invoke waits, so the caller returns only after the dialog has finished.
                Invoke(new MethodInvoker(FinishProcessing));
                return;
            }

            ClearSnapshotFileStream();
            Reset();

            Dialogs.ShowInformation(Strings.SnapshotCreationCompleted);

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes and then disposes the writer, and drops the reference so the next run creates a
        /// fresh one.
        /// </summary>
        void ClearSnapshotFileStream()
        {
            _writer.Close();
            _writer.Dispose();
            _writer = null;
        }

        /// <summary>
        /// Empties both collections under the lock and restores the controls to their idle state.
        /// </summary>
        void Reset()
        {
            lock (_syncRoot)
            {
                _requests.Clear();
                _unrequestedItems.Clear();
            }
            btnFile.Enabled = true;
            btnOk.Enabled = true;
            progressBar.Value = 0;
            progressBar.Visible = false;
            lblRemainingItemsStatus.Visible = false;
        }

        private void SetTitle()
        {
            // Shows the selected writer's extension in the dialog title.
            Text = string.Format("Save snapshot in internal .{0} format", _selectedToolSnapshotWriterDescriptor.Extension);
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_callback", Justification = "It was agreed between 5.2 and 6313 that it is ok to keep it that way for now (it's shared with GFX and it's delegate which hold reference to parent)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_writer", Justification = "It was agreed between 5.2 and 6313 that it is ok to keep it that way for now (it's shared with GFX and it's delegate which hold reference to parent)")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The timer interval of 150 ms sets the pace of UpdateTimerTick batches. Control texts and
        /// layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotWriterDialog));
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.lblRemainingItemsStatus = new Infragistics.Win.Misc.UltraLabel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtDataSource = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnFile = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile)).BeginInit();
            this.SuspendLayout();
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 150;
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimerTick);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.progressBar.TextVisible = false;
            // 
            // lblRemainingItemsStatus
            // 
            resources.ApplyResources(this.lblRemainingItemsStatus, "lblRemainingItemsStatus");
            this.lblRemainingItemsStatus.Name = "lblRemainingItemsStatus";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtDataSource
            // 
            resources.ApplyResources(this.txtDataSource, "txtDataSource");
            this.txtDataSource.Name = "txtDataSource";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.Name = "txtFile";
            // 
            // btnFile
            // 
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.Click += new System.EventHandler(this.BtnFileClick);
            // 
            // SnapshotWriterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.txtDataSource);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblRemainingItemsStatus);
            this.Controls.Add(this.progressBar);
            this.Name = "SnapshotWriterDialog";
            ((System.ComponentModel.ISupportInitialize)(this.txtDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
