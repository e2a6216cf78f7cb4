namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public void UpdateAndRebootIoAsync(int iLinkMask, object userState) {
            if ((this.UpdateAndRebootIoOperationCompleted == null)) {
                this.UpdateAndRebootIoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAndRebootIoOperationCompleted);
            }
            this.InvokeAsync("UpdateAndRebootIo", new object[] {
                        iLinkMask}, this.UpdateAndRebootIoOperationCompleted, userState);
        }
        
        private void OnUpdateAndRebootIoOperationCompleted(object arg) {
            if ((this.aq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aq(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pDeviceLinks", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
        public DeviceLinkStatusEntry[] CheckUpdateStatus() {
            object[] results = this.Invoke("CheckUpdateStatus", new object[0]);
            return ((DeviceLinkStatusEntry[])(results[0]));
        }
        
        public System.IAsyncResult BeginCheckUpdateStatus(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckUpdateStatus", new object[0], callback, asyncState);
        }
        
        public DeviceLinkStatusEntry[] EndCheckUpdateStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceLinkStatusEntry[])(results[0]));
        }

        public void CheckUpdateStatusAsync() {
            this.CheckUpdateStatusAsync(null);
        }
        
        public void CheckUpdateStatusAsync(object userState) {
            if ((this.CheckUpdateStatusOperationCompleted == null)) {
                this.CheckUpdateStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUpdateStatusOperationCompleted);
            }
            this.InvokeAsync("CheckUpdateStatus", new object[0], this.CheckUpdateStatusOperationCompleted, userState);
        }
        
        private void OnCheckUpdateStatusOperationCompleted(object arg) {
            if ((this.ar != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ar(this, new CheckUpdateStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RebootIo(int iLinkNumber, int iSector) {
            this.Invoke("RebootIo", new object[] {
                        iLinkNumber,
                        iSector});
        }
        
        public System.IAsyncResult BeginRebootIo(int iLinkNumber, int iSector, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RebootIo", new object[] {
                        iLinkNumber,
                        iSector}, callback, asyncState);
        }
        
        public void EndRebootIo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RebootIoAsync(int iLinkNumber, int iSector) {
            this.RebootIoAsync(iLinkNumber, iSector, null);
        }
        
        public void RebootIoAsync(int iLinkNumber, int iSector, object userState) {
            if ((this.RebootIoOperationCompleted == null)) {
                this.RebootIoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootIoOperationCompleted);
            }
            this.InvokeAsync("RebootIo", new object[] {
                        iLinkNumber,
                        iSector}, this.RebootIoOperationCompleted, userState);
        }
        
        private void OnRebootIoOperationCompleted(object arg) {
            if ((this.at != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.at(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("CompleteData", IsNullable=true)]
        public CompleteData GetCompleteData() {
            object[] results = this.Invoke("GetCompleteData", new object[0]);
            return ((CompleteData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCompleteData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompleteData", new object[0], callback, asyncState);
        }
        
        public CompleteData EndGetCompleteData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CompleteData)(results[0]));
        }
        
        public void GetCompleteDataAsync() {
            this.GetCompleteDataAsync(null);
        }
        
        public void GetCompleteDataAsync(object userState) {
            if ((this.GetCompleteDataOperationCompleted == null)) {
                this.GetCompleteDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompleteDataOperationCompleted);
            }
            this.InvokeAsync("GetCompleteData", new object[0], this.GetCompleteDataOperationCompleted, userState);
        }
        
        private void OnGetCompleteDataOperationCompleted(object arg) {
            if ((this.au != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.au(this, new GetCompleteDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ScanData", IsNullable=true)]
        public ScanData GetScanData() {
            object[] results = this.Invoke("GetScanData", new object[0]);
            return ((ScanData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetScanData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanData", new object[0], callback, asyncState);
        }
        
        public ScanData EndGetScanData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ScanData)(results[0]));
        }
        
        public void GetScanDataAsync() {
            this.GetScanDataAsync(null);
        }
        
        public void GetScanDataAsync(object userState) {
            if ((this.GetScanDataOperationCompleted == null)) {
                this.GetScanDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanDataOperationCompleted);
            }
            this.InvokeAsync("GetScanData", new object[0], this.GetScanDataOperationCompleted, userState);
        }
        
        private void OnGetScanDataOperationCompleted(object arg) {
            if ((this.av != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.av(this, new GetScanDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("sReboot", IsNullable=true)]
        public string FPGAProgram([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sFileName) {
            object[] results = this.Invoke("FPGAProgram", new object[] {
                        sFileName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginFPGAProgram(string sFileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAProgram", new object[] {
                        sFileName}, callback, asyncState);
        }
        
        public string EndFPGAProgram(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void FPGAProgramAsync(string sFileName) {
            this.FPGAProgramAsync(sFileName, null);
        }
        
        public void FPGAProgramAsync(string sFileName, object userState) {
            if ((this.FPGAProgramOperationCompleted == null)) {
                this.FPGAProgramOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAProgramOperationCompleted);
            }
            this.InvokeAsync("FPGAProgram", new object[] {
                        sFileName}, this.FPGAProgramOperationCompleted, userState);
        }
        
        private void OnFPGAProgramOperationCompleted(object arg) {
            if ((this.aw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aw(this, new FPGAProgramCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetSignalSaverSOData() {
            this.Invoke("ResetSignalSaverSOData", new object[0]);
        }
        
        public System.IAsyncResult BeginResetSignalSaverSOData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetSignalSaverSOData", new object[0], callback, asyncState);
        }
        
        public void EndResetSignalSaverSOData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ResetSignalSaverSODataAsync() {
            this.ResetSignalSaverSODataAsync(null);
        }
        
        public void ResetSignalSaverSODataAsync(object userState) {
            if ((this.ResetSignalSaverSODataOperationCompleted == null)) {
                this.ResetSignalSaverSODataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetSignalSaverSODataOperationCompleted);
            }
            this.InvokeAsync("ResetSignalSaverSOData", new object[0], this.ResetSignalSaverSODataOperationCompleted, userState);
        }
        
        private void OnResetSignalSaverSODataOperationCompleted(object arg) {
            if ((this.ax != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ax(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearEventBuffer() {
            this.Invoke("ClearEventBuffer", new object[0]);
        }
        
        public System.IAsyncResult BeginClearEventBuffer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearEventBuffer", new object[0], callback, asyncState);
        }
        
        public void EndClearEventBuffer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ClearEventBufferAsync() {
            this.ClearEventBufferAsync(null);
        }
        
        public void ClearEventBufferAsync(object userState) {
            if ((this.ClearEventBufferOperationCompleted == null)) {
                this.ClearEventBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearEventBufferOperationCompleted);
            }
            this.InvokeAsync("ClearEventBuffer", new object[0], this.ClearEventBufferOperationCompleted, userState);
        }
        
        private void OnClearEventBufferOperationCompleted(object arg) {
            if ((this.ay != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ay(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pEventBuffer", IsNullable=true)]
        public EventVectorEB ReadEventBuffer(uint uiLastEventCounter, bool bDetailed) {
            object[] results = this.Invoke("ReadEventBuffer", new object[] {
                        uiLastEventCounter,
                        bDetailed});
            return ((EventVectorEB)(results[0]));
        }
        
        public System.IAsyncResult BeginReadEventBuffer(uint uiLastEventCounter, bool bDetailed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadEventBuffer", new object[] {
                        uiLastEventCounter,
                        bDetailed}, callback, asyncState);
        }
        
        public EventVectorEB EndReadEventBuffer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventVectorEB)(results[0]));
        }
        
        public void ReadEventBufferAsync(uint uiLastEventCounter, bool bDetailed) {
            this.ReadEventBufferAsync(uiLastEventCounter, bDetailed, null);
        }
        
        public void ReadEventBufferAsync(uint uiLastEventCounter, bool bDetailed, object userState) {
            if ((this.ReadEventBufferOperationCompleted == null)) {
                this.ReadEventBufferOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventBufferOperationCompleted);
            }
            this.InvokeAsync("ReadEventBuffer", new object[] {
                        uiLastEventCounter,
                        bDetailed}, this.ReadEventBufferOperationCompleted, userState);
        }
        
        private void OnReadEventBufferOperationCompleted(object arg) {
            if ((this.az != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.az(this, new ReadEventBufferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pEventBuffer", IsNullable=true)]
        public EventVectorEB ReadEventBufferV11(uint uiLastEventCounter, bool bDetailed) {
            object[] results = this.Invoke("ReadEventBufferV11", new object[] {
                        uiLastEventCounter,
                        bDetailed});
            return ((EventVectorEB)(results[0]));
        }
        
        public System.IAsyncResult BeginReadEventBufferV11(uint uiLastEventCounter, bool bDetailed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadEventBufferV11", new object[] {
                        uiLastEventCounter,
                        bDetailed}, callback, asyncState);
        }
        
        public EventVectorEB EndReadEventBufferV11(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventVectorEB)(results[0]));
        }
        
        public void ReadEventBufferV11Async(uint uiLastEventCounter, bool bDetailed) {
            this.ReadEventBufferV11Async(uiLastEventCounter, bDetailed, null);
        }
        
        public void ReadEventBufferV11Async(uint uiLastEventCounter, bool bDetailed, object userState) {
            if ((this.ReadEventBufferV11OperationCompleted == null)) {
                this.ReadEventBufferV11OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventBufferV11OperationCompleted);
            }
            this.InvokeAsync("ReadEventBufferV11", new object[] {
                        uiLastEventCounter,
                        bDetailed}, this.ReadEventBufferV11OperationCompleted, userState);
        }
        
        private void OnReadEventBufferV11OperationCompleted(object arg) {
            if ((this.ba != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ba(this, new ReadEventBufferV11CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("bNewEventsAvailable")]
        public bool NewEventsAvailable(uint uiLastEventCounter) {
            object[] results = this.Invoke("NewEventsAvailable", new object[] {
                        uiLastEventCounter});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginNewEventsAvailable(uint uiLastEventCounter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NewEventsAvailable", new object[] {
                        uiLastEventCounter}, callback, asyncState);
        }
        
        public bool EndNewEventsAvailable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void NewEventsAvailableAsync(uint uiLastEventCounter) {
            this.NewEventsAvailableAsync(uiLastEventCounter, null);
        }
        
        public void NewEventsAvailableAsync(uint uiLastEventCounter, object userState) {
            if ((this.NewEventsAvailableOperationCompleted == null)) {
                this.NewEventsAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNewEventsAvailableOperationCompleted);
            }
            this.InvokeAsync("NewEventsAvailable", new object[] {
                        uiLastEventCounter}, this.NewEventsAvailableOperationCompleted, userState);
        }
        
        private void OnNewEventsAvailableOperationCompleted(object arg) {
            if ((this.bb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bb(this, new NewEventsAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pEvents", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] ReadEventList() {
            object[] results = this.Invoke("ReadEventList", new object[0]);
            return ((EventPSE[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadEventList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadEventList", new object[0], callback, asyncState);
        }
        
        public EventPSE[] EndReadEventList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventPSE[])(results[0]));
        }
        
        public void ReadEventListAsync() {
            this.ReadEventListAsync(null);
        }
        
        public void ReadEventListAsync(object userState) {
            if ((this.ReadEventListOperationCompleted == null)) {
                this.ReadEventListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventListOperationCompleted);
            }
            this.InvokeAsync("ReadEventList", new object[0], this.ReadEventListOperationCompleted, userState);
        }
        
        private void OnReadEventListOperationCompleted(object arg) {
            if ((this.bc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bc(this, new ReadEventListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("pEvents", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        public EventPSE[] ReadEventListV11() {
            object[] results = this.Invoke("ReadEventListV11", new object[0]);
            return ((EventPSE[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadEventListV11(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadEventListV11", new object[0], callback, asyncState);
        }
        
        public EventPSE[] EndReadEventListV11(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventPSE[])(results[0]));
        }
        
        public void ReadEventListV11Async() {
            this.ReadEventListV11Async(null);
        }
        
        public void ReadEventListV11Async(object userState) {
            if ((this.ReadEventListV11OperationCompleted == null)) {
                this.ReadEventListV11OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadEventListV11OperationCompleted);
            }
            this.InvokeAsync("ReadEventListV11", new object[0], this.ReadEventListV11OperationCompleted, userState);
        }
        
        private void OnReadEventListV11OperationCompleted(object arg) {
            if ((this.bd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bd(this, new ReadEventListV11CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        [return: System.Xml.Serialization.XmlArrayAttribute("pEvents", IsNullable=true)]
        public EventPSE[] GetPendingEvents(bool bDetailed) {
            object[] results = this.Invoke("GetPendingEvents", new object[] {
                        bDetailed});
            return ((EventPSE[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPendingEvents(bool bDetailed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPendingEvents", new object[] {
                        bDetailed}, callback, asyncState);
        }
        
        public EventPSE[] EndGetPendingEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventPSE[])(results[0]));
        }
        
        public void GetPendingEventsAsync(bool bDetailed) {
            this.GetPendingEventsAsync(bDetailed, null);
        }
        
        public void GetPendingEventsAsync(bool bDetailed, object userState) {
            if ((this.GetPendingEventsOperationCompleted == null)) {
                this.GetPendingEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingEventsOperationCompleted);
            }
            this.InvokeAsync("GetPendingEvents", new object[] {
                        bDetailed}, this.GetPendingEventsOperationCompleted, userState);
        }
        
        private void OnGetPendingEventsOperationCompleted(object arg) {
            if ((this.be != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.be(this, new GetPendingEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("pEventVectorPSE")]
        [return: System.Xml.Serialization.XmlArrayAttribute("pEvents", IsNullable=true)]
        public EventPSE[] GetPendingEventsV11(bool bDetailed) {
            object[] results = this.Invoke("GetPendingEventsV11", new object[] {
                        bDetailed});
            return ((EventPSE[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPendingEventsV11(bool bDetailed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPendingEventsV11", new object[] {
                        bDetailed}, callback, asyncState);
        }
        
        public EventPSE[] EndGetPendingEventsV11(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EventPSE[])(results[0]));
        }
        
        public void GetPendingEventsV11Async(bool bDetailed) {
            this.GetPendingEventsV11Async(bDetailed, null);
        }
        
        public void GetPendingEventsV11Async(bool bDetailed, object userState) {
            if ((this.GetPendingEventsV11OperationCompleted == null)) {
                this.GetPendingEventsV11OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingEventsV11OperationCompleted);
            }
            this.InvokeAsync("GetPendingEventsV11", new object[] {
                        bDetailed}, this.GetPendingEventsV11OperationCompleted, userState);
        }
        
        private void OnGetPendingEventsV11OperationCompleted(object arg) {
            if ((this.bf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bf(this, new GetPendingEventsV11CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("iValue")]
        public int GetTransRecTriggerChannel(TransRecTriggerChannel eChannel) {
            object[] results = this.Invoke("GetTransRecTriggerChannel", new object[] {
                        eChannel});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTransRecTriggerChannel(TransRecTriggerChannel eChannel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransRecTriggerChannel", new object[] {
                        eChannel}, callback, asyncState);
        }
        
        public int EndGetTransRecTriggerChannel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void GetTransRecTriggerChannelAsync(TransRecTriggerChannel eChannel) {
            this.GetTransRecTriggerChannelAsync(eChannel, null);
        }
        
        public void GetTransRecTriggerChannelAsync(TransRecTriggerChannel eChannel, object userState) {
            if ((this.GetTransRecTriggerChannelOperationCompleted == null)) {
                this.GetTransRecTriggerChannelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransRecTriggerChannelOperationCompleted);
            }
            this.InvokeAsync("GetTransRecTriggerChannel", new object[] {
                        eChannel}, this.GetTransRecTriggerChannelOperationCompleted, userState);
        }
        
        private void OnGetTransRecTriggerChannelOperationCompleted(object arg) {
            if ((this.bg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bg(this, new GetTransRecTriggerChannelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("TransRec")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TransRec[] ListTransRecs() {
            object[] results = this.Invoke("ListTransRecs", new object[0]);
            return ((TransRec[])(results[0]));
        }
    }
}
