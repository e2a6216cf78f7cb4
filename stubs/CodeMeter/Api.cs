// Stand-in for the CodeMeter .NET API: the members 014's WibuLcGatewayApi/CodeMeter.cs calls. There is no
// CodeMeter runtime here: no container can be accessed, none is listed, and every licence operation is refused.
using System;

namespace CodeMeter
{
    public class HCMSysEntry
    {
    }

    public enum CmAccessOption
    {
        Local
    }

    public class CmAccess
    {
        [Flags]
        public enum Option
        {
            UseAnyContainer = 1,
            AllowProtectedCmAct = 2,
            AllowHighVersion = 4
        }
    }

    public class CmAccess2
    {
        public ushort BoxMask;
        public uint SerialNumber;
        public CmAccess.Option Ctrl;
    }

    public class CmActActivation
    {
        public string InstallationId = "";
    }

    public enum CmActLicenseControlOption
    {
        GetActivationInfo,
        SendActivationCode,
        UpdateContainer,
        OverwriteZero
    }

    public class CmActLicenseInfo
    {
        public string ProductIdMajor = "";
        public ushort ProductIdMinor;
        public uint FirmCode;
    }

    public class CmBoxInfo
    {
        public ushort BoxMask;
        public uint SerialNumber;
    }

    public class CmBoxStatus
    {
    }

    public class CmFas
    {
        public ushort Mask;
        public uint Serial;
    }

    public enum CmGetBoxesOption
    {
        AllPorts
    }

    public enum CmGetContextFileOption
    {
        AsciiBuffer
    }

    public enum CmGetInfoOption
    {
        MyBox,
        MyActLicenseInfo
    }

    public enum CmExecuteRemoteUpdateOption
    {
        DoNotReadContainer
    }

    public class Api
    {
        /// <summary>No CodeMeter runtime: no container can be accessed.</summary>
        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 access)
        {
            return null;
        }

        public void CmRelease(HCMSysEntry entry)
        {
        }

        public CmBoxInfo[] CmGetBoxes(HCMSysEntry entry, CmGetBoxesOption option)
        {
            return new CmBoxInfo[0];
        }

        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option)
        {
            return null;
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, CmActActivation activation, out CmActActivation result)
        {
            result = activation;
            return false;
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, byte[] value)
        {
            return false;
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, int value)
        {
            return false;
        }

        public bool CmGetRemoteContextBuffer(HCMSysEntry entry, CmGetContextFileOption option, uint[] firmCodes, out string context)
        {
            context = "";
            return false;
        }

        public bool CmExecuteRemoteUpdate(HCMSysEntry entry, CmExecuteRemoteUpdateOption option, string update, string context, out CmFas[] fas)
        {
            fas = new CmFas[0];
            return false;
        }
    }
}
