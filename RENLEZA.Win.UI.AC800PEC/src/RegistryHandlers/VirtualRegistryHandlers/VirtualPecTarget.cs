using System;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Validation;
using PECConfigurator.BL.TargetConfiguration;
using LansaLin.DA.PecSoap;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers
{
    /// <summary>
    /// The target side of a virtual device: no configuration to read or write; online while its device
    /// manager answers (the combined target sets it offline when an update fails).
    /// </summary>
    internal class VirtualPecTarget : IPecTarget
    {
        private readonly IDeviceManager _deviceManager;
        private readonly IPecTargetAccess _targetAccess;
        private readonly NoServicesProvider _servicesProvider = new NoServicesProvider();
        private OnlineStatus _onlineStatus = OnlineStatus.Online;

        public VirtualPecTarget(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
            _targetAccess = new FileSystemAccess(string.Empty);
        }

        public event PecTargetEventHandler PecTargetEvent;

        public string Identification { get { return _deviceManager.DeviceId; } }

        public State State
        {
            get { return State.Idle; }
            set { }
        }

        public OnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            set
            {
                if (_onlineStatus == value) return;
                _onlineStatus = value;
                var handler = PecTargetEvent;
                if (handler != null) handler(this, PecTargetEventType.OnlineStatusChanged);
            }
        }

        public SyncStatus SyncStatus { get { return SyncStatus.Undefined; } }
        public ErrorStatus ErrorStatus { get; set; } = ErrorStatus.Ok;
        public TargetType Type { get { return TargetType.VirtualTarget; } }
        public IPecConfiguration Configuration { get { throw new NotSupportedException(); } }
        public IPecTargetAccess TargetAccess { get { return _targetAccess; } }
        public RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider ServicesProvider { get { return _servicesProvider; } }
        public bool IsOpen { get { return true; } }
        public Exception Exception { get; set; }
        public IValidator Validator { get { throw new NotSupportedException(); } }
        public bool RebootFlag { get; set; }
        public bool LockUpdateFlag { get; set; }

        public void Open()
        {
        }

        public void ReadConfig()
        {
            throw new NotSupportedException();
        }

        public void Update(bool forced)
        {
            OnlineStatus = _deviceManager.IsConnected ? OnlineStatus.Online : OnlineStatus.Offline;
        }

        public void WriteConfig()
        {
            throw new NotSupportedException();
        }

        public void AddFpgaFile(string sourceFile, string destFile, bool compressFile)
        {
            throw new NotSupportedException();
        }

        public void RemoveFile(string filename)
        {
            throw new NotSupportedException();
        }

        public PecDeviceLinkStatusEntry[] CheckUpdateStatus()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }

        /// <summary>A virtual device offers none of the controller's target services (licensing, ...).</summary>
        private class NoServicesProvider : RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider
        {
            public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.ServiceEventArgs> ServiceAdded;
            public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.ServiceEventArgs> ServiceRemoved;

            public T GetService<T>() where T : class, RENLEZA.Core.Platform._Model.Devices.Services.IService
            {
                return null;
            }

            public void Dispose()
            {
            }
        }
    }
}
