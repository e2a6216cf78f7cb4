namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SOAPInterfaceV1", Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseApplicationInfo))]
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetErrorCodeValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubErrorCodeValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGlobalIdExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChannelExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModeExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRangeExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTypeExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileExceptionDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstalledLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSupportedLicensingMechanismOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFloatingLicenseServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFloatingLicenseServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFloatingLicenseServersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDonglesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControllerTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReleaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSoapInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback MakeDirOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebootOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIPConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemTimeUTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSystemTimeUTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModuleInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControllerLoadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControllerLoadV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWVUserEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWVUserEventsV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback TriggerLoadMeasurementOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigLoadMeasurementDurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigLoadMeasurementIntervalOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAReadOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAWriteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetApplicationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopApplicationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadInfoBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearInfoBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadLogBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceTypeOfIoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAndRebootIoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUpdateStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebootIoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompleteDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAProgramOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetSignalSaverSODataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearEventBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventBufferV11OperationCompleted;
        
        private System.Threading.SendOrPostCallback NewEventsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEventListV11OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingEventsV11OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransRecTriggerChannelOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListTransRecsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureTransRecStdOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureTransRecCfgOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadTransRecRamOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadTransRecFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearTransRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTransRecFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback TriggerTransRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelTransRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSignalValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSignalValuesShortOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSignalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback StoreSignalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSignalValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListTrendRecsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureTrendRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadTrendRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearTrendRecOperationCompleted;
        
        private System.Threading.SendOrPostCallback FileSetReadOnlyOperationCompleted;
        
        private System.Threading.SendOrPostCallback FileResetReadOnlyOperationCompleted;
        
        private System.Threading.SendOrPostCallback FileDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMacAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback CallPecTestFunctionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalibrationReadOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalibrationWriteOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAMetaDataReadOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAMetaDataWriteOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGAUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback FPGARebootOperationCompleted;
        
        public SOAPInterfaceV1() {
            this.Url = "http://localhost:80";
        }

        public event GetErrorCodeValueCompletedEventHandler GetErrorCodeValueCompleted;

        public event GetSubErrorCodeValueCompletedEventHandler GetSubErrorCodeValueCompleted;

        public event GetExceptionDataCompletedEventHandler GetExceptionDataCompleted;

        public event GetGlobalIdExceptionDataCompletedEventHandler GetGlobalIdExceptionDataCompleted;

        public event GetChannelExceptionDataCompletedEventHandler GetChannelExceptionDataCompleted;

        public event GetModeExceptionDataCompletedEventHandler GetModeExceptionDataCompleted;

        public event GetRangeExceptionDataCompletedEventHandler GetRangeExceptionDataCompleted;

        public event GetTypeExceptionDataCompletedEventHandler GetTypeExceptionDataCompleted;

        public event GetFileExceptionDataCompletedEventHandler GetFileExceptionDataCompleted;

        public event GetInstalledLicensesCompletedEventHandler GetInstalledLicensesCompleted;

        public event GetSupportedLicensingMechanismCompletedEventHandler GetSupportedLicensingMechanismCompleted;

        public event AddFloatingLicenseServerCompletedEventHandler AddFloatingLicenseServerCompleted;

        public event RemoveFloatingLicenseServerCompletedEventHandler RemoveFloatingLicenseServerCompleted;

        public event GetFloatingLicenseServersCompletedEventHandler GetFloatingLicenseServersCompleted;

        public event GetDonglesCompletedEventHandler GetDonglesCompleted;

        public event GetControllerTypeCompletedEventHandler GetControllerTypeCompleted;
    }
}
