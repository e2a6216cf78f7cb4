using System;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.PecTargetReally
{
    public interface IFtpPecTarget : IPecTarget
    {
        TimeSpan PesimisticRebootTime { get; }
        uint GetAllActiveDeviceLinks();
        bool IsTelnetAvailable();
        bool IsSoapAvailable();
    }

    /// <summary>Access for PEC Update Manager.</summary>
    internal interface IFtpPecTargetInternal: IFtpPecTarget
    {
        FtpPecTarget TargetAccessInternal { get; }
        void UpdateAndRebootIo(int linkMask);

        /// <summary>Provides restart sequence of PEC in order SOAP -> Telnet -> FTP </summary>
        void Reboot();
        void SetDir();
        void StopApplications();

        /// <summary> Sets files read only (True) or read-write (False)</summary>
        void ChangeReadonlyOnRfsFiles(bool allowWriting);
        void PrepareFileSystem();
    }
}
