// Stand-in for the OPC Foundation COM interop, OpcRcw.Da: the OPC Data Access interfaces and structures the OPC
// client calls. Implemented by an OPC DA server (a host program); structures are laid out for Marshal.PtrToStructure.
using System;
using System.Runtime.InteropServices;
using OpcRcw.Comn;

namespace OpcRcw.Da
{
    public enum OPCDATASOURCE
    {
        OPC_DS_CACHE = 1,
        OPC_DS_DEVICE = 2,
    }

    public enum OPCBROWSETYPE
    {
        OPC_BRANCH = 1,
        OPC_LEAF = 2,
        OPC_FLAT = 3,
    }

    public enum OPCBROWSEDIRECTION
    {
        OPC_BROWSE_UP = 1,
        OPC_BROWSE_DOWN = 2,
        OPC_BROWSE_TO = 3,
    }

    public enum OPCSERVERSTATE
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FILETIME
    {
        public int dwLowDateTime;
        public int dwHighDateTime;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPCITEMDEF
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string szItemID;
        public int bActive;
        public int hClient;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OPCITEMRESULT
    {
        public int hServer;
        public short vtCanonicalDataType;
        public int dwAccessRights;
        public IntPtr pBlob;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OPCITEMSTATE
    {
        public int hClient;
        public FILETIME ftTimeStamp;
        public short wQuality;
        [MarshalAs(UnmanagedType.Struct)] public object vDataValue;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPCSERVERSTATUS
    {
        public FILETIME ftStartTime;
        public FILETIME ftCurrentTime;
        public FILETIME ftLastUpdateTime;
        public OPCSERVERSTATE dwServerState;
        public short wMajorVersion;
        public short wMinorVersion;
        public short wBuildNumber;
        [MarshalAs(UnmanagedType.LPWStr)] public string szVendorInfo;
    }

    public interface IOPCServer
    {
        void AddGroup(string szName, int bActive, int dwRequestedUpdateRate, int hClientGroup, IntPtr pTimeBias,
            IntPtr pPercentDeadband, int dwLCID, out int phServerGroup, out int pRevisedUpdateRate, ref Guid riid,
            out object ppUnk);

        void RemoveGroup(int hServerGroup, int bForce);

        void GetStatus(out IntPtr ppServerStatus);
    }

    public interface IOPCItemMgt
    {
        void AddItems(int dwCount, OPCITEMDEF[] pItemArray, out IntPtr ppAddResults, out IntPtr ppErrors);

        void ValidateItems(int dwCount, OPCITEMDEF[] pItemArray, int bBlobUpdate, out IntPtr ppValidationResults,
            out IntPtr ppErrors);

        void RemoveItems(int dwCount, int[] phServer, out IntPtr ppErrors);
    }

    public interface IOPCSyncIO
    {
        void Read(OPCDATASOURCE dwSource, int dwCount, int[] phServer, out IntPtr ppItemValues, out IntPtr ppErrors);

        void Write(int dwCount, int[] phServer, object[] pItemValues, out IntPtr ppErrors);
    }

    public interface IOPCAsyncIO2
    {
        void Refresh2(OPCDATASOURCE dwSource, int dwTransactionID, out int pdwCancelID);
    }

    public interface IOPCGroupStateMgt
    {
        void SetState(IntPtr pRequestedUpdateRate, out int pRevisedUpdateRate, IntPtr pActive, IntPtr pTimeBias,
            IntPtr pPercentDeadband, IntPtr pLCID, IntPtr phClientGroup);
    }

    public interface IOPCBrowseServerAddressSpace
    {
        void ChangeBrowsePosition(OPCBROWSEDIRECTION dwBrowseDirection, string szString);

        void BrowseOPCItemIDs(OPCBROWSETYPE dwBrowseFilterType, string szFilterCriteria, short vtDataTypeFilter,
            int dwAccessRightsFilter, out IEnumString ppIEnumString);

        void GetItemID(string szItemDataID, out string szItemID);
    }

    /// <summary>Callback the client hands to a group's connection point.</summary>
    public interface IOPCDataCallback
    {
        void OnDataChange(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount,
            int[] phClientItems, object[] pvValues, short[] pwQualities, FILETIME[] pftTimeStamps, int[] pErrors);

        void OnReadComplete(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount,
            int[] phClientItems, object[] pvValues, short[] pwQualities, FILETIME[] pftTimeStamps, int[] pErrors);

        void OnWriteComplete(int dwTransid, int hGroup, int hrMastererr, int dwCount, int[] pClienthandles,
            int[] pErrors);

        void OnCancelComplete(int dwTransid, int hGroup);
    }
}
