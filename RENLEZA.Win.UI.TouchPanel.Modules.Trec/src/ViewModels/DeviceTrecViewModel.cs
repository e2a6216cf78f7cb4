using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels
{
    /// <summary>
    /// ViewModel main functionality class for the device transient recorder one-device page.
    /// </summary>
    public class DeviceTrecViewModel : ViewModelBase
    {
        private readonly IDeviceManager _deviceManager;
        private readonly ITrecManager _trecManager;
        private readonly AppEnvironmentSettingsProvider _environmentSettings;
        private readonly SynchronizationContext _syncContext;
        private readonly Func<ITransientRecorder, TrecLogInformationCollection, bool> _selectableRecorderPredicate;
        private readonly Func<bool> _canDeleteTrecs;

        private TrecRecorderInfo _selectedRecorder;
        private bool _clearRecorder;
        private bool _okEnableed;
        private bool _deleteAllEnabled;
        private bool _viewClosed;
        private IDictionary<int, TrecLogInformationCollection> _logInfos = new Dictionary<int, TrecLogInformationCollection>();
        private readonly object _syncObject;
        private bool _autoReadEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTrecViewModel"/> class.
        /// </summary>
        /// <param name="deviceManager">Device manager to track connection.</param>
        /// <param name="appEnvironmentSettings">Environment settings to set a correct path.</param>
        /// <param name="syncContext">The UI synchronization context.</param>
        /// <param name="selectableRecorderPredicate">The function to determine, if a recorder is selectable.</param>
        /// <param name="userManager"><see cref="IUserManager"/> that keeps track of effective user.</param>
        public DeviceTrecViewModel(
            IDeviceManager deviceManager, 
            AppEnvironmentSettingsProvider appEnvironmentSettings, 
            SynchronizationContext syncContext,
            Func<ITransientRecorder, TrecLogInformationCollection, bool> selectableRecorderPredicate,
            IUserManager userManager) : this(
                deviceManager,
                appEnvironmentSettings,
                syncContext,
                selectableRecorderPredicate,
                () => // Default to True
                {
                    return true;
                },
                userManager)
        {
        }

        /// <summary>
        /// Get or sets the transient records of the device.
        /// </summary>
        public BindingList<TrecRecorderInfo> Recorders { get; private set; }

        /// <summary>
        /// Gets or sets the selected recorder.
        /// </summary>
        public TrecRecorderInfo SelectedRecorder
        {
            get { return _selectedRecorder; }
            set
            {
                _selectedRecorder = value;
                UpdateClearRecorderCanExecute();
                UpdateOkCanExecute();
                OnPropertyChanged("SelectedRecorder");
            }
        }

        /// <summary>
        /// Gets or sets, if the ClearAll button should be enabled.
        /// </summary>
        public bool ClearRecorderEnabled 
        {
            get { return _clearRecorder; }
            private set
            {
                _clearRecorder = value;
                OnPropertyChanged("ClearRecorderEnabled");
            }
        }

        /// <summary>
        /// Gets or sets, if Ok Button should be enabled.
        /// </summary>
        public bool OkEnabled
        {
            get { return _okEnableed; }
            private set
            {
                _okEnableed = value;
                OnPropertyChanged("OkEnabled");
            }
        }

        /// <summary>
        /// Gets or sets, if delete all button should be enabled.
        /// </summary>
        public bool DeleteAllEnabled
        {
            get { return _deleteAllEnabled && _canDeleteTrecs(); }
            private set
            {
                _deleteAllEnabled = value;
                OnPropertyChanged("DeleteAllEnabled");
            }
        }

        /// <summary>
        /// Gets or sets, if auto-read option is enabled.
        /// </summary>
        public bool AutoReadEnabled 
        {
            get { return _autoReadEnabled; }
            set
            {
                _autoReadEnabled = value;
                OnPropertyChanged("AutoReadEnabled");
            }
        }

        /// <summary>
        /// Gets the trec manager of device service.
        /// </summary>
        public ITrecManager DeviceService
        {
            get { return _trecManager; }
        }

        /// <summary>
        /// Gets or sets if the view is being closed.
        /// </summary>
        public bool ViewClosed
        {
            get { return _viewClosed; }
            set
            {
                lock (_syncObject)
                {
                    _viewClosed = value;
                }
            }
        }

        public string DeviceName
        {
            get
            {
                return _deviceManager.DeviceName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTrecViewModel"/> class.
        /// </summary>
        /// <param name="deviceManager">Device manager to track connection.</param>
        /// <param name="appEnvironmentSettings">Environment settings to set a correct path.</param>
        /// <param name="syncContext">The UI synchronization context.</param>
        /// <param name="selectableRecorderPredicate">The function to determine, if a recorder is selectable.</param>
        /// <param name="canDeleteTrecs">The function to determine, if Trec's may be deleted</param>
        /// <param name="userManager"><see cref="IUserManager"/> that keeps track of effective user.</param>
        public DeviceTrecViewModel(
            IDeviceManager deviceManager,
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            SynchronizationContext syncContext,
            Func<ITransientRecorder, TrecLogInformationCollection, bool> selectableRecorderPredicate,
            Func<bool> canDeleteTrecs,
            IUserManager userManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }

            if (syncContext == null)
            {
                throw new ArgumentNullException("syncContext");
            }

            if (selectableRecorderPredicate == null)
            {
                throw new ArgumentNullException("selectableRecorderPredicate");
            }

            if (canDeleteTrecs == null)
            {
                throw new ArgumentNullException("canDeleteTrecs");
            }

            if (userManager == null)
            {
                throw new ArgumentNullException("userManager");
            }

            this._deleteAllEnabled = true;

            // Cache device manager
            this._syncContext = syncContext;
            this._deviceManager = deviceManager;
            this._environmentSettings = appEnvironmentSettings;
            this._selectableRecorderPredicate = selectableRecorderPredicate;
            this._canDeleteTrecs = canDeleteTrecs;
            this._syncObject = new object();

            if (!this._deviceManager.IsConnected)
            {
                return;
            }

            if (!this._deviceManager.ServiceProvider.ProvidesService<ITrecManager>())
            {
                return;
            }

            this._trecManager = this._deviceManager.ServiceProvider.GetDeviceService<ITrecManager>();

            this.ViewClosed = false;

            this.AutoReadEnabled = userManager.IsAdminOrInRole(ModuleRoles.ConfigureAutoRead);
        }

        /// <summary>
        /// Initialize all local variables.
        /// </summary>
        public void Init()
        {
            this.SetRecorders();
        }

        /// <summary>
        /// Gets all Recorders of device and sets them.
        /// </summary>
        private void SetRecorders()
        {
            if (this._trecManager == null)
            {
                return;
            }

            IEnumerable<ITransientRecorder> recorders = this._trecManager.GetRecorders();

            IEnumerable<TrecRecorderInfo> infos = recorders.Select(rec =>
                new TrecRecorderInfo(rec, this._trecManager, this._environmentSettings));

            this.Recorders = new BindingList<TrecRecorderInfo>(infos.ToList());

            this.GetTrecDetails();
        }

        /// <summary>
        /// Updates UI canExecute of the Ok button with regards of recording handling.
        /// </summary>
        public void UpdateOkCanExecute()
        {
            if (this._selectedRecorder == null)
            {
                return;
            }

            var recorder = this._selectedRecorder.Recorder;
            var logInfos = this._logInfos.ContainsKey(recorder.RecorderId)
                               ? this._logInfos[recorder.RecorderId]
                               : new TrecLogInformationCollection(recorder.ParentDeviceId, recorder.RecorderId);

            this.OkEnabled = this._selectableRecorderPredicate(recorder, logInfos);
        }

        /// <summary>
        /// Enables/Disables a CanClearRecorder is possible.
        /// </summary>
        public void UpdateClearRecorderCanExecute()
        {
            this.ClearRecorderEnabled = this.ClearRecorderCanExecute(); 
        }

        /// <summary>
        /// Determines if a recorder can be cleared.
        /// </summary>
        /// <returns>If recorder can be cleared.</returns>
        private bool ClearRecorderCanExecute()
        {
            if (this._trecManager == null)
            {
                return false;
            }

            if (this._selectedRecorder == null)
            {
                return false;
            }

            if (this._selectedRecorder.Storage != StorageMode.File)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the Trec Details of the device.
        /// </summary>
        private void GetTrecDetails()
        {
            this._trecManager.BrowseStoredLogInformation((manager, infos) =>
            {
                if (this._trecManager.DeviceId != manager.DeviceId)
                {
                    return;
                }

                this._logInfos = infos;

                foreach (TrecRecorderInfo recorderInfo in this.Recorders)
                {
                    recorderInfo.FilesCount = this._logInfos[recorderInfo.RecorderId].Count;
                }

                this.UpdateOkCanExecute();
            });
        }

        /// <summary>
        /// Clears the recorder that user has selected.
        /// </summary>
        public void ClearRecorderExecute()
        {
            if (this._trecManager == null)
            {
                return;
            }

            if (this._selectedRecorder == null)
            {
                return;
            }

            this._trecManager.ClearRecorder(this._selectedRecorder.RecorderId);

            this.GetTrecDetails();
        }


        /// <summary>
        /// Updates all button states to selected value.
        /// </summary>
        /// <param name="enabled">State that buttons should be set to.</param>
        private void UpdateButtons(bool enabled)
        {
            this.ClearRecorderEnabled = enabled;
            this.OkEnabled = enabled;
            this.DeleteAllEnabled = enabled;
            this.AutoReadEnabled = enabled;
        }

        /// <summary>
        /// Deletes all Transient Recorders on the device.
        /// </summary>
        public void DeleteTrecsExecute()
        {
            if (this._trecManager == null)
            {
                return;
            }

            bool autoReadEnabled = this.AutoReadEnabled;
            this.UpdateButtons(false);
            Action callback = () =>
            {
                if (!this.ViewClosed)
                {
                    this._syncContext.Post(state =>
                    {
                        lock (this._syncObject)
                        {
                            this.GetTrecDetails();
                            this.UpdateClearRecorderCanExecute();
                            this.UpdateOkCanExecute();
                            this.DeleteAllEnabled = true;
                            this.AutoReadEnabled = autoReadEnabled;
                        }
                    }, null);
                }
            };

            this._trecManager.DeleteTransientRecorders(callback);
        }
    }
}
