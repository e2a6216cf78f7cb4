using System;
using RENLEZA.Core.Log;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;
using IServiceProvider = RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider;

namespace PECConfigurator.BL.Core.Target
{
    /// <summary>
    /// Common part of the PEC targets (controller or archive): status with change events, configuration read/write over the target access.
    /// </summary>
    internal abstract class PecTarget<T> : IPecTarget where T : class, IPecTargetAccess
    {
        protected const string ImageDirectory = "flash\\sys\\bin\\";
        protected const string ImageRecoveryDirectory = "flash\\sys\\bin\\";
        protected const string DosFsImageFileName = "vxWorks.out";
        protected const string DosFsImageRecoveryFileName = "vxWorks_recovery.out";
        protected const string RelianceFsImageFileName = "vxWorksR.out";
        protected const string RelianceFsImageRecoveryFileName = "vxWorks_recoveryR.out";

        private readonly string _identification;
        private readonly TargetType _type;
        private readonly T _targetAccess;
        private readonly IValidator _validator = new DefaultValidator();
        private State _state;
        private OnlineStatus _onlineStatus = OnlineStatus.Undefined;
        private SyncStatus _syncStatus = SyncStatus.Undefined;
        private ErrorStatus _errorStatus = ErrorStatus.Ok;

        protected PecTarget(string identification, TargetType type, T targetAccess)
        {
            if (targetAccess == null) throw new ArgumentNullException("targetAccess");
            _identification = identification;
            _type = type;
            _targetAccess = targetAccess;
        }

        public event PecTargetEventHandler PecTargetEvent;

        public string Identification { get { return _identification; } }
        public TargetType Type { get { return _type; } }
        public IPecConfiguration Configuration { get; private set; }
        public IPecTargetAccess TargetAccess { get { return _targetAccess; } }
        public abstract IServiceProvider ServicesProvider { get; }
        public bool IsOpen { get; private set; }
        public Exception Exception { get; set; }
        public IValidator Validator { get { return _validator; } }
        public bool RebootFlag { get; set; }
        public bool LockUpdateFlag { get; set; }

        internal T TargetAccessInternal { get { return _targetAccess; } }

        protected ICTLog Logger { get { return CTLog.Instance; } }

        public State State
        {
            get { return _state; }
            set { if (_state != value) { _state = value; RaisePecTargetEvent(PecTargetEventType.StateChanged); } }
        }

        public OnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            protected set { if (_onlineStatus != value) { _onlineStatus = value; RaisePecTargetEvent(PecTargetEventType.OnlineStatusChanged); } }
        }

        public SyncStatus SyncStatus
        {
            get { return _syncStatus; }
            protected set { if (_syncStatus != value) { _syncStatus = value; RaisePecTargetEvent(PecTargetEventType.SyncStatusChanged); } }
        }

        public ErrorStatus ErrorStatus
        {
            get { return _errorStatus; }
            set { if (_errorStatus != value) { _errorStatus = value; RaisePecTargetEvent(PecTargetEventType.ErrorStatusChanged); } }
        }

        protected void RaisePecTargetEvent(PecTargetEventType eventType)
        {
            var handler = PecTargetEvent;
            if (handler != null) handler(this, eventType);
        }

        public virtual void Open()
        {
            _targetAccess.Open();
            IsOpen = true;
            OnlineStatus = OnlineStatus.Online;
            RaisePecTargetEvent(PecTargetEventType.AccessStatusChanged);
        }

        public void ReadConfig()
        {
            State = State.Reading;
            try
            {
                if (Configuration != null) Configuration.Clear();
                Configuration = CreateConfiguration();
                Configuration.Read();
                SyncStatus = SyncStatus.Sync;
                Configuration.Changed += (sender, args) => SyncStatus = ((IConfiguration)sender).HasChanged ? SyncStatus.HostChanged : SyncStatus.Sync; // changed on the host: to be stored
            }
            finally
            {
                State = State.Idle;
            }
        }

        public void WriteConfig()
        {
            if (Configuration == null) return;
            State = State.Writing;
            try
            {
                Configuration.Write();
                PostSave();
                SyncStatus = SyncStatus.Sync;
            }
            finally
            {
                State = State.Idle;
            }
        }

        public void Update(bool forced)
        {
            try
            {
                if (!IsOpen && _type == TargetType.FileSystemTarget) Open(); // an archive is unzipped on its first status read
                if (!(ReadStatusInternal() || forced)) return;
                if (forced && IsOpen) ReadConfig(); // a forced update (first read, Reload configuration) reads the configuration anew
                RaisePecTargetEvent(PecTargetEventType.SyncStatusChanged);
            }
            catch (Exception exception)
            {
                Logger.Log(Identification, exception);
                Exception = exception;
                ErrorStatus = ErrorStatus.Error;
            }
        }

        public void AddFpgaFile(string sourceFile, string destFile, bool compressFile)
        {
            Configuration.FpgaConfiguration.AddNewFpgaFileToList(sourceFile, destFile, compressFile);
        }

        public void RemoveFile(string filename)
        {
            TargetAccess.RemoveFile(filename);
        }

        public PecDeviceLinkStatusEntry[] CheckUpdateStatus()
        {
            try
            {
                return TargetAccess.CheckUpdateStatus();
            }
            catch (Exception exception)
            {
                Exception = exception;
                ErrorStatus = ErrorStatus.Error;
                return null;
            }
        }

        protected virtual IPecConfiguration CreateConfiguration()
        {
            return PecConfigurationFactory.CreatePecConfiguration(TargetAccess, Identification, Validator);
        }

        protected virtual void PostSave()
        {
        }

        /// <summary>Reads the target's status; true when the target changed since the last read.</summary>
        protected virtual bool ReadStatusInternal()
        {
            return false;
        }

        /// <summary>Reads the configuration again after the target changed outside.</summary>
        protected void ReloadOrRefreshOrWhatever()
        {
            if (Configuration != null) ReadConfig();
        }

        public virtual void Dispose()
        {
            if (Configuration != null) Configuration.Clear();
            ServicesProvider.Dispose();
            _targetAccess.Dispose();
            IsOpen = false; // its files are gone: the next status read opens it again (an upload disposes the project's archive)
        }
    }
}
