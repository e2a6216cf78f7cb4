// Stand-in for the OPC Foundation COM interop, OpcRcw.Ae: the OPC Alarms and Events interfaces and structures the
// OPC client calls. Implemented by an OPC AE server (a host program); structures are laid out for
// Marshal.PtrToStructure.
using System;
using System.Runtime.InteropServices;

namespace OpcRcw.Ae
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FILETIME
    {
        public int dwLowDateTime;
        public int dwHighDateTime;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ONEVENTSTRUCT
    {
        public short wChangeMask;
        public short wNewState;
        [MarshalAs(UnmanagedType.LPWStr)] public string szSource;
        public FILETIME ftTime;
        [MarshalAs(UnmanagedType.LPWStr)] public string szMessage;
        public int dwEventType;
        public int dwEventCategory;
        public int dwSeverity;
        [MarshalAs(UnmanagedType.LPWStr)] public string szConditionName;
        [MarshalAs(UnmanagedType.LPWStr)] public string szSubconditionName;
        public short wQuality;
        public int bAckRequired;
        public FILETIME ftActiveTime;
        public int dwCookie;
        [MarshalAs(UnmanagedType.LPWStr)] public string szActorID;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPCCONDITIONSTATE
    {
        public short wState;
        public short wQuality;
        public FILETIME ftLastAckTime;
        public FILETIME ftSubCondLastActive;
        public FILETIME ftCondLastActive;
        public FILETIME ftCondLastInactive;
        [MarshalAs(UnmanagedType.LPWStr)] public string szAcknowledgerID;
        [MarshalAs(UnmanagedType.LPWStr)] public string szComment;
        [MarshalAs(UnmanagedType.LPWStr)] public string szActiveSubCondition;
        [MarshalAs(UnmanagedType.LPWStr)] public string szASCDefinition;
        public int dwASCSeverity;
        [MarshalAs(UnmanagedType.LPWStr)] public string szASCDescription;
        public int dwNumSCs;
        public IntPtr pszSCNames;
        public IntPtr pszSCDefinitions;
        public IntPtr pdwSCSeverities;
        public IntPtr pszSCDescriptions;
        public int dwNumEventAttrs;
        public IntPtr pEventAttributes;
        public IntPtr pErrors;
    }

    public interface IOPCEventServer
    {
        void CreateEventSubscription(int bActive, int dwBufferTime, int dwMaxSize, int hClientSubscription,
            ref Guid riid, out object ppUnk, out int pdwRevisedBufferTime, out int pdwRevisedMaxSize);

        void AckCondition(int dwCount, string szAcknowledgerID, string szComment, string[] pszSource,
            string[] pszConditionName, FILETIME[] pftActiveTime, int[] pdwCookie, out IntPtr ppErrors);

        void GetConditionState(string szSource, string szConditionName, int dwNumEventAttrs, int[] pdwAttributeIDs,
            out IntPtr ppConditionState);
    }

    public interface IOPCEventSubscriptionMgt
    {
        void Refresh(int dwConnection);

        void CancelRefresh(int dwConnection);
    }

    /// <summary>Callback the client hands to a subscription's connection point.</summary>
    public interface IOPCEventSink
    {
        void OnEvent(int hClientSubscription, int bRefresh, int bLastRefresh, int dwCount, ONEVENTSTRUCT[] pEvents);
    }
}
