/*
 * Exposes a PEC device's transient recorders to the recorder framework and keeps them in sync with
 * the device from a background polling thread. InitService wires up helper objects that share the
 * device manager, the service handler and the `Recorders` collection, then loads the recorder list
 * and starts the thread. Every five seconds the thread either reloads the list, polls recorder
 * configurations, or lists the logs of auto-read recorders, in turn. Each log-list answer is
 * compared with the previous one, and new logs are read and written to disk. Auto-read choices are
 * stored as "DeviceName_id" strings in the application settings, so they survive a restart and are
 * restored once the recorders are known.
 */
using DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common;
using DRAVEVIO.CT.Devices.AC800Pec.Net.HiddenData;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.Net.Services.Transient_Recorder.Settings;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder
{
	public class PecRecorderService : TrecManagerBase, ILoggingModule
	{
        /// <summary>
        /// Folder name that GetLogDirectory returns as-is.
        /// </summary>
        const string DefaultDataLogFolder = "Transient Recorder";
        /// <summary>
        /// Pause between polling rounds of AutoReadThread, in milliseconds.
        /// </summary>
        private const int ThreadInterval = 5000;

        /// <summary>
        /// Shared by every helper built in InitService and used directly for trigger, clear, delete
        /// and cancel requests.
        /// </summary>
        private SimulinkServiceHandler _simulinkServiceHandler;
		private PecManager _pecManager;
		/// <summary>
		/// True once `Recorders` holds the device's recorder list. The polling thread clears it
		/// when the link drops, which makes the next round reload the list and makes
		/// StartAutoReadingLogs ignore requests until then.
		/// </summary>
		private bool _recordersRetrieved;
        /// <summary>
        /// Set by CheckSettingsForAutoRead when it adds a recorder from the stored settings. The
        /// next ListMultipleLogsResponse consumes it to rebuild an empty baseline.
        /// </summary>
        private bool _autoReadRecordersRestored;
        /// <summary>
        /// While true, auto-read results are saved but no begin or retrieved events are raised, so
        /// logs that already existed are not announced as new.
        /// </summary>
        private bool _firstRead = true;
	    
	    private TrecLogLister _logLister;
        private TrecBlockLister _blockLister;
        private TrecConfigSetter _configSetter;
	    private TrecLogReader _logReader;
	    /// <summary>
	    /// A second reader over the same recorders, kept apart from `_logReader` so background
	    /// auto-reads run separately from reads the caller asked for.
	    /// </summary>
	    private TrecLogReader _autoLogReader;

	    /// <summary>
	    /// Guards StartAutoReadThread against a second thread. It is volatile because the polling
	    /// thread resets it on exit.
	    /// </summary>
	    private volatile bool _threadIsRunning;
	    /// <summary>
	    /// Recorders whose logs the polling thread lists and reads. StartAutoRead, StopAutoRead and
	    /// CheckSettingsForAutoRead change it.
	    /// </summary>
	    private readonly TransientRecorderCollection _autoReadRecorders = new TransientRecorderCollection();

        /// <summary>
        /// Delegates are created once in InitService and reused on every polling round instead of
        /// being allocated per call.
        /// </summary>
        private GetTrecCollectionCallbackHandler _getConfigCallback;
        private TrecMultipleLogInformationHandler _listMultipleLogsCallback;

        /// <summary>
        /// True while a configuration write is pending. It pauses configuration polling and makes
        /// GetCyclicTrecConfigurationsResponse ignore answers. It is reset by
        /// OnNewTrecConfigurationSet or, after five polling rounds, by the thread.
        /// </summary>
        private bool _setConfiguration;

        /// <summary>
        /// Empty until StartAutoRead sets it; GetValidFileName then falls back to the stored
        /// RootFolder setting.
        /// </summary>
        private string _rootFolder = string.Empty;

	    /// <summary>
	    /// Snapshot of the last log-list answer, kept as two index-aligned lists. Entry i of
	    /// `_oldLogInformation` belongs to recorder i of `_oldRecorders`.
	    /// </summary>
	    private readonly List<ITransientRecorder> _oldRecorders = new List<ITransientRecorder>();
		private readonly List<TrecLogInformationCollection> _oldLogInformation = new List<TrecLogInformationCollection>();

		/// <summary>
		/// Guards changes to `Recorders` and to recorder configuration, which the polling thread,
		/// callbacks and public calls all touch.
		/// </summary>
		private readonly object _synchronizationTag = new object();
        /// <summary>
        /// Password for the zip archives of protected recorders, read from the hidden data in
        /// InitHiddenData.
        /// </summary>
        private string _zipPassword;
	    private HiddenTrecsReader _hiddenTrecsReader;
        /// <summary>
        /// Serializes creation of password-protected zip files when several auto-read callbacks
        /// save at once.
        /// </summary>
        private readonly object _zipLock = new object();

		/// <summary>
		/// Always reports true.
		/// </summary>
		public override bool IsAutoRestarted
		{
			get { return true; }
		}

		/// <summary>
		/// The order matters. The device manager must be cast before InitHiddenData, which looks up
		/// protected recorders by its DeviceId. The hidden recorder reader must exist before the
		/// listers that take it. The callbacks must exist before the thread can use them. A manager
		/// that is not a PecManager makes the cast throw.
		/// </summary>
		public override void InitService(IDeviceManager deviceManager)
		{
			base.InitService(deviceManager);
			_pecManager = (PecManager)deviceManager;
            InitHiddenData();
            _simulinkServiceHandler = new SimulinkServiceHandler(_pecManager);

		    _logLister = new TrecLogLister(_pecManager, _simulinkServiceHandler, _hiddenTrecsReader);
            _blockLister = new TrecBlockLister(_pecManager, _simulinkServiceHandler, _hiddenTrecsReader);
		    _logReader = new TrecLogReader(_pecManager, _simulinkServiceHandler, Recorders);
		    _autoLogReader = new TrecLogReader(_pecManager, _simulinkServiceHandler, Recorders);
            _configSetter = new TrecConfigSetter(_simulinkServiceHandler);

            PecSoapExceptionCheck.PecSoapExceptionEvent += OnPecSoapExceptionEvent;

            _getConfigCallback = new GetTrecCollectionCallbackHandler(GetCyclicTrecConfigurationsResponse);
            _listMultipleLogsCallback = new TrecMultipleLogInformationHandler(ListMultipleLogsResponse);

            // With no master/slave connection status yet, neither the recorder list nor the thread
            // is started here. GetRecorders does both later, once the status is no longer
            // Undefined.
            if (_pecManager.GetConnectionStatus("M/S") == ConnectionStatus.Undefined)
                return;

            // The initial list is requested through a callback. GetInitialTrecCollectionResponse
            // then fills `Recorders` and restores auto-read choices from the settings.
            var initialRecDelegate = new GetTrecCollectionCallbackHandler(GetInitialTrecCollectionResponse);
            _blockLister.GetInitialTrecCollection(initialRecDelegate);

            StartAutoReadThread();
		}

	    /// <summary>
	    /// Loads the DSA public key, if the resources hold one, and reads the hidden data store
	    /// named by the Hidden setting with it. This yields the zip password and the protected
	    /// recorders of this device, matched by DeviceId. When no entry matches, the reader is
	    /// built with null.
	    /// </summary>
	    private void InitHiddenData()
	    {
	        DSACryptoServiceProvider cryptoProservider = new DSACryptoServiceProvider();
	        if (Properties.Resources.HiddenDataPublicKey != null) // no key is part of this program: the reader below finds none
	            cryptoProservider.FromXmlString(Properties.Resources.HiddenDataPublicKey);

	        AppConfigSettingReader settingReader = new AppConfigSettingReader(Services.Transient_Recorder.Settings.Settings.Default.Hidden);
            IntegralAsymetricHiddenDataStoreReader reader = new IntegralAsymetricHiddenDataStoreReader(cryptoProservider, settingReader);

            HiddenData hiddenData = reader.Read();
	        _zipPassword = hiddenData.Password;
            DeviceTransientRecorders hiddenTrecsOnDevice = hiddenData.ProtectedRecorders.FirstOrDefault(rec => rec.DeviceId == _pecManager.DeviceId);

            _hiddenTrecsReader = hiddenTrecsOnDevice == null
	            ? new HiddenTrecsReader(null)
	            : new HiddenTrecsReader(hiddenTrecsOnDevice.HiddenTrecs);
        }

        /// <summary>
        /// Starts the polling thread once per service. The thread takes the caller's culture so
        /// that culture-dependent formatting done on it matches the starting thread. As a
        /// background thread it does not keep the process alive.
        /// </summary>
        private void StartAutoReadThread()
        {
            if (_threadIsRunning)
                return;
            _threadIsRunning = true;
            Thread autoReadThread = new Thread(AutoReadThread)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = "AutoReadTrecs " + _pecManager.GetConfiguration().DeviceAddress,
                Priority = ThreadPriority.BelowNormal,
                IsBackground = true
            };
            autoReadThread.Start();
        }

        /// <summary>
        /// Handles SOAP errors raised for any PEC. It only reacts to the transient recorder
        /// module's invalid recorder id, which it turns into ArgumentOutOfRangeException for the
        /// code that raised the event. All other codes pass through silently.
        /// </summary>
        private static void OnPecSoapExceptionEvent(object sender, PecSoapExceptionEventArgs e)
        {
            if (e.ErrorCode != ErrorCode.SoapTransRecModule)
                return;

            switch (e.SubErrorCode)
            {
                case SubErrorCode.SoapTransRecRecorderIdFault:
                    throw new ArgumentOutOfRangeException(e.Message);
            }
        } 

		/// <summary>
		/// Rejects a null callback and an unknown recorder id before any device request. The id is
		/// then passed on as unsigned.
		/// </summary>
		public override void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback)
		{
			if (callback == null)
				throw new ArgumentNullException("callback");
			
            ValidateRecorderId(recorderId);

		    _logLister.GetTrecLogList((uint)recorderId, callback);
		}

	    public override void BrowseStoredLogInformation(RecorderBrowseHandler callback)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");

            // Passes this service so the lister can walk all of its recorders.
            _logLister.GetAllTrecsLogList(this, callback);
        }

        /// <summary>
        /// Both overloads check every recorder id first, so an unknown id fails before any log is
        /// requested.
        /// </summary>
        public override void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback)
		{
            if (logInformation == null)
                throw new ArgumentException("logInformation");
            if (callback == null)
                throw new ArgumentException("callback");

            ValidateRecorderId(logInformation.RecorderId);

		    _logReader.ReadLogs(logInformation, callback);
		}

        /// <summary>
        /// One unknown id in the list rejects the whole request.
        /// </summary>
        public override void ReadLogs(IList<ITrecLogInformation> logInformationList, TrecLogListHandler callback)
        {
            if (logInformationList == null)
                throw new ArgumentException("logInformationList");
            if (callback == null)
                throw new ArgumentException("callback");

            foreach (ITrecLogInformation logInformation in logInformationList)
                ValidateRecorderId(logInformation.RecorderId);

            _logReader.ReadLogs(logInformationList, callback);
        }

		/// <summary>
		/// Remembers the folder for saving, both in memory and in the stored settings. It turns on
		/// the recorder's AutoRead flag even if the recorder is already being auto-read. It then
		/// adds the recorder to the polling set and stores "DeviceName_id" so the choice survives a
		/// restart; for example, device "Pec1" and recorder 3 give "Pec1_3". If the stored list is
		/// null, nothing is persisted.
		/// </summary>
		public override void StartAutoRead(int recorderId, string parentFolder)
		{
			if (parentFolder == null)
				throw new ArgumentNullException("parentFolder");

            ValidateRecorderId(recorderId);

			_rootFolder = parentFolder;
            Services.Transient_Recorder.Settings.Settings.Default.RootFolder = parentFolder;
            Services.Transient_Recorder.Settings.Settings.Default.Save();

            PecRecorder recorder = (PecRecorder)Recorders[recorderId];
            recorder.AutoRead = true;

			if (_autoReadRecorders.Contains(recorderId))
				return;
 
            _autoReadRecorders.Add(Recorders[recorderId]);

            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs == null)
                return;

            string trec = GetTrecName(recorderId);
            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Contains(trec))
                return;

            Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Add(trec);
            Services.Transient_Recorder.Settings.Settings.Default.Save();
        }

		/// <summary>
		/// Clears the AutoRead flag, then removes the recorder from the polling set and its
		/// "DeviceName_id" entry from the settings. If the recorder was not being auto-read, the
		/// settings are left untouched.
		/// </summary>
		public override void StopAutoRead(int recorderId)
		{
			ValidateRecorderId(recorderId);

            PecRecorder recorder = (PecRecorder)Recorders[recorderId];
            recorder.AutoRead = false;
			if (!_autoReadRecorders.Contains(recorderId))
				return;

			_autoReadRecorders.Remove(recorderId);

            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs == null)
                return;

            string trec = GetTrecName(recorderId);

            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Contains(trec))
            {
                Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Remove(trec);
                Services.Transient_Recorder.Settings.Settings.Default.Save();
            }
		}

	    /// <summary>
	    /// Takes the name from the device information and gives for example "Pec1_3" for device
	    /// "Pec1" and recorder 3. The last "_" separates the id, so device names may themselves
	    /// contain underscores.
	    /// </summary>
	    private string GetTrecName(int recorderId)
	    {
	        return _pecManager.GetDeviceInformation().DeviceName + "_" + recorderId;
	    }

		/// <summary>
		/// Raising `_setConfiguration` first pauses configuration polling, so the device's old
		/// configuration cannot overwrite the one being written. The handler is attached for each
		/// call and detaches itself when the write completes.
		/// </summary>
		public override void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback)
		{
			if (configuration == null)
				throw new ArgumentNullException("configuration");
			if (callback == null)
				throw new ArgumentNullException("callback");

		    _setConfiguration = true;

            _configSetter.NewTrecConfigurationSet += OnNewTrecConfigurationSet;

		    _configSetter.SetConfiguration(Recorders[configuration.RecorderId], configuration, callback);
		}

        /// <summary>
        /// Marks the recorder so the next differing polled configuration is not treated as a change
        /// made elsewhere. GetCyclicTrecConfigurationsResponse clears that mark once the device
        /// reports the same configuration.
        /// </summary>
        private void OnNewTrecConfigurationSet(object sender, NewTrecConfigSetEventArgs e)
		{
            _configSetter.NewTrecConfigurationSet -= OnNewTrecConfigurationSet;

		    lock (_synchronizationTag)
		    {
		        PecRecorder recorder = (PecRecorder)Recorders[e.Recorder.RecorderId];
                recorder.NewActualConfigurationSet = true;
                recorder.ActualConfiguration = e.Configuration;
            }
            _setConfiguration = false;
        }

	    /// <summary>
	    /// Replaces the whole recorder list with the device's answer, then restores auto-read
	    /// recorders from the settings. That needs the list to be filled first, because
	    /// CheckSettingsForAutoRead drops ids that are not in it.
	    /// </summary>
	    private void GetInitialTrecCollectionResponse(TransientRecorderCollection recorders)
        {
            if (recorders == null)
                throw new ArgumentNullException("recorders");

		    lock (_synchronizationTag)
		    {
		        Recorders.Clear();
		        Recorders.AddRange(recorders);
                _recordersRetrieved = true;
		    }

            CheckSettingsForAutoRead();
        }

        /// <summary>
        /// Moves stored auto-read entries from one device name to another. For example, with
        /// oldName "Pec1" and newName "Pec2", "Pec1_3" becomes "Pec2_3". Entries of other devices
        /// stay as they are, and entries without an underscore after the first character are
        /// skipped. A matching entry whose id is not a number is dropped. If the setting is null it
        /// is created empty and not saved.
        /// </summary>
        public void RenameAutoreadIndexes(string oldName, string newName)
        {
            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs == null)
            {
                Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs = new System.Collections.Specialized.StringCollection();
                return;
            }

            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Count <= 0)
                return;

            System.Collections.Specialized.StringCollection removeCollection = new System.Collections.Specialized.StringCollection();
            System.Collections.Specialized.StringCollection addCollection = new System.Collections.Specialized.StringCollection();

            foreach (string trec in Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs)
            {
                int lastUnderscorePlace = trec.LastIndexOf("_");

                // The index is -1 when there is no "_" and 0 when the string starts with one. Both
                // leave no name before the separator.
                if (lastUnderscorePlace <= 0)
                    continue;

                string name = trec.Substring(0, lastUnderscorePlace);

                if (string.IsNullOrEmpty(name))
                {
                    removeCollection.Add(trec);
                    continue;
                }

                if (oldName != name)
                    continue;

                string strId = trec.Substring(lastUnderscorePlace + 1);

                int recorderId = -1;
                try
                {
                    // Convert.ToInt32 throws for text such as "x1" or values beyond Int32, and the
                    // catch drops that entry.
                    recorderId = Convert.ToInt32(strId);
                    removeCollection.Add(trec);
                    addCollection.Add(newName + "_" + recorderId);
                }
                catch (Exception)
                {
                    removeCollection.Add(trec);
                    continue;
                }

                removeCollection.Add(trec);
            }

            // Removals run before additions, so a rename to the same name removes and then adds
            // the entry again.
            foreach (string str in removeCollection)
            {
                if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Contains(str))
                    Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Remove(str);
            }

            foreach (string str in addCollection)
            {
                if (!Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Contains(str))
                    Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Add(str);
            }

            Services.Transient_Recorder.Settings.Settings.Default.Save();
        }

		/// <summary>
		/// Restores auto-read recorders for this device from the stored "DeviceName_id" entries.
		/// Entries with no name, a non-numeric id or an id this device lacks are deleted from the
		/// settings. Entries of other devices are kept. Running it again adds no duplicates,
		/// because recorders already in the polling set are skipped.
		/// </summary>
		private void CheckSettingsForAutoRead()
		{
            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs == null)
                Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs = new System.Collections.Specialized.StringCollection();

            if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Count <= 0)
                return;

            System.Collections.Specialized.StringCollection removeCollection = new System.Collections.Specialized.StringCollection();

            foreach (string trec in Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs)
            {
                int lastUnderscorePlace = trec.LastIndexOf("_");

                if (lastUnderscorePlace <= 0)
                {
                    removeCollection.Add(trec);
                    continue;
                }

                string name = trec.Substring(0, lastUnderscorePlace);

                if (string.IsNullOrEmpty(name))
                {
                    removeCollection.Add(trec);
                    continue;
                }

                // The name comes from the configuration here, while GetTrecName takes it from the
                // device information.
                if (_pecManager.GetConfiguration().DeviceName != name)
                    continue;

                string strId = trec.Substring(lastUnderscorePlace + 1);
                
                int recorderId = -1;
                try
                {
                    recorderId = Convert.ToInt32(strId);
                }
                catch (Exception)
                {
                    removeCollection.Add(trec);
                    continue;
                }

                if (!Recorders.Contains(recorderId))
                {
                    removeCollection.Add(trec);
                    continue;
                }
                PecRecorder recorder = (PecRecorder)Recorders[recorderId];
                recorder.AutoRead = true;

                if (_autoReadRecorders.Contains(recorderId))
                    continue;

                // Only newly added recorders set this flag, so the next log-list answer resets the
                // baseline instead of treating every existing log as new.
                _autoReadRecordersRestored = true;
                _autoReadRecorders.Add(Recorders[recorderId]);
            }

            foreach (string str in removeCollection)
            {
                if (Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Contains(str))
                    Services.Transient_Recorder.Settings.Settings.Default.AutoReadTrecs.Remove(str);
            }
            Services.Transient_Recorder.Settings.Settings.Default.Save();
		}

		/// <summary>
		/// Merges polled configurations into `Recorders`. A differing configuration counts as an
		/// outside change only when no write from this service is awaiting confirmation. Matching
		/// configurations clear that mark. Recorders not yet known are appended. Answers that
		/// arrive while a write is pending are ignored.
		/// </summary>
		private void GetCyclicTrecConfigurationsResponse(TransientRecorderCollection recorders)
		{
		    if (_setConfiguration)
		        return;
			if (recorders == null)
				throw new ArgumentNullException("recorders");

            foreach (PecRecorder recorder in recorders)
            {
                lock (_synchronizationTag)
                {
                    if (Recorders.Contains(recorder.RecorderId))
                    {
                        PecRecorder storedRecorder = (PecRecorder)Recorders[recorder.RecorderId];

                        ITrecConfiguration storedConfiguration = storedRecorder.GetCurrentConfigurationClone();
                        ITrecConfiguration receivedConfiguration = recorder.GetCurrentConfigurationClone();
                        // check if configuration differs from the stored one
                        if (!storedConfiguration.Equals(receivedConfiguration))
                        {
                            // check if a new configuration was already set
                            if (!storedRecorder.NewActualConfigurationSet)
                            {
                                // no new configuration was set -> configuration was changed outside SDD
                                // set actual configuration
                                lock (_synchronizationTag)
                                {
                                    storedRecorder.ActualConfiguration = receivedConfiguration;
                                }
                                storedRecorder.RaiseConfigChangedEvent();
                            }
                        }
                        else
                        {
                            // Reset configuration changed flag
                            storedRecorder.NewActualConfigurationSet = false;
                        }
                    }
                    else
                    {
                        if (!_recordersRetrieved)
                        {
                            _recordersRetrieved = true;
                        }
                        Recorders.Add(recorder);
                    }
                }
            }
		}

		/// <summary>
		/// Runs until the service is disposed, one round every five seconds. A missing connection
		/// empties the list. A missing list is fetched synchronously. Otherwise rounds alternate
		/// between a configuration poll and a log listing. While a write is pending, every round
		/// lists logs. Exceptions are logged per round so the loop keeps going.
		/// </summary>
		private void AutoReadThread()
		{
			bool oddCall = false;
            int setConfigurationCounter = 0;
			while (!IsDisposed)
			{
				try
				{
					Thread.Sleep(ThreadInterval);

                    if (_pecManager.GetConnectionStatus("M/S") != ConnectionStatus.Connected)
                    {
                        lock (_synchronizationTag)
                        {
                            Recorders.Clear();
                            _recordersRetrieved = false;
                        }
                        continue;
                    }

                    if (!_recordersRetrieved)
                    {
                        TransientRecorderCollection recorders = _blockLister.GetTrecCollection();
                        if (recorders != null)
                        {
                            lock (_synchronizationTag)
                            {
                                Recorders.Clear();
                                Recorders.AddRange(recorders);
                                _recordersRetrieved = true;
                            }
                        }
                    }
                    else
                    {
                        // Safety limit on a pending write: the counter reaches 5 on the fifth
                        // round in a row, about 25 seconds, and then the flag is cleared even if
                        // no confirmation came.
                        if (_setConfiguration)
                        {
                            setConfigurationCounter += 1;
                            if (setConfigurationCounter > 4)
                            {
                                setConfigurationCounter = 0;
                                _setConfiguration = false;
                            }
                        }
                        else
                        {
                            setConfigurationCounter = 0;
                        }

                        if (oddCall && !_setConfiguration)
                        {
                            oddCall = false;
                            _blockLister.GetTrecCollection(_getConfigCallback);
                        }
                        else
                        {
                            oddCall = true;
                            if (_autoReadRecorders.Count > 0)
                            {
                                _logLister.GetMultipleTrecLogList(_autoReadRecorders, _listMultipleLogsCallback);
                            }
                            else
                            {
                                // With nothing to auto-read, the snapshot is dropped. Recorders
                                // added later then start from a fresh baseline and their existing
                                // logs are not read.
                                _oldRecorders.Clear();
                                _oldLogInformation.Clear();
                            }
                        }
                    }

				}
				catch (Exception ex)
				{
					CTLog.Instance.Log(DeviceId, ex);
				}
			}
			_threadIsRunning = false;
		}

        /// <summary>
        /// Compares the new log lists with the previous snapshot for each recorder present in both,
        /// starts reads for logs that appeared since, and then makes this answer the new snapshot.
        /// Recorders seen for the first time only set the baseline. An answer whose two lists
        /// differ in length is discarded without touching the snapshot.
        /// </summary>
        private void ListMultipleLogsResponse(List<ITransientRecorder> recorders, List<TrecLogInformationCollection> infos)
        {
            if (recorders == null)
                throw new ArgumentNullException("recorders");
            if (infos == null)
                throw new ArgumentNullException("infos");
            if (infos.Count != recorders.Count)
                return;
            // Matching is by RecorderId, because the order of recorders may differ between
            // answers.
            for (int i = 0; i < _oldRecorders.Count; i++)
            {
                for (int j = 0; j < recorders.Count; j++)
                {
                    if (_oldRecorders[i].RecorderId == recorders[j].RecorderId)
                    {
                        lock (this)
                        {
                            TrecLogInformationCollection oldInfos = _oldLogInformation[i];
                            TrecLogInformationCollection newInfos = infos[j];

                        #region Continuous recorder

                            if (recorders[j].StorageMode == StorageMode.File)
                            {
                                // More information stored: read the added entries
                                if (oldInfos.Count < newInfos.Count)
                                {
                                    for (int index = oldInfos.Count; index < newInfos.Count; ++index)
                                    {
                                        TrecLogInformation logInformation = new TrecLogInformation
                                            {
                                                DeviceId = _pecManager.DeviceId,
                                                RecorderId = recorders[j].RecorderId,
                                                FileId = newInfos.GetByIndex(index).FileId,
                                                TriggerTime = newInfos.GetByIndex(index).TriggerTime
                                            };
                                        StartAutoReadingLogs(logInformation, !_firstRead);
                                    }
                                }
                                // Same or less information stored: read the FileIds after the last known one
                                else
                                {
                                    // An equal or smaller count can still hide new logs when old
                                    // entries are removed on the device. The file ids after the
                                    // last known one are then read; for example, last ids 17 and
                                    // then 19 give reads of 18 and 19. A lookup that fails for one
                                    // id is logged and skipped.
                                    int lastOldIndex = oldInfos.Count - 1;
                                    int lastNewIndex = newInfos.Count - 1;
                                    if (lastOldIndex >= 0 && lastNewIndex >= 0)
                                    {
                                        int lastOldFileId = oldInfos.GetByIndex(lastOldIndex).FileId;
                                        int lastNewFileId = newInfos.GetByIndex(lastNewIndex).FileId;
                                        for (int fileId = lastOldFileId + 1; fileId <= lastNewFileId; ++fileId)
                                        {
                                            try
                                            {
                                                ITrecLogInformation storedInformation = newInfos[fileId];
                                                TrecLogInformation logInformation = new TrecLogInformation
                                                    {
                                                        DeviceId = _pecManager.DeviceId,
                                                        RecorderId = recorders[j].RecorderId,
                                                        FileId = storedInformation.FileId,
                                                        TriggerTime = storedInformation.TriggerTime
                                                    };
                                                StartAutoReadingLogs(logInformation, !_firstRead);
                                            }
                                            catch (Exception ex)
                                            {
                                                CTLog.Instance.Log(ex);
                                            }
                                        }
                                    }
                                }
                            }
                        #endregion

                        #region Single shot recorder
                            else if (recorders[j].StorageMode == StorageMode.Memory)
                            {
                                // Both old and new has zero records, do nothing
                                // New has records and old have none, trigger has occurred, Start reading
                                // Both old and new has at least one, compare the TriggerTime
                                if ((oldInfos.Count == 0 && newInfos.Count > 0) || (oldInfos.Count > 0 && newInfos.Count > 0))
                                {
                                    bool triggerTimeDiffers = false;

                                    if (oldInfos.Count == 0)
                                        triggerTimeDiffers = true;
                                    else if (oldInfos[0].TriggerTime != newInfos[0].TriggerTime)
                                        triggerTimeDiffers = true;

                                    if (triggerTimeDiffers)
                                    {
                                        TrecLogInformation logInformation = new TrecLogInformation
                                            {
                                                DeviceId = _pecManager.DeviceId,
                                                RecorderId = recorders[j].RecorderId,
                                                FileId = newInfos.GetByIndex(0).FileId,
                                                TriggerTime = newInfos.GetByIndex(0).TriggerTime
                                            };
                                        // Uses the overload without a begin event.
                                        // TrecLoggedDataReceived clears the recorder afterwards.
                                        StartAutoReadingLogs(logInformation);
                                    }
                                }
                            }
                        #endregion

                        }
                    }
                }
            }

            // After a restore, the entry lists of this answer are emptied, which empties the
            // snapshot too, since the same collections are stored below. The next answer then sees
            // every entry as new and reads it with `_firstRead` still set. Logs are saved without
            // events, and existing files are skipped.
            if (_autoReadRecordersRestored)
            {
                _firstRead = true;
                _autoReadRecordersRestored = false;
                foreach (TrecLogInformationCollection infoCollection in infos)
                    infoCollection.Clear();
            }
            else
            {
                _firstRead = false;
            }

            // Replaces the snapshot with this answer. The stored collections are the ones the
            // caller passed in, not copies.
            _oldRecorders.Clear();
            _oldRecorders.AddRange(recorders);
            _oldLogInformation.Clear();
            _oldLogInformation.AddRange(infos);
        }

        /// <summary>
        /// Reads without raising a begin event. Requests made while the recorder list is not loaded
        /// are dropped.
        /// </summary>
        private void StartAutoReadingLogs(TrecLogInformation logInfo)
		{
			if (!_recordersRetrieved)
				return;

		    _autoLogReader.ReadLogs(logInfo, TrecLoggedDataReceived);
		}

        /// <summary>
        /// The begin event is raised only when the caller asks for it and the first read after a
        /// restore is over.
        /// </summary>
        private void StartAutoReadingLogs(TrecLogInformation logInfo, bool raiseBeginEvent)
		{
			if (!_recordersRetrieved)
				return;

			if (raiseBeginEvent && !_firstRead)
                    RaiseAutoReadBeginEvent(Recorders[logInfo.RecorderId]);

		    _autoLogReader.ReadLogs(logInfo, TrecLoggedDataReceived);
		}

        /// <summary>
        /// Saves only successful reads, but always clears a memory recorder so it can trigger
        /// again. The retrieved event is held back during the first read after a restore, while the
        /// finished event is always raised.
        /// </summary>
        private void TrecLoggedDataReceived(DataRequestStatus status, ITransientRecorder recorder, TrecLogGroup logs)
		{
			if (status == DataRequestStatus.Success)
                SaveAutoReadToDisk(recorder, logs);

            if (recorder.StorageMode == StorageMode.Memory)
                ClearRecorder(recorder.RecorderId);

            if(!_firstRead)
			    RaiseAutoReadLogsRetrievedEvent(status, recorder, logs);
			RaiseAutoReadFinishedEvent(recorder);
		}


        /// <summary>
        /// Writes one log group under the auto-read folder, named after its trigger time. If the
        /// target file already exists, nothing is written, so repeated reads of the same log do not
        /// overwrite it. Protected recorders are written into a password-protected zip next to that
        /// name, one writer at a time. Other recorders are saved directly.
        /// </summary>
        private void SaveAutoReadToDisk(ITransientRecorder recorder, TrecLogGroup logs)
		{
		    string fullFilename = GetValidFileName(logs.LogInformation.TriggerTime.ToString("dd.MM.yyyy HH:mm:ss.fffffff"), recorder);

            if (File.Exists(fullFilename))
				return;

		    string directoryPath = Path.GetDirectoryName(fullFilename);
		    if (directoryPath == null)
                throw new InvalidOperationException("Invalid directory");

		    if (!Directory.Exists(directoryPath))
		    {
		        Directory.CreateDirectory(directoryPath);
		    }

		    FileInfo groupFile = new FileInfo(fullFilename);

            TrecLogGroupInfo groupInfo = new TrecLogGroupInfo(recorder, logs, _pecManager.GetDeviceInformation())
                {
                    Name = string.Format(@"AR {0} {1}", recorder.Name, logs.LogInformation.TriggerTime.ToString("dd.MM.yyyy HH:mm:ss.fffffff")),
                    GroupFile = groupFile
                };

            if (recorder.IsForDravevioEyesOnly)
            {
                lock (_zipLock)
                {
                    using (ZipStore zipStore = new ZipStore(File.Create(fullFilename + ".zip"), _zipPassword))
                    {
                        new LogSerializer().SaveLogGroup(groupInfo, zipStore);
                    }
                }
            }
            else
            {
                new LogSerializer().SaveLogGroup(groupInfo);
            }
        }

        /// <summary>
        /// Builds root/device/recorder/time/time.logs, and leaves out the time folder for protected
        /// recorders. Every part passes through FileUtil.RemoveInvalidChars with "_". The root is
        /// the folder given to StartAutoRead or, before that, the stored RootFolder setting.
        /// </summary>
        private string GetValidFileName(string initialName, ITransientRecorder recorder)
        {
            string path = Path.Combine(_rootFolder == string.Empty
                ? Services.Transient_Recorder.Settings.Settings.Default.RootFolder
                : _rootFolder, FileUtil.RemoveInvalidChars(_pecManager.DeviceName, "_"));
            path = Path.Combine(path, FileUtil.RemoveInvalidChars(recorder.Name, "_"));
            if (!recorder.IsForDravevioEyesOnly)
            {
                path = Path.Combine(path, FileUtil.RemoveInvalidChars(initialName, "_"));
            }
            return Path.Combine(path, FileUtil.RemoveInvalidChars(initialName + ".logs", "_"));
        }

        /// <summary>
        /// Makes sure the list matches the connection before returning it. With the status
        /// Undefined the list is emptied. When it has not been loaded yet, it is fetched
        /// synchronously, auto-read choices are restored and the polling thread is started, which
        /// InitService skips when it returns early.
        /// </summary>
        public override TransientRecorderCollection GetRecorders()
		{
            if (_pecManager.GetConnectionStatus("M/S") == ConnectionStatus.Undefined)
            {
                lock (_synchronizationTag)
                {
                    Recorders.Clear();
                }
            }
			else if (!_recordersRetrieved)
			{
                TransientRecorderCollection recorders = _blockLister.GetTrecCollection();
                if (recorders != null)
				{
                    lock (_synchronizationTag)
                    {
                        Recorders.Clear();
                        Recorders.AddRange(recorders);
                        _recordersRetrieved = true; 
                    }
				}
                CheckSettingsForAutoRead();
				StartAutoReadThread();
			}

            // Runs on every call, so auto-read entries stored after start-up are also picked up.
            CheckSettingsForAutoRead();
			return base.GetRecorders();
		}

		/// <summary>
		/// These calls send the request and do not wait for it; the completion callback does
		/// nothing.
		/// </summary>
		public override void TriggerRecorder(int recorderId)
		{
			_simulinkServiceHandler.TriggerTransientRecorder((uint)recorderId, () => { });
		}

		public override void ClearRecorder(int recorderId)
		{
		    _simulinkServiceHandler.ClearTransientRecorder((uint) recorderId, () => { });
		}

		public override void DeleteTransientRecorders(Action callback)
		{
		    // The caller's callback is passed on and runs when the delete completes.
		    _simulinkServiceHandler.DeleteTransientRecorder(callback);
		}

		public override void CancelRecorder(int recorderId)
		{
		    _simulinkServiceHandler.CancelTransientRecorder((uint) recorderId, () => { });
		}

		public override IDataPointGroup GetRecordableItems()
		{
			// Requires the manager's data provider to be a PecDataProvider.
			return ((PecDataProvider)_pecManager.DataProvider).SimulinkRootGroup;
		}

        public string GetLogDirectory()
        {
            return DefaultDataLogFolder;
        }
	}
}
