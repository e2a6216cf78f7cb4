using System;
using RENLEZA.Core.Platform._Model.Devices.Services;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;
using IServiceProvider = RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider;

namespace PECConfigurator.BL.Core.Target
{
    public enum State {Idle = 0, Reading, Writing}
    public enum OnlineStatus {Offline = 0, Online, Undefined}
    public enum SyncStatus {Conflict = 0, HostChanged, Sync, TargetChanged, Undefined}
    public enum ErrorStatus {Error = 0, Ok, Unknown, Pec}
    public enum PecTargetEventType {OnlineStatusChanged = 0, SyncStatusChanged, StateChanged, ErrorStatusChanged, AccessStatusChanged}

    public delegate void PecTargetEventHandler(IPecTarget pecTarget, PecTargetEventType pecTargetEventType);

    public interface IPecTarget : IDisposable
    {
        string Identification { get; }
        State State { get; set; }
        OnlineStatus OnlineStatus { get; }
        SyncStatus SyncStatus { get; }
        ErrorStatus ErrorStatus { get; set; }
        TargetType Type { get; }
        IPecConfiguration Configuration { get; }
        IPecTargetAccess TargetAccess { get; }
        IServiceProvider ServicesProvider { get; }
        bool IsOpen { get; }
        Exception Exception { get; set; }
        IValidator Validator { get; }
        bool RebootFlag { get; set; }

        /// <summary> True if operation in progress must be interrupted </summary>
        bool LockUpdateFlag { get; set; }

        event PecTargetEventHandler PecTargetEvent;
        void Open();
        void ReadConfig();

        /// <summary>
        /// Performs update operations on archive(if necessary and target(if possible)
        /// </summary>
        /// <param name="forced">if true, execute operation no matter if current stare of target demands it</param>
        void Update(bool forced);
        void WriteConfig();

        /// <summary> Add fpga file from a ZIP archive in a target as it has done since version 2.3.0</summary> 
        void AddFpgaFile(string sourceFile, string destFile, bool compressFile);

        /// <summary> Removes file from target </summary> 
        void RemoveFile(string filename);

        /// <summary>Gets PecDeviceLinkStatusEntry[]. Exception is transported via Exception property and Error status (PecTargetEventType.ErrorStatusChanged event)</summary>
        PecDeviceLinkStatusEntry[] CheckUpdateStatus();
    }
}
