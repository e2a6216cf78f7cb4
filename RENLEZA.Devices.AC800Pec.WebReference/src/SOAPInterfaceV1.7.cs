/*
 * The rest of the SOAPInterfaceV1 proxy: the private delegate members behind the completion events
 * declared with explicit accessors in SOAPInterfaceV1.cs (r ... at) and SOAPInterfaceV1.2.cs
 * (au ... bv), and the operations from GetFileExceptionData to UpdateAndRebootIo, in the same
 * wrapped document/literal form as the operations in SOAPInterfaceV1.3.cs to .6.cs.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    
    
    public partial class SOAPInterfaceV1 {
        
        private GetReleaseCompletedEventHandler r;
        
        private GetSoapInfoCompletedEventHandler s;
        
        private MakeDirCompletedEventHandler t;
        
        private RebootCompletedEventHandler u;
        
        private GetIPConfigCompletedEventHandler v;
        
        private GetResourceInfoCompletedEventHandler w;
        
        private GetSystemTimeUTCCompletedEventHandler x;
        
        private SetSystemTimeUTCCompletedEventHandler y;
        
        private GetModuleInfoCompletedEventHandler z;
        
        private GetControllerLoadCompletedEventHandler aa;
        
        private GetControllerLoadV2CompletedEventHandler ab;
        
        private GetWVUserEventsCompletedEventHandler ac;
        
        private GetWVUserEventsV2CompletedEventHandler ad;
        
        private TriggerLoadMeasurementCompletedEventHandler ae;
        
        private ConfigLoadMeasurementDurationCompletedEventHandler af;
        
        private ConfigLoadMeasurementIntervalCompletedEventHandler ag;
        
        private FPGAReadCompletedEventHandler ah;
        
        private FPGAWriteCompletedEventHandler ai;
        
        private GetApplicationInfoCompletedEventHandler aj;
        
        private StopApplicationCompletedEventHandler ak;
        
        private ReadInfoBufferCompletedEventHandler al;
        
        private ClearInfoBufferCompletedEventHandler am;
        
        private ReadLogBufferCompletedEventHandler an;
        
        private GetDeviceTypeCompletedEventHandler ao;
        
        private GetDeviceTypeOfIoCompletedEventHandler ap;
        
        private UpdateAndRebootIoCompletedEventHandler aq;
        
        private CheckUpdateStatusCompletedEventHandler ar;
        
        private RebootIoCompletedEventHandler at;
        
        private GetCompleteDataCompletedEventHandler au;
        
        private GetScanDataCompletedEventHandler av;
        
        private FPGAProgramCompletedEventHandler aw;
        
        private ResetSignalSaverSODataCompletedEventHandler ax;
        
        private ClearEventBufferCompletedEventHandler ay;
        
        private ReadEventBufferCompletedEventHandler az;
        
        private ReadEventBufferV11CompletedEventHandler ba;
        
        private NewEventsAvailableCompletedEventHandler bb;
        
        private ReadEventListCompletedEventHandler bc;
        
        private ReadEventListV11CompletedEventHandler bd;
        
        private GetPendingEventsCompletedEventHandler be;
        
        private GetPendingEventsV11CompletedEventHandler bf;
        
        private GetTransRecTriggerChannelCompletedEventHandler bg;
        
        private ListTransRecsCompletedEventHandler bh;
        
        private ConfigureTransRecStdCompletedEventHandler bi;
        
        private ConfigureTransRecCfgCompletedEventHandler bj;
        
        private ReadTransRecRamCompletedEventHandler bk;
        
        private ReadTransRecFileCompletedEventHandler bl;
        
        private ClearTransRecCompletedEventHandler bm;
        
        private DeleteTransRecFilesCompletedEventHandler bn;
        
        private TriggerTransRecCompletedEventHandler bo;
        
        private CancelTransRecCompletedEventHandler bp;
        
        private GetSignalValuesCompletedEventHandler bq;
        
        private GetSignalValuesShortCompletedEventHandler br;
        
        private GetAllSignalsCompletedEventHandler bs;
        
        private StoreSignalsCompletedEventHandler bt;
        
        private SetSignalValuesCompletedEventHandler bu;
        
        private ListTrendRecsCompletedEventHandler bv;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("FileExceptionData", IsNullable=true)]
        public FileExceptionData GetFileExceptionData() {
            object[] results = this.Invoke("GetFileExceptionData", new object[0]);
            return ((FileExceptionData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFileExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileExceptionData", new object[0], callback, asyncState);
        }
        
        public FileExceptionData EndGetFileExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileExceptionData)(results[0]));
        }
        
        public void GetFileExceptionDataAsync() {
            this.GetFileExceptionDataAsync(null);
        }
        
        public void GetFileExceptionDataAsync(object userState) {
            if ((this.GetFileExceptionDataOperationCompleted == null)) {
                this.GetFileExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetFileExceptionData", new object[0], this.GetFileExceptionDataOperationCompleted, userState);
        }
        
        private void OnGetFileExceptionDataOperationCompleted(object arg) {
            if ((this.GetFileExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileExceptionDataCompleted(this, new GetFileExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pInstalledLicenses", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
        public InstalledLicense[] GetInstalledLicenses() {
            object[] results = this.Invoke("GetInstalledLicenses", new object[0]);
            return ((InstalledLicense[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstalledLicenses(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstalledLicenses", new object[0], callback, asyncState);
        }
        
        public InstalledLicense[] EndGetInstalledLicenses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InstalledLicense[])(results[0]));
        }
        
        public void GetInstalledLicensesAsync() {
            this.GetInstalledLicensesAsync(null);
        }
        
        public void GetInstalledLicensesAsync(object userState) {
            if ((this.GetInstalledLicensesOperationCompleted == null)) {
                this.GetInstalledLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstalledLicensesOperationCompleted);
            }
            this.InvokeAsync("GetInstalledLicenses", new object[0], this.GetInstalledLicensesOperationCompleted, userState);
        }
        
        private void OnGetInstalledLicensesOperationCompleted(object arg) {
            if ((this.GetInstalledLicensesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstalledLicensesCompleted(this, new GetInstalledLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("sLicensingMechanism", IsNullable=true)]
        public string GetSupportedLicensingMechanism() {
            object[] results = this.Invoke("GetSupportedLicensingMechanism", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSupportedLicensingMechanism(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSupportedLicensingMechanism", new object[0], callback, asyncState);
        }
        
        public string EndGetSupportedLicensingMechanism(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetSupportedLicensingMechanismAsync() {
            this.GetSupportedLicensingMechanismAsync(null);
        }
        
        public void GetSupportedLicensingMechanismAsync(object userState) {
            if ((this.GetSupportedLicensingMechanismOperationCompleted == null)) {
                this.GetSupportedLicensingMechanismOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSupportedLicensingMechanismOperationCompleted);
            }
            this.InvokeAsync("GetSupportedLicensingMechanism", new object[0], this.GetSupportedLicensingMechanismOperationCompleted, userState);
        }
        
        private void OnGetSupportedLicensingMechanismOperationCompleted(object arg) {
            if ((this.GetSupportedLicensingMechanismCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSupportedLicensingMechanismCompleted(this, new GetSupportedLicensingMechanismCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddFloatingLicenseServer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sServerAddress) {
            this.Invoke("AddFloatingLicenseServer", new object[] {
                    sServerAddress});
        }
        
        public System.IAsyncResult BeginAddFloatingLicenseServer(string sServerAddress, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFloatingLicenseServer", new object[] {
                    sServerAddress}, callback, asyncState);
        }
        
        public void EndAddFloatingLicenseServer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddFloatingLicenseServerAsync(string sServerAddress) {
            this.AddFloatingLicenseServerAsync(sServerAddress, null);
        }
        
        public void AddFloatingLicenseServerAsync(string sServerAddress, object userState) {
            if ((this.AddFloatingLicenseServerOperationCompleted == null)) {
                this.AddFloatingLicenseServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFloatingLicenseServerOperationCompleted);
            }
            this.InvokeAsync("AddFloatingLicenseServer", new object[] {
                    sServerAddress}, this.AddFloatingLicenseServerOperationCompleted, userState);
        }
        
        private void OnAddFloatingLicenseServerOperationCompleted(object arg) {
            if ((this.AddFloatingLicenseServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFloatingLicenseServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveFloatingLicenseServer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sServerAddress) {
            this.Invoke("RemoveFloatingLicenseServer", new object[] {
                    sServerAddress});
        }
        
        public System.IAsyncResult BeginRemoveFloatingLicenseServer(string sServerAddress, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveFloatingLicenseServer", new object[] {
                    sServerAddress}, callback, asyncState);
        }
        
        public void EndRemoveFloatingLicenseServer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveFloatingLicenseServerAsync(string sServerAddress) {
            this.RemoveFloatingLicenseServerAsync(sServerAddress, null);
        }
        
        public void RemoveFloatingLicenseServerAsync(string sServerAddress, object userState) {
            if ((this.RemoveFloatingLicenseServerOperationCompleted == null)) {
                this.RemoveFloatingLicenseServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFloatingLicenseServerOperationCompleted);
            }
            this.InvokeAsync("RemoveFloatingLicenseServer", new object[] {
                    sServerAddress}, this.RemoveFloatingLicenseServerOperationCompleted, userState);
        }
        
        private void OnRemoveFloatingLicenseServerOperationCompleted(object arg) {
            if ((this.RemoveFloatingLicenseServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveFloatingLicenseServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pServers", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
        public string[] GetFloatingLicenseServers() {
            object[] results = this.Invoke("GetFloatingLicenseServers", new object[0]);
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFloatingLicenseServers(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFloatingLicenseServers", new object[0], callback, asyncState);
        }
        
        public string[] EndGetFloatingLicenseServers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetFloatingLicenseServersAsync() {
            this.GetFloatingLicenseServersAsync(null);
        }
        
        public void GetFloatingLicenseServersAsync(object userState) {
            if ((this.GetFloatingLicenseServersOperationCompleted == null)) {
                this.GetFloatingLicenseServersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFloatingLicenseServersOperationCompleted);
            }
            this.InvokeAsync("GetFloatingLicenseServers", new object[0], this.GetFloatingLicenseServersOperationCompleted, userState);
        }
        
        private void OnGetFloatingLicenseServersOperationCompleted(object arg) {
            if ((this.GetFloatingLicenseServersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFloatingLicenseServersCompleted(this, new GetFloatingLicenseServersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pDongles", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
        public string[] GetDongles() {
            object[] results = this.Invoke("GetDongles", new object[0]);
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDongles(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDongles", new object[0], callback, asyncState);
        }
        
        public string[] EndGetDongles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetDonglesAsync() {
            this.GetDonglesAsync(null);
        }
        
        public void GetDonglesAsync(object userState) {
            if ((this.GetDonglesOperationCompleted == null)) {
                this.GetDonglesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDonglesOperationCompleted);
            }
            this.InvokeAsync("GetDongles", new object[0], this.GetDonglesOperationCompleted, userState);
        }
        
        private void OnGetDonglesOperationCompleted(object arg) {
            if ((this.GetDonglesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDonglesCompleted(this, new GetDonglesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ControllerType", IsNullable=true)]
        public string GetControllerType() {
            object[] results = this.Invoke("GetControllerType", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetControllerType(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetControllerType", new object[0], callback, asyncState);
        }
        
        public string EndGetControllerType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetControllerTypeAsync() {
            this.GetControllerTypeAsync(null);
        }
        
        public void GetControllerTypeAsync(object userState) {
            if ((this.GetControllerTypeOperationCompleted == null)) {
                this.GetControllerTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControllerTypeOperationCompleted);
            }
            this.InvokeAsync("GetControllerType", new object[0], this.GetControllerTypeOperationCompleted, userState);
        }
        
        private void OnGetControllerTypeOperationCompleted(object arg) {
            if ((this.GetControllerTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetControllerTypeCompleted(this, new GetControllerTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Release", IsNullable=true)]
        public string GetRelease() {
            object[] results = this.Invoke("GetRelease", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRelease(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRelease", new object[0], callback, asyncState);
        }
        
        public string EndGetRelease(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetReleaseAsync() {
            this.GetReleaseAsync(null);
        }
        
        public void GetReleaseAsync(object userState) {
            if ((this.GetReleaseOperationCompleted == null)) {
                this.GetReleaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReleaseOperationCompleted);
            }
            this.InvokeAsync("GetRelease", new object[0], this.GetReleaseOperationCompleted, userState);
        }
        
        private void OnGetReleaseOperationCompleted(object arg) {
            if ((this.r != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.r(this, new GetReleaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("sVersion", IsNullable=true)]
        public string GetSoapInfo(out int iNumberOfSockets, out int iTimeout) {
            object[] results = this.Invoke("GetSoapInfo", new object[0]);
            iNumberOfSockets = ((int)(results[1]));
            iTimeout = ((int)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSoapInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSoapInfo", new object[0], callback, asyncState);
        }
        
        public string EndGetSoapInfo(System.IAsyncResult asyncResult, out int iNumberOfSockets, out int iTimeout) {
            object[] results = this.EndInvoke(asyncResult);
            iNumberOfSockets = ((int)(results[1]));
            iTimeout = ((int)(results[2]));
            return ((string)(results[0]));
        }
        
        public void GetSoapInfoAsync() {
            this.GetSoapInfoAsync(null);
        }
        
        public void GetSoapInfoAsync(object userState) {
            if ((this.GetSoapInfoOperationCompleted == null)) {
                this.GetSoapInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSoapInfoOperationCompleted);
            }
            this.InvokeAsync("GetSoapInfo", new object[0], this.GetSoapInfoOperationCompleted, userState);
        }
        
        private void OnGetSoapInfoOperationCompleted(object arg) {
            if ((this.s != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.s(this, new GetSoapInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakeDir([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string Dir) {
            this.Invoke("MakeDir", new object[] {
                    Dir});
        }
        
        public System.IAsyncResult BeginMakeDir(string Dir, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakeDir", new object[] {
                    Dir}, callback, asyncState);
        }
        
        public void EndMakeDir(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void MakeDirAsync(string Dir) {
            this.MakeDirAsync(Dir, null);
        }
        
        public void MakeDirAsync(string Dir, object userState) {
            if ((this.MakeDirOperationCompleted == null)) {
                this.MakeDirOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakeDirOperationCompleted);
            }
            this.InvokeAsync("MakeDir", new object[] {
                    Dir}, this.MakeDirOperationCompleted, userState);
        }
        
        private void OnMakeDirOperationCompleted(object arg) {
            if ((this.t != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.t(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Reboot() {
            this.Invoke("Reboot", new object[0]);
        }
        
        public System.IAsyncResult BeginReboot(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Reboot", new object[0], callback, asyncState);
        }
        
        public void EndReboot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RebootAsync() {
            this.RebootAsync(null);
        }
        
        public void RebootAsync(object userState) {
            if ((this.RebootOperationCompleted == null)) {
                this.RebootOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootOperationCompleted);
            }
            this.InvokeAsync("Reboot", new object[0], this.RebootOperationCompleted, userState);
        }
        
        private void OnRebootOperationCompleted(object arg) {
            if ((this.u != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.u(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("IPPortConfig")]
        public IPPortConfig[] GetIPConfig([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out IPGatewayConfig IPGatewayConfig) {
            object[] results = this.Invoke("GetIPConfig", new object[0]);
            IPGatewayConfig = ((IPGatewayConfig)(results[1]));
            return ((IPPortConfig[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetIPConfig(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIPConfig", new object[0], callback, asyncState);
        }
        
        public IPPortConfig[] EndGetIPConfig(System.IAsyncResult asyncResult, out IPGatewayConfig IPGatewayConfig) {
            object[] results = this.EndInvoke(asyncResult);
            IPGatewayConfig = ((IPGatewayConfig)(results[1]));
            return ((IPPortConfig[])(results[0]));
        }
        
        public void GetIPConfigAsync() {
            this.GetIPConfigAsync(null);
        }
        
        public void GetIPConfigAsync(object userState) {
            if ((this.GetIPConfigOperationCompleted == null)) {
                this.GetIPConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIPConfigOperationCompleted);
            }
            this.InvokeAsync("GetIPConfig", new object[0], this.GetIPConfigOperationCompleted, userState);
        }
        
        private void OnGetIPConfigOperationCompleted(object arg) {
            if ((this.v != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.v(this, new GetIPConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MemInfo", IsNullable=true)]
        public MemInfo GetResourceInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out DiscInfo DiscInfo) {
            object[] results = this.Invoke("GetResourceInfo", new object[0]);
            DiscInfo = ((DiscInfo)(results[1]));
            return ((MemInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetResourceInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResourceInfo", new object[0], callback, asyncState);
        }
        
        public MemInfo EndGetResourceInfo(System.IAsyncResult asyncResult, out DiscInfo DiscInfo) {
            object[] results = this.EndInvoke(asyncResult);
            DiscInfo = ((DiscInfo)(results[1]));
            return ((MemInfo)(results[0]));
        }
        
        public void GetResourceInfoAsync() {
            this.GetResourceInfoAsync(null);
        }
        
        public void GetResourceInfoAsync(object userState) {
            if ((this.GetResourceInfoOperationCompleted == null)) {
                this.GetResourceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceInfoOperationCompleted);
            }
            this.InvokeAsync("GetResourceInfo", new object[0], this.GetResourceInfoOperationCompleted, userState);
        }
        
        private void OnGetResourceInfoOperationCompleted(object arg) {
            if ((this.w != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.w(this, new GetResourceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("dTime")]
        public double GetSystemTimeUTC() {
            object[] results = this.Invoke("GetSystemTimeUTC", new object[0]);
            return ((double)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSystemTimeUTC(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSystemTimeUTC", new object[0], callback, asyncState);
        }
        
        public double EndGetSystemTimeUTC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((double)(results[0]));
        }
        
        public void GetSystemTimeUTCAsync() {
            this.GetSystemTimeUTCAsync(null);
        }
        
        public void GetSystemTimeUTCAsync(object userState) {
            if ((this.GetSystemTimeUTCOperationCompleted == null)) {
                this.GetSystemTimeUTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSystemTimeUTCOperationCompleted);
            }
            this.InvokeAsync("GetSystemTimeUTC", new object[0], this.GetSystemTimeUTCOperationCompleted, userState);
        }
        
        private void OnGetSystemTimeUTCOperationCompleted(object arg) {
            if ((this.x != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.x(this, new GetSystemTimeUTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetSystemTimeUTC(double dTime) {
            this.Invoke("SetSystemTimeUTC", new object[] {
                    dTime});
        }
        
        public System.IAsyncResult BeginSetSystemTimeUTC(double dTime, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSystemTimeUTC", new object[] {
                    dTime}, callback, asyncState);
        }
        
        public void EndSetSystemTimeUTC(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetSystemTimeUTCAsync(double dTime) {
            this.SetSystemTimeUTCAsync(dTime, null);
        }
        
        public void SetSystemTimeUTCAsync(double dTime, object userState) {
            if ((this.SetSystemTimeUTCOperationCompleted == null)) {
                this.SetSystemTimeUTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSystemTimeUTCOperationCompleted);
            }
            this.InvokeAsync("SetSystemTimeUTC", new object[] {
                    dTime}, this.SetSystemTimeUTCOperationCompleted, userState);
        }
        
        private void OnSetSystemTimeUTCOperationCompleted(object arg) {
            if ((this.y != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.y(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Modules", IsNullable=true)]
        public Modules GetModuleInfo() {
            object[] results = this.Invoke("GetModuleInfo", new object[0]);
            return ((Modules)(results[0]));
        }
        
        public System.IAsyncResult BeginGetModuleInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetModuleInfo", new object[0], callback, asyncState);
        }
        
        public Modules EndGetModuleInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Modules)(results[0]));
        }
        
        public void GetModuleInfoAsync() {
            this.GetModuleInfoAsync(null);
        }
        
        public void GetModuleInfoAsync(object userState) {
            if ((this.GetModuleInfoOperationCompleted == null)) {
                this.GetModuleInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModuleInfoOperationCompleted);
            }
            this.InvokeAsync("GetModuleInfo", new object[0], this.GetModuleInfoOperationCompleted, userState);
        }
        
        private void OnGetModuleInfoOperationCompleted(object arg) {
            if ((this.z != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.z(this, new GetModuleInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadStatistics", IsNullable=true)]
        public ControllerLoad GetControllerLoad() {
            object[] results = this.Invoke("GetControllerLoad", new object[0]);
            return ((ControllerLoad)(results[0]));
        }
        
        public System.IAsyncResult BeginGetControllerLoad(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetControllerLoad", new object[0], callback, asyncState);
        }
        
        public ControllerLoad EndGetControllerLoad(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ControllerLoad)(results[0]));
        }
        
        public void GetControllerLoadAsync() {
            this.GetControllerLoadAsync(null);
        }
        
        public void GetControllerLoadAsync(object userState) {
            if ((this.GetControllerLoadOperationCompleted == null)) {
                this.GetControllerLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControllerLoadOperationCompleted);
            }
            this.InvokeAsync("GetControllerLoad", new object[0], this.GetControllerLoadOperationCompleted, userState);
        }
        
        private void OnGetControllerLoadOperationCompleted(object arg) {
            if ((this.aa != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aa(this, new GetControllerLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadStatistics", IsNullable=true)]
        public ControllerLoadV2 GetControllerLoadV2() {
            object[] results = this.Invoke("GetControllerLoadV2", new object[0]);
            return ((ControllerLoadV2)(results[0]));
        }
        
        public System.IAsyncResult BeginGetControllerLoadV2(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetControllerLoadV2", new object[0], callback, asyncState);
        }
        
        public ControllerLoadV2 EndGetControllerLoadV2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ControllerLoadV2)(results[0]));
        }
        
        public void GetControllerLoadV2Async() {
            this.GetControllerLoadV2Async(null);
        }
        
        public void GetControllerLoadV2Async(object userState) {
            if ((this.GetControllerLoadV2OperationCompleted == null)) {
                this.GetControllerLoadV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControllerLoadV2OperationCompleted);
            }
            this.InvokeAsync("GetControllerLoadV2", new object[0], this.GetControllerLoadV2OperationCompleted, userState);
        }
        
        private void OnGetControllerLoadV2OperationCompleted(object arg) {
            if ((this.ab != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ab(this, new GetControllerLoadV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("WVUserEvents", IsNullable=true)]
        public WVUserEvents GetWVUserEvents() {
            object[] results = this.Invoke("GetWVUserEvents", new object[0]);
            return ((WVUserEvents)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWVUserEvents(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWVUserEvents", new object[0], callback, asyncState);
        }
        
        public WVUserEvents EndGetWVUserEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WVUserEvents)(results[0]));
        }
        
        public void GetWVUserEventsAsync() {
            this.GetWVUserEventsAsync(null);
        }
        
        public void GetWVUserEventsAsync(object userState) {
            if ((this.GetWVUserEventsOperationCompleted == null)) {
                this.GetWVUserEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWVUserEventsOperationCompleted);
            }
            this.InvokeAsync("GetWVUserEvents", new object[0], this.GetWVUserEventsOperationCompleted, userState);
        }
        
        private void OnGetWVUserEventsOperationCompleted(object arg) {
            if ((this.ac != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ac(this, new GetWVUserEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("WVUserEvents", IsNullable=true)]
        public WVUserEvents GetWVUserEventsV2() {
            object[] results = this.Invoke("GetWVUserEventsV2", new object[0]);
            return ((WVUserEvents)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWVUserEventsV2(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWVUserEventsV2", new object[0], callback, asyncState);
        }
        
        public WVUserEvents EndGetWVUserEventsV2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WVUserEvents)(results[0]));
        }
        
        public void GetWVUserEventsV2Async() {
            this.GetWVUserEventsV2Async(null);
        }
        
        public void GetWVUserEventsV2Async(object userState) {
            if ((this.GetWVUserEventsV2OperationCompleted == null)) {
                this.GetWVUserEventsV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWVUserEventsV2OperationCompleted);
            }
            this.InvokeAsync("GetWVUserEventsV2", new object[0], this.GetWVUserEventsV2OperationCompleted, userState);
        }
        
        private void OnGetWVUserEventsV2OperationCompleted(object arg) {
            if ((this.ad != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ad(this, new GetWVUserEventsV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("bSuccess")]
        public bool TriggerLoadMeasurement() {
            object[] results = this.Invoke("TriggerLoadMeasurement", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginTriggerLoadMeasurement(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TriggerLoadMeasurement", new object[0], callback, asyncState);
        }
        
        public bool EndTriggerLoadMeasurement(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void TriggerLoadMeasurementAsync() {
            this.TriggerLoadMeasurementAsync(null);
        }
        
        public void TriggerLoadMeasurementAsync(object userState) {
            if ((this.TriggerLoadMeasurementOperationCompleted == null)) {
                this.TriggerLoadMeasurementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTriggerLoadMeasurementOperationCompleted);
            }
            this.InvokeAsync("TriggerLoadMeasurement", new object[0], this.TriggerLoadMeasurementOperationCompleted, userState);
        }
        
        private void OnTriggerLoadMeasurementOperationCompleted(object arg) {
            if ((this.ae != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ae(this, new TriggerLoadMeasurementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigLoadMeasurementDuration(int iMeasurementDuration) {
            this.Invoke("ConfigLoadMeasurementDuration", new object[] {
                    iMeasurementDuration});
        }
        
        public System.IAsyncResult BeginConfigLoadMeasurementDuration(int iMeasurementDuration, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigLoadMeasurementDuration", new object[] {
                    iMeasurementDuration}, callback, asyncState);
        }
        
        public void EndConfigLoadMeasurementDuration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConfigLoadMeasurementDurationAsync(int iMeasurementDuration) {
            this.ConfigLoadMeasurementDurationAsync(iMeasurementDuration, null);
        }
        
        public void ConfigLoadMeasurementDurationAsync(int iMeasurementDuration, object userState) {
            if ((this.ConfigLoadMeasurementDurationOperationCompleted == null)) {
                this.ConfigLoadMeasurementDurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigLoadMeasurementDurationOperationCompleted);
            }
            this.InvokeAsync("ConfigLoadMeasurementDuration", new object[] {
                    iMeasurementDuration}, this.ConfigLoadMeasurementDurationOperationCompleted, userState);
        }
        
        private void OnConfigLoadMeasurementDurationOperationCompleted(object arg) {
            if ((this.af != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.af(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigLoadMeasurementInterval(int iMeasurementInterval) {
            this.Invoke("ConfigLoadMeasurementInterval", new object[] {
                    iMeasurementInterval});
        }
        
        public System.IAsyncResult BeginConfigLoadMeasurementInterval(int iMeasurementInterval, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigLoadMeasurementInterval", new object[] {
                    iMeasurementInterval}, callback, asyncState);
        }
        
        public void EndConfigLoadMeasurementInterval(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConfigLoadMeasurementIntervalAsync(int iMeasurementInterval) {
            this.ConfigLoadMeasurementIntervalAsync(iMeasurementInterval, null);
        }
        
        public void ConfigLoadMeasurementIntervalAsync(int iMeasurementInterval, object userState) {
            if ((this.ConfigLoadMeasurementIntervalOperationCompleted == null)) {
                this.ConfigLoadMeasurementIntervalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigLoadMeasurementIntervalOperationCompleted);
            }
            this.InvokeAsync("ConfigLoadMeasurementInterval", new object[] {
                    iMeasurementInterval}, this.ConfigLoadMeasurementIntervalOperationCompleted, userState);
        }
        
        private void OnConfigLoadMeasurementIntervalOperationCompleted(object arg) {
            if ((this.ag != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ag(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("value")]
        public uint FPGARead(uint address) {
            object[] results = this.Invoke("FPGARead", new object[] {
                    address});
            return ((uint)(results[0]));
        }
        
        public System.IAsyncResult BeginFPGARead(uint address, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGARead", new object[] {
                    address}, callback, asyncState);
        }
        
        public uint EndFPGARead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((uint)(results[0]));
        }
        
        public void FPGAReadAsync(uint address) {
            this.FPGAReadAsync(address, null);
        }
        
        public void FPGAReadAsync(uint address, object userState) {
            if ((this.FPGAReadOperationCompleted == null)) {
                this.FPGAReadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAReadOperationCompleted);
            }
            this.InvokeAsync("FPGARead", new object[] {
                    address}, this.FPGAReadOperationCompleted, userState);
        }
        
        private void OnFPGAReadOperationCompleted(object arg) {
            if ((this.ah != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ah(this, new FPGAReadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void FPGAWrite(uint address, uint value) {
            this.Invoke("FPGAWrite", new object[] {
                    address,
                    value});
        }
        
        public System.IAsyncResult BeginFPGAWrite(uint address, uint value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAWrite", new object[] {
                    address,
                    value}, callback, asyncState);
        }
        
        public void EndFPGAWrite(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void FPGAWriteAsync(uint address, uint value) {
            this.FPGAWriteAsync(address, value, null);
        }
        
        public void FPGAWriteAsync(uint address, uint value, object userState) {
            if ((this.FPGAWriteOperationCompleted == null)) {
                this.FPGAWriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAWriteOperationCompleted);
            }
            this.InvokeAsync("FPGAWrite", new object[] {
                    address,
                    value}, this.FPGAWriteOperationCompleted, userState);
        }
        
        private void OnFPGAWriteOperationCompleted(object arg) {
            if ((this.ai != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ai(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ApplicationInfo", IsNullable=true)]
        public ApplicationInfo GetApplicationInfo() {
            object[] results = this.Invoke("GetApplicationInfo", new object[0]);
            return ((ApplicationInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetApplicationInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetApplicationInfo", new object[0], callback, asyncState);
        }
        
        public ApplicationInfo EndGetApplicationInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApplicationInfo)(results[0]));
        }
        
        public void GetApplicationInfoAsync() {
            this.GetApplicationInfoAsync(null);
        }
        
        public void GetApplicationInfoAsync(object userState) {
            if ((this.GetApplicationInfoOperationCompleted == null)) {
                this.GetApplicationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationInfoOperationCompleted);
            }
            this.InvokeAsync("GetApplicationInfo", new object[0], this.GetApplicationInfoOperationCompleted, userState);
        }
        
        private void OnGetApplicationInfoOperationCompleted(object arg) {
            if ((this.aj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aj(this, new GetApplicationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StopApplication() {
            this.Invoke("StopApplication", new object[0]);
        }
        
        public System.IAsyncResult BeginStopApplication(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StopApplication", new object[0], callback, asyncState);
        }
        
        public void EndStopApplication(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void StopApplicationAsync() {
            this.StopApplicationAsync(null);
        }
        
        public void StopApplicationAsync(object userState) {
            if ((this.StopApplicationOperationCompleted == null)) {
                this.StopApplicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopApplicationOperationCompleted);
            }
            this.InvokeAsync("StopApplication", new object[0], this.StopApplicationOperationCompleted, userState);
        }
        
        private void OnStopApplicationOperationCompleted(object arg) {
            if ((this.ak != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ak(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pInfoBuffer", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public IBEntry[] ReadInfoBuffer() {
            object[] results = this.Invoke("ReadInfoBuffer", new object[0]);
            return ((IBEntry[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadInfoBuffer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadInfoBuffer", new object[0], callback, asyncState);
        }
        
        public IBEntry[] EndReadInfoBuffer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IBEntry[])(results[0]));
        }
        
        public void ReadInfoBufferAsync() {
            this.ReadInfoBufferAsync(null);
        }
        
        public void ReadInfoBufferAsync(object userState) {
            if ((this.ReadInfoBufferOperationCompleted == null)) {
                this.ReadInfoBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadInfoBufferOperationCompleted);
            }
            this.InvokeAsync("ReadInfoBuffer", new object[0], this.ReadInfoBufferOperationCompleted, userState);
        }
        
        private void OnReadInfoBufferOperationCompleted(object arg) {
            if ((this.al != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.al(this, new ReadInfoBufferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearInfoBuffer() {
            this.Invoke("ClearInfoBuffer", new object[0]);
        }
        
        public System.IAsyncResult BeginClearInfoBuffer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearInfoBuffer", new object[0], callback, asyncState);
        }
        
        public void EndClearInfoBuffer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ClearInfoBufferAsync() {
            this.ClearInfoBufferAsync(null);
        }
        
        public void ClearInfoBufferAsync(object userState) {
            if ((this.ClearInfoBufferOperationCompleted == null)) {
                this.ClearInfoBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearInfoBufferOperationCompleted);
            }
            this.InvokeAsync("ClearInfoBuffer", new object[0], this.ClearInfoBufferOperationCompleted, userState);
        }
        
        private void OnClearInfoBufferOperationCompleted(object arg) {
            if ((this.am != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.am(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LogBuffer", IsNullable=true)]
        public LogBuffer ReadLogBuffer() {
            object[] results = this.Invoke("ReadLogBuffer", new object[0]);
            return ((LogBuffer)(results[0]));
        }
        
        public System.IAsyncResult BeginReadLogBuffer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadLogBuffer", new object[0], callback, asyncState);
        }
        
        public LogBuffer EndReadLogBuffer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LogBuffer)(results[0]));
        }
        
        public void ReadLogBufferAsync() {
            this.ReadLogBufferAsync(null);
        }
        
        public void ReadLogBufferAsync(object userState) {
            if ((this.ReadLogBufferOperationCompleted == null)) {
                this.ReadLogBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadLogBufferOperationCompleted);
            }
            this.InvokeAsync("ReadLogBuffer", new object[0], this.ReadLogBufferOperationCompleted, userState);
        }
        
        private void OnReadLogBufferOperationCompleted(object arg) {
            if ((this.an != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.an(this, new ReadLogBufferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pDeviceType", IsNullable=true)]
        public DeviceType GetDeviceType() {
            object[] results = this.Invoke("GetDeviceType", new object[0]);
            return ((DeviceType)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceType(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceType", new object[0], callback, asyncState);
        }
        
        public DeviceType EndGetDeviceType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceType)(results[0]));
        }
        
        public void GetDeviceTypeAsync() {
            this.GetDeviceTypeAsync(null);
        }
        
        public void GetDeviceTypeAsync(object userState) {
            if ((this.GetDeviceTypeOperationCompleted == null)) {
                this.GetDeviceTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceTypeOperationCompleted);
            }
            this.InvokeAsync("GetDeviceType", new object[0], this.GetDeviceTypeOperationCompleted, userState);
        }
        
        private void OnGetDeviceTypeOperationCompleted(object arg) {
            if ((this.ao != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ao(this, new GetDeviceTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pDeviceType", IsNullable=true)]
        public DeviceType GetDeviceTypeOfIo(int iLinkNumber) {
            object[] results = this.Invoke("GetDeviceTypeOfIo", new object[] {
                    iLinkNumber});
            return ((DeviceType)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceTypeOfIo(int iLinkNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceTypeOfIo", new object[] {
                    iLinkNumber}, callback, asyncState);
        }
        
        public DeviceType EndGetDeviceTypeOfIo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceType)(results[0]));
        }
        
        public void GetDeviceTypeOfIoAsync(int iLinkNumber) {
            this.GetDeviceTypeOfIoAsync(iLinkNumber, null);
        }
        
        public void GetDeviceTypeOfIoAsync(int iLinkNumber, object userState) {
            if ((this.GetDeviceTypeOfIoOperationCompleted == null)) {
                this.GetDeviceTypeOfIoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceTypeOfIoOperationCompleted);
            }
            this.InvokeAsync("GetDeviceTypeOfIo", new object[] {
                    iLinkNumber}, this.GetDeviceTypeOfIoOperationCompleted, userState);
        }
        
        private void OnGetDeviceTypeOfIoOperationCompleted(object arg) {
            if ((this.ap != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ap(this, new GetDeviceTypeOfIoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAndRebootIo(int iLinkMask) {
            this.Invoke("UpdateAndRebootIo", new object[] {
                    iLinkMask});
        }
        
        public System.IAsyncResult BeginUpdateAndRebootIo(int iLinkMask, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAndRebootIo", new object[] {
                    iLinkMask}, callback, asyncState);
        }
        
        public void EndUpdateAndRebootIo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateAndRebootIoAsync(int iLinkMask) {
            this.UpdateAndRebootIoAsync(iLinkMask, null);
        }
        
        private void OnFPGARebootOperationCompleted(object arg) {
            if ((this.FPGARebootCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FPGARebootCompleted(this, new FPGARebootCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
