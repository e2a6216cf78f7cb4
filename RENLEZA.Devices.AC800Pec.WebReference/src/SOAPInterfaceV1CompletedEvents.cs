/*
 * Completion delegates and typed completion arguments of the SOAPInterfaceV1 proxy's XxxAsync
 * operations. Operations without a result report through AsyncCompletedEventArgs; the others wrap
 * InvokeCompletedEventArgs.Results: index 0 is the return value (Result), the out values follow in
 * the order of the operation's out parameters. Reading a value of a failed or cancelled call
 * throws, as AsyncCompletedEventArgs.RaiseExceptionIfNecessary does.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    
    public abstract class PecSoapCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        protected PecSoapCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        protected object GetResult(int index) {
            this.RaiseExceptionIfNecessary();
            return this.results[index];
        }
    }
    
    public delegate void RemoveFloatingLicenseServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MakeDirCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RebootCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetSystemTimeUTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigLoadMeasurementDurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigLoadMeasurementIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void FPGAWriteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopApplicationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateAndRebootIoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RebootIoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetSignalSaverSODataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigureTransRecStdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigureTransRecCfgCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ClearTransRecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void TriggerTransRecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigureTrendRecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ClearTrendRecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetFileExceptionDataCompletedEventHandler(object sender, GetFileExceptionDataCompletedEventArgs e);

    public delegate void GetInstalledLicensesCompletedEventHandler(object sender, GetInstalledLicensesCompletedEventArgs e);

    public delegate void GetSupportedLicensingMechanismCompletedEventHandler(object sender, GetSupportedLicensingMechanismCompletedEventArgs e);

    public delegate void GetFloatingLicenseServersCompletedEventHandler(object sender, GetFloatingLicenseServersCompletedEventArgs e);

    public delegate void GetDonglesCompletedEventHandler(object sender, GetDonglesCompletedEventArgs e);

    public delegate void GetControllerTypeCompletedEventHandler(object sender, GetControllerTypeCompletedEventArgs e);

    public delegate void GetReleaseCompletedEventHandler(object sender, GetReleaseCompletedEventArgs e);

    public delegate void GetSoapInfoCompletedEventHandler(object sender, GetSoapInfoCompletedEventArgs e);

    public delegate void GetIPConfigCompletedEventHandler(object sender, GetIPConfigCompletedEventArgs e);

    public delegate void GetResourceInfoCompletedEventHandler(object sender, GetResourceInfoCompletedEventArgs e);

    public delegate void GetSystemTimeUTCCompletedEventHandler(object sender, GetSystemTimeUTCCompletedEventArgs e);

    public delegate void GetModuleInfoCompletedEventHandler(object sender, GetModuleInfoCompletedEventArgs e);

    public delegate void GetControllerLoadCompletedEventHandler(object sender, GetControllerLoadCompletedEventArgs e);

    public delegate void GetControllerLoadV2CompletedEventHandler(object sender, GetControllerLoadV2CompletedEventArgs e);

    public delegate void GetWVUserEventsCompletedEventHandler(object sender, GetWVUserEventsCompletedEventArgs e);

    public delegate void GetWVUserEventsV2CompletedEventHandler(object sender, GetWVUserEventsV2CompletedEventArgs e);

    public delegate void TriggerLoadMeasurementCompletedEventHandler(object sender, TriggerLoadMeasurementCompletedEventArgs e);

    public delegate void FPGAReadCompletedEventHandler(object sender, FPGAReadCompletedEventArgs e);

    public delegate void GetApplicationInfoCompletedEventHandler(object sender, GetApplicationInfoCompletedEventArgs e);

    public delegate void ReadInfoBufferCompletedEventHandler(object sender, ReadInfoBufferCompletedEventArgs e);

    public delegate void ReadLogBufferCompletedEventHandler(object sender, ReadLogBufferCompletedEventArgs e);

    public delegate void GetDeviceTypeCompletedEventHandler(object sender, GetDeviceTypeCompletedEventArgs e);

    public delegate void GetDeviceTypeOfIoCompletedEventHandler(object sender, GetDeviceTypeOfIoCompletedEventArgs e);

    public delegate void GetErrorCodeValueCompletedEventHandler(object sender, GetErrorCodeValueCompletedEventArgs e);

    public delegate void GetSubErrorCodeValueCompletedEventHandler(object sender, GetSubErrorCodeValueCompletedEventArgs e);

    public delegate void GetExceptionDataCompletedEventHandler(object sender, GetExceptionDataCompletedEventArgs e);

    public delegate void GetGlobalIdExceptionDataCompletedEventHandler(object sender, GetGlobalIdExceptionDataCompletedEventArgs e);

    public delegate void GetChannelExceptionDataCompletedEventHandler(object sender, GetChannelExceptionDataCompletedEventArgs e);

    public delegate void GetModeExceptionDataCompletedEventHandler(object sender, GetModeExceptionDataCompletedEventArgs e);

    public delegate void GetRangeExceptionDataCompletedEventHandler(object sender, GetRangeExceptionDataCompletedEventArgs e);

    public delegate void GetTypeExceptionDataCompletedEventHandler(object sender, GetTypeExceptionDataCompletedEventArgs e);

    public delegate void GetCompleteDataCompletedEventHandler(object sender, GetCompleteDataCompletedEventArgs e);

    public delegate void GetScanDataCompletedEventHandler(object sender, GetScanDataCompletedEventArgs e);

    public delegate void FPGAProgramCompletedEventHandler(object sender, FPGAProgramCompletedEventArgs e);

    public delegate void ReadEventBufferCompletedEventHandler(object sender, ReadEventBufferCompletedEventArgs e);

    public delegate void ReadEventBufferV11CompletedEventHandler(object sender, ReadEventBufferV11CompletedEventArgs e);

    public delegate void NewEventsAvailableCompletedEventHandler(object sender, NewEventsAvailableCompletedEventArgs e);

    public delegate void ReadEventListCompletedEventHandler(object sender, ReadEventListCompletedEventArgs e);

    public delegate void ReadEventListV11CompletedEventHandler(object sender, ReadEventListV11CompletedEventArgs e);

    public delegate void GetPendingEventsCompletedEventHandler(object sender, GetPendingEventsCompletedEventArgs e);

    public delegate void GetPendingEventsV11CompletedEventHandler(object sender, GetPendingEventsV11CompletedEventArgs e);

    public delegate void GetTransRecTriggerChannelCompletedEventHandler(object sender, GetTransRecTriggerChannelCompletedEventArgs e);

    public delegate void ListTransRecsCompletedEventHandler(object sender, ListTransRecsCompletedEventArgs e);

    public delegate void ReadTransRecRamCompletedEventHandler(object sender, ReadTransRecRamCompletedEventArgs e);

    public delegate void ReadTransRecFileCompletedEventHandler(object sender, ReadTransRecFileCompletedEventArgs e);

    public delegate void DeleteTransRecFilesCompletedEventHandler(object sender, DeleteTransRecFilesCompletedEventArgs e);

    public delegate void GetSignalValuesCompletedEventHandler(object sender, GetSignalValuesCompletedEventArgs e);

    public delegate void GetSignalValuesShortCompletedEventHandler(object sender, GetSignalValuesShortCompletedEventArgs e);

    public delegate void GetAllSignalsCompletedEventHandler(object sender, GetAllSignalsCompletedEventArgs e);

    public delegate void StoreSignalsCompletedEventHandler(object sender, StoreSignalsCompletedEventArgs e);

    public delegate void SetSignalValuesCompletedEventHandler(object sender, SetSignalValuesCompletedEventArgs e);

    public delegate void ListTrendRecsCompletedEventHandler(object sender, ListTrendRecsCompletedEventArgs e);

    public delegate void ReadTrendRecCompletedEventHandler(object sender, ReadTrendRecCompletedEventArgs e);

    public delegate void FileSetReadOnlyCompletedEventHandler(object sender, FileSetReadOnlyCompletedEventArgs e);

    public delegate void FileResetReadOnlyCompletedEventHandler(object sender, FileResetReadOnlyCompletedEventArgs e);

    public delegate void FileDeleteCompletedEventHandler(object sender, FileDeleteCompletedEventArgs e);

    public delegate void GetMacAddressCompletedEventHandler(object sender, GetMacAddressCompletedEventArgs e);

    public delegate void FPGAMetaDataReadCompletedEventHandler(object sender, FPGAMetaDataReadCompletedEventArgs e);

    public delegate void FPGAMetaDataWriteCompletedEventHandler(object sender, FPGAMetaDataWriteCompletedEventArgs e);

    public delegate void FPGAUpdateCompletedEventHandler(object sender, FPGAUpdateCompletedEventArgs e);

    public delegate void FPGARebootCompletedEventHandler(object sender, FPGARebootCompletedEventArgs e);

    public partial class GetFileExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetFileExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FileExceptionData Result { get { return ((FileExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetInstalledLicensesCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetInstalledLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public InstalledLicense[] Result { get { return ((InstalledLicense[])(this.GetResult(0))); } }
    }

    public partial class GetSupportedLicensingMechanismCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSupportedLicensingMechanismCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
    }

    public partial class GetFloatingLicenseServersCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetFloatingLicenseServersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string[] Result { get { return ((string[])(this.GetResult(0))); } }
    }

    public partial class GetDonglesCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetDonglesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string[] Result { get { return ((string[])(this.GetResult(0))); } }
    }

    public partial class GetControllerTypeCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetControllerTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
    }

    public partial class GetReleaseCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetReleaseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
    }

    public partial class GetSoapInfoCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSoapInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
        public int iNumberOfSockets { get { return ((int)(this.GetResult(1))); } }
        public int iTimeout { get { return ((int)(this.GetResult(2))); } }
    }

    public partial class GetIPConfigCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetIPConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public IPPortConfig[] Result { get { return ((IPPortConfig[])(this.GetResult(0))); } }
        public IPGatewayConfig IPGatewayConfig { get { return ((IPGatewayConfig)(this.GetResult(1))); } }
    }

    public partial class GetResourceInfoCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetResourceInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public MemInfo Result { get { return ((MemInfo)(this.GetResult(0))); } }
        public DiscInfo DiscInfo { get { return ((DiscInfo)(this.GetResult(1))); } }
    }

    public partial class GetSystemTimeUTCCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSystemTimeUTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public double Result { get { return ((double)(this.GetResult(0))); } }
    }

    public partial class GetModuleInfoCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetModuleInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public Modules Result { get { return ((Modules)(this.GetResult(0))); } }
    }

    public partial class GetControllerLoadCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetControllerLoadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ControllerLoad Result { get { return ((ControllerLoad)(this.GetResult(0))); } }
    }

    public partial class GetControllerLoadV2CompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetControllerLoadV2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ControllerLoadV2 Result { get { return ((ControllerLoadV2)(this.GetResult(0))); } }
    }

    public partial class GetWVUserEventsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetWVUserEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public WVUserEvents Result { get { return ((WVUserEvents)(this.GetResult(0))); } }
    }

    public partial class GetWVUserEventsV2CompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetWVUserEventsV2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public WVUserEvents Result { get { return ((WVUserEvents)(this.GetResult(0))); } }
    }

    public partial class TriggerLoadMeasurementCompletedEventArgs : PecSoapCompletedEventArgs {
        internal TriggerLoadMeasurementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.GetResult(0))); } }
    }

    public partial class FPGAReadCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGAReadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public uint Result { get { return ((uint)(this.GetResult(0))); } }
    }

    public partial class GetApplicationInfoCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetApplicationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ApplicationInfo Result { get { return ((ApplicationInfo)(this.GetResult(0))); } }
    }

    public partial class ReadInfoBufferCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadInfoBufferCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public IBEntry[] Result { get { return ((IBEntry[])(this.GetResult(0))); } }
    }

    public partial class ReadLogBufferCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadLogBufferCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public LogBuffer Result { get { return ((LogBuffer)(this.GetResult(0))); } }
    }

    public partial class GetDeviceTypeCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetDeviceTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeviceType Result { get { return ((DeviceType)(this.GetResult(0))); } }
    }

    public partial class GetDeviceTypeOfIoCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetDeviceTypeOfIoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeviceType Result { get { return ((DeviceType)(this.GetResult(0))); } }
    }

    public partial class GetErrorCodeValueCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetErrorCodeValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class GetSubErrorCodeValueCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSubErrorCodeValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class GetExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ExceptionData Result { get { return ((ExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetGlobalIdExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetGlobalIdExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public GlobalIdExceptionData Result { get { return ((GlobalIdExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetChannelExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetChannelExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ChannelExceptionData Result { get { return ((ChannelExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetModeExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetModeExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ModeExceptionData Result { get { return ((ModeExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetRangeExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetRangeExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public RangeExceptionData Result { get { return ((RangeExceptionData)(this.GetResult(0))); } }
    }

    public partial class GetTypeExceptionDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetTypeExceptionDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TypeExceptionData Result { get { return ((TypeExceptionData)(this.GetResult(0))); } }
    }

    public partial class CheckUpdateStatusCompletedEventArgs : PecSoapCompletedEventArgs {
        internal CheckUpdateStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public DeviceLinkStatusEntry[] Result { get { return ((DeviceLinkStatusEntry[])(this.GetResult(0))); } }
    }

    public partial class GetCompleteDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetCompleteDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CompleteData Result { get { return ((CompleteData)(this.GetResult(0))); } }
    }

    public partial class GetScanDataCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetScanDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public ScanData Result { get { return ((ScanData)(this.GetResult(0))); } }
    }

    public partial class FPGAProgramCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGAProgramCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
    }

    public partial class ReadEventBufferCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadEventBufferCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventVectorEB Result { get { return ((EventVectorEB)(this.GetResult(0))); } }
    }

    public partial class ReadEventBufferV11CompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadEventBufferV11CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventVectorEB Result { get { return ((EventVectorEB)(this.GetResult(0))); } }
    }

    public partial class NewEventsAvailableCompletedEventArgs : PecSoapCompletedEventArgs {
        internal NewEventsAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.GetResult(0))); } }
    }

    public partial class ReadEventListCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadEventListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventPSE[] Result { get { return ((EventPSE[])(this.GetResult(0))); } }
    }

    public partial class ReadEventListV11CompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadEventListV11CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventPSE[] Result { get { return ((EventPSE[])(this.GetResult(0))); } }
    }

    public partial class GetPendingEventsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetPendingEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventPSE[] Result { get { return ((EventPSE[])(this.GetResult(0))); } }
    }

    public partial class GetPendingEventsV11CompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetPendingEventsV11CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public EventPSE[] Result { get { return ((EventPSE[])(this.GetResult(0))); } }
    }

    public partial class GetTransRecTriggerChannelCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetTransRecTriggerChannelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class ListTransRecsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ListTransRecsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TransRec[] Result { get { return ((TransRec[])(this.GetResult(0))); } }
    }

    public partial class ReadTransRecRamCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadTransRecRamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TransRecRecord Result { get { return ((TransRecRecord)(this.GetResult(0))); } }
    }

    public partial class ReadTransRecFileCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadTransRecFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TransRecRecord Result { get { return ((TransRecRecord)(this.GetResult(0))); } }
    }

    public partial class DeleteTransRecFilesCompletedEventArgs : PecSoapCompletedEventArgs {
        internal DeleteTransRecFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public uint Result { get { return ((uint)(this.GetResult(0))); } }
    }

    public partial class GetSignalValuesCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSignalValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public double Result { get { return ((double)(this.GetResult(0))); } }
        public BaseSignalInfo[] sigReadData { get { return ((BaseSignalInfo[])(this.GetResult(1))); } }
    }

    public partial class GetSignalValuesShortCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetSignalValuesShortCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public double Result { get { return ((double)(this.GetResult(0))); } }
        public ShortSignalInfo[] sigReadShortData { get { return ((ShortSignalInfo[])(this.GetResult(1))); } }
    }

    public partial class GetAllSignalsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetAllSignalsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public double Result { get { return ((double)(this.GetResult(0))); } }
        public bool bInputSignals { get { return ((bool)(this.GetResult(1))); } }
        public FullSignalInfo[] sigData { get { return ((FullSignalInfo[])(this.GetResult(2))); } }
        public bool bMoreSignalsAvailable { get { return ((bool)(this.GetResult(3))); } }
    }

    public partial class StoreSignalsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal StoreSignalsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public bool Result { get { return ((bool)(this.GetResult(0))); } }
    }

    public partial class SetSignalValuesCompletedEventArgs : PecSoapCompletedEventArgs {
        internal SetSignalValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public double Result { get { return ((double)(this.GetResult(0))); } }
        public WriteSignalInfo[] sigWriteData1 { get { return ((WriteSignalInfo[])(this.GetResult(1))); } }
    }

    public partial class ListTrendRecsCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ListTrendRecsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TrendRec[] Result { get { return ((TrendRec[])(this.GetResult(0))); } }
    }

    public partial class ReadTrendRecCompletedEventArgs : PecSoapCompletedEventArgs {
        internal ReadTrendRecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TrendRecRecord Result { get { return ((TrendRecRecord)(this.GetResult(0))); } }
    }

    public partial class FileSetReadOnlyCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FileSetReadOnlyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class FileResetReadOnlyCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FileResetReadOnlyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class FileDeleteCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FileDeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public int Result { get { return ((int)(this.GetResult(0))); } }
    }

    public partial class GetMacAddressCompletedEventArgs : PecSoapCompletedEventArgs {
        internal GetMacAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public string Result { get { return ((string)(this.GetResult(0))); } }
    }

    public partial class CallPecTestFunctionCompletedEventArgs : PecSoapCompletedEventArgs {
        internal CallPecTestFunctionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public TestFunctionData Result { get { return ((TestFunctionData)(this.GetResult(0))); } }
    }

    public partial class CalibrationReadCompletedEventArgs : PecSoapCompletedEventArgs {
        internal CalibrationReadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public CalibrationData Result { get { return ((CalibrationData)(this.GetResult(0))); } }
    }

    public partial class CalibrationWriteCompletedEventArgs : PecSoapCompletedEventArgs {
        internal CalibrationWriteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FctFunctionResult Result { get { return ((FctFunctionResult)(this.GetResult(0))); } }
    }

    public partial class FPGAMetaDataReadCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGAMetaDataReadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FctFunctionResult Result { get { return ((FctFunctionResult)(this.GetResult(0))); } }
    }

    public partial class FPGAMetaDataWriteCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGAMetaDataWriteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FctFunctionResult Result { get { return ((FctFunctionResult)(this.GetResult(0))); } }
    }

    public partial class FPGAUpdateCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGAUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FctFunctionResult Result { get { return ((FctFunctionResult)(this.GetResult(0))); } }
    }

    public partial class FPGARebootCompletedEventArgs : PecSoapCompletedEventArgs {
        internal FPGARebootCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
        public FctFunctionResult Result { get { return ((FctFunctionResult)(this.GetResult(0))); } }
    }
}
