namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginListTrendRecs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListTrendRecs", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public TrendRec[] EndListTrendRecs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrendRec[])(results[0]));
        }
        
        /// <remarks/>
        public void ListTrendRecsAsync() {
            this.ListTrendRecsAsync(null);
        }
        
        /// <remarks/>
        public void ListTrendRecsAsync(object userState) {
            if ((this.ListTrendRecsOperationCompleted == null)) {
                this.ListTrendRecsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListTrendRecsOperationCompleted);
            }
            this.InvokeAsync("ListTrendRecs", new object[0], this.ListTrendRecsOperationCompleted, userState);
        }
        
        private void OnListTrendRecsOperationCompleted(object arg) {
            if ((this.bv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bv(this, new ListTrendRecsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureTrendRec(uint uiRecorderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TrendRecConfig Config) {
            this.Invoke("ConfigureTrendRec", new object[] {
                        uiRecorderId,
                        Config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureTrendRec(uint uiRecorderId, TrendRecConfig Config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureTrendRec", new object[] {
                        uiRecorderId,
                        Config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureTrendRec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureTrendRecAsync(uint uiRecorderId, TrendRecConfig Config) {
            this.ConfigureTrendRecAsync(uiRecorderId, Config, null);
        }
        
        /// <remarks/>
        public void ConfigureTrendRecAsync(uint uiRecorderId, TrendRecConfig Config, object userState) {
            if ((this.ConfigureTrendRecOperationCompleted == null)) {
                this.ConfigureTrendRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureTrendRecOperationCompleted);
            }
            this.InvokeAsync("ConfigureTrendRec", new object[] {
                        uiRecorderId,
                        Config}, this.ConfigureTrendRecOperationCompleted, userState);
        }
        
        private void OnConfigureTrendRecOperationCompleted(object arg) {
            if ((this.ConfigureTrendRecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureTrendRecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TrendRecRecord")]
        public TrendRecRecord ReadTrendRec(uint uiRecorderId, uint uiPrevBufferNumber) {
            object[] results = this.Invoke("ReadTrendRec", new object[] {
                        uiRecorderId,
                        uiPrevBufferNumber});
            return ((TrendRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadTrendRec(uint uiRecorderId, uint uiPrevBufferNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadTrendRec", new object[] {
                        uiRecorderId,
                        uiPrevBufferNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public TrendRecRecord EndReadTrendRec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TrendRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public void ReadTrendRecAsync(uint uiRecorderId, uint uiPrevBufferNumber) {
            this.ReadTrendRecAsync(uiRecorderId, uiPrevBufferNumber, null);
        }
        
        /// <remarks/>
        public void ReadTrendRecAsync(uint uiRecorderId, uint uiPrevBufferNumber, object userState) {
            if ((this.ReadTrendRecOperationCompleted == null)) {
                this.ReadTrendRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadTrendRecOperationCompleted);
            }
            this.InvokeAsync("ReadTrendRec", new object[] {
                        uiRecorderId,
                        uiPrevBufferNumber}, this.ReadTrendRecOperationCompleted, userState);
        }
        
        private void OnReadTrendRecOperationCompleted(object arg) {
            if ((this.ReadTrendRecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadTrendRecCompleted(this, new ReadTrendRecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearTrendRec(uint uiRecorderId) {
            this.Invoke("ClearTrendRec", new object[] {
                        uiRecorderId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearTrendRec(uint uiRecorderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearTrendRec", new object[] {
                        uiRecorderId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearTrendRec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearTrendRecAsync(uint uiRecorderId) {
            this.ClearTrendRecAsync(uiRecorderId, null);
        }
        
        /// <remarks/>
        public void ClearTrendRecAsync(uint uiRecorderId, object userState) {
            if ((this.ClearTrendRecOperationCompleted == null)) {
                this.ClearTrendRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearTrendRecOperationCompleted);
            }
            this.InvokeAsync("ClearTrendRec", new object[] {
                        uiRecorderId}, this.ClearTrendRecOperationCompleted, userState);
        }
        
        private void OnClearTrendRecOperationCompleted(object arg) {
            if ((this.ClearTrendRecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearTrendRecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public int FileSetReadOnly([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath) {
            object[] results = this.Invoke("FileSetReadOnly", new object[] {
                        filepath});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFileSetReadOnly(string filepath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FileSetReadOnly", new object[] {
                        filepath}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFileSetReadOnly(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void FileSetReadOnlyAsync(string filepath) {
            this.FileSetReadOnlyAsync(filepath, null);
        }
        
        /// <remarks/>
        public void FileSetReadOnlyAsync(string filepath, object userState) {
            if ((this.FileSetReadOnlyOperationCompleted == null)) {
                this.FileSetReadOnlyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFileSetReadOnlyOperationCompleted);
            }
            this.InvokeAsync("FileSetReadOnly", new object[] {
                        filepath}, this.FileSetReadOnlyOperationCompleted, userState);
        }
        
        private void OnFileSetReadOnlyOperationCompleted(object arg) {
            if ((this.FileSetReadOnlyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FileSetReadOnlyCompleted(this, new FileSetReadOnlyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public int FileResetReadOnly([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath) {
            object[] results = this.Invoke("FileResetReadOnly", new object[] {
                        filepath});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFileResetReadOnly(string filepath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FileResetReadOnly", new object[] {
                        filepath}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFileResetReadOnly(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void FileResetReadOnlyAsync(string filepath) {
            this.FileResetReadOnlyAsync(filepath, null);
        }
        
        /// <remarks/>
        public void FileResetReadOnlyAsync(string filepath, object userState) {
            if ((this.FileResetReadOnlyOperationCompleted == null)) {
                this.FileResetReadOnlyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFileResetReadOnlyOperationCompleted);
            }
            this.InvokeAsync("FileResetReadOnly", new object[] {
                        filepath}, this.FileResetReadOnlyOperationCompleted, userState);
        }
        
        private void OnFileResetReadOnlyOperationCompleted(object arg) {
            if ((this.FileResetReadOnlyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FileResetReadOnlyCompleted(this, new FileResetReadOnlyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public int FileDelete([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath) {
            object[] results = this.Invoke("FileDelete", new object[] {
                        filepath});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFileDelete(string filepath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FileDelete", new object[] {
                        filepath}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFileDelete(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void FileDeleteAsync(string filepath) {
            this.FileDeleteAsync(filepath, null);
        }
        
        /// <remarks/>
        public void FileDeleteAsync(string filepath, object userState) {
            if ((this.FileDeleteOperationCompleted == null)) {
                this.FileDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFileDeleteOperationCompleted);
            }
            this.InvokeAsync("FileDelete", new object[] {
                        filepath}, this.FileDeleteOperationCompleted, userState);
        }
        
        private void OnFileDeleteOperationCompleted(object arg) {
            if ((this.FileDeleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FileDeleteCompleted(this, new FileDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Mac", IsNullable=true)]
        public string GetMacAddress() {
            object[] results = this.Invoke("GetMacAddress", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMacAddress(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMacAddress", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetMacAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetMacAddressAsync() {
            this.GetMacAddressAsync(null);
        }
        
        /// <remarks/>
        public void GetMacAddressAsync(object userState) {
            if ((this.GetMacAddressOperationCompleted == null)) {
                this.GetMacAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMacAddressOperationCompleted);
            }
            this.InvokeAsync("GetMacAddress", new object[0], this.GetMacAddressOperationCompleted, userState);
        }
        
        private void OnGetMacAddressOperationCompleted(object arg) {
            if ((this.GetMacAddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMacAddressCompleted(this, new GetMacAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnData")]
        public TestFunctionData CallPecTestFunction([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string functionName, int param) {
            object[] results = this.Invoke("CallPecTestFunction", new object[] {
                        functionName,
                        param});
            return ((TestFunctionData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCallPecTestFunction(string functionName, int param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CallPecTestFunction", new object[] {
                        functionName,
                        param}, callback, asyncState);
        }
        
        /// <remarks/>
        public TestFunctionData EndCallPecTestFunction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TestFunctionData)(results[0]));
        }
        
        /// <remarks/>
        public void CallPecTestFunctionAsync(string functionName, int param) {
            this.CallPecTestFunctionAsync(functionName, param, null);
        }
        
        /// <remarks/>
        public void CallPecTestFunctionAsync(string functionName, int param, object userState) {
            if ((this.CallPecTestFunctionOperationCompleted == null)) {
                this.CallPecTestFunctionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallPecTestFunctionOperationCompleted);
            }
            this.InvokeAsync("CallPecTestFunction", new object[] {
                        functionName,
                        param}, this.CallPecTestFunctionOperationCompleted, userState);
        }
        
        private void OnCallPecTestFunctionOperationCompleted(object arg) {
            if ((this.CallPecTestFunctionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallPecTestFunctionCompleted(this, new CallPecTestFunctionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("CalibrationData")]
        public CalibrationData CalibrationRead(int link, int analogChannel) {
            object[] results = this.Invoke("CalibrationRead", new object[] {
                        link,
                        analogChannel});
            return ((CalibrationData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCalibrationRead(int link, int analogChannel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CalibrationRead", new object[] {
                        link,
                        analogChannel}, callback, asyncState);
        }
        
        /// <remarks/>
        public CalibrationData EndCalibrationRead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CalibrationData)(results[0]));
        }
        
        /// <remarks/>
        public void CalibrationReadAsync(int link, int analogChannel) {
            this.CalibrationReadAsync(link, analogChannel, null);
        }
        
        /// <remarks/>
        public void CalibrationReadAsync(int link, int analogChannel, object userState) {
            if ((this.CalibrationReadOperationCompleted == null)) {
                this.CalibrationReadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalibrationReadOperationCompleted);
            }
            this.InvokeAsync("CalibrationRead", new object[] {
                        link,
                        analogChannel}, this.CalibrationReadOperationCompleted, userState);
        }
        
        private void OnCalibrationReadOperationCompleted(object arg) {
            if ((this.CalibrationReadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalibrationReadCompleted(this, new CalibrationReadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public FctFunctionResult CalibrationWrite(int link, int analogChannel, ushort offset, ushort gain) {
            object[] results = this.Invoke("CalibrationWrite", new object[] {
                        link,
                        analogChannel,
                        offset,
                        gain});
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCalibrationWrite(int link, int analogChannel, ushort offset, ushort gain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CalibrationWrite", new object[] {
                        link,
                        analogChannel,
                        offset,
                        gain}, callback, asyncState);
        }
        
        /// <remarks/>
        public FctFunctionResult EndCalibrationWrite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public void CalibrationWriteAsync(int link, int analogChannel, ushort offset, ushort gain) {
            this.CalibrationWriteAsync(link, analogChannel, offset, gain, null);
        }
        
        /// <remarks/>
        public void CalibrationWriteAsync(int link, int analogChannel, ushort offset, ushort gain, object userState) {
            if ((this.CalibrationWriteOperationCompleted == null)) {
                this.CalibrationWriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalibrationWriteOperationCompleted);
            }
            this.InvokeAsync("CalibrationWrite", new object[] {
                        link,
                        analogChannel,
                        offset,
                        gain}, this.CalibrationWriteOperationCompleted, userState);
        }
        
        private void OnCalibrationWriteOperationCompleted(object arg) {
            if ((this.CalibrationWriteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalibrationWriteCompleted(this, new CalibrationWriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public FctFunctionResult FPGAMetaDataRead([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath, int link) {
            object[] results = this.Invoke("FPGAMetaDataRead", new object[] {
                        filepath,
                        link});
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFPGAMetaDataRead(string filepath, int link, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAMetaDataRead", new object[] {
                        filepath,
                        link}, callback, asyncState);
        }
        
        /// <remarks/>
        public FctFunctionResult EndFPGAMetaDataRead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public void FPGAMetaDataReadAsync(string filepath, int link) {
            this.FPGAMetaDataReadAsync(filepath, link, null);
        }
        
        /// <remarks/>
        public void FPGAMetaDataReadAsync(string filepath, int link, object userState) {
            if ((this.FPGAMetaDataReadOperationCompleted == null)) {
                this.FPGAMetaDataReadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAMetaDataReadOperationCompleted);
            }
            this.InvokeAsync("FPGAMetaDataRead", new object[] {
                        filepath,
                        link}, this.FPGAMetaDataReadOperationCompleted, userState);
        }
        
        private void OnFPGAMetaDataReadOperationCompleted(object arg) {
            if ((this.FPGAMetaDataReadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FPGAMetaDataReadCompleted(this, new FPGAMetaDataReadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public FctFunctionResult FPGAMetaDataWrite([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath, int link) {
            object[] results = this.Invoke("FPGAMetaDataWrite", new object[] {
                        filepath,
                        link});
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFPGAMetaDataWrite(string filepath, int link, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAMetaDataWrite", new object[] {
                        filepath,
                        link}, callback, asyncState);
        }
        
        /// <remarks/>
        public FctFunctionResult EndFPGAMetaDataWrite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public void FPGAMetaDataWriteAsync(string filepath, int link) {
            this.FPGAMetaDataWriteAsync(filepath, link, null);
        }
        
        /// <remarks/>
        public void FPGAMetaDataWriteAsync(string filepath, int link, object userState) {
            if ((this.FPGAMetaDataWriteOperationCompleted == null)) {
                this.FPGAMetaDataWriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAMetaDataWriteOperationCompleted);
            }
            this.InvokeAsync("FPGAMetaDataWrite", new object[] {
                        filepath,
                        link}, this.FPGAMetaDataWriteOperationCompleted, userState);
        }
        
        private void OnFPGAMetaDataWriteOperationCompleted(object arg) {
            if ((this.FPGAMetaDataWriteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FPGAMetaDataWriteCompleted(this, new FPGAMetaDataWriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public FctFunctionResult FPGAUpdate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filepath, int link, int fpgaConf) {
            object[] results = this.Invoke("FPGAUpdate", new object[] {
                        filepath,
                        link,
                        fpgaConf});
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFPGAUpdate(string filepath, int link, int fpgaConf, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAUpdate", new object[] {
                        filepath,
                        link,
                        fpgaConf}, callback, asyncState);
        }
        
        /// <remarks/>
        public FctFunctionResult EndFPGAUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public void FPGAUpdateAsync(string filepath, int link, int fpgaConf) {
            this.FPGAUpdateAsync(filepath, link, fpgaConf, null);
        }
        
        /// <remarks/>
        public void FPGAUpdateAsync(string filepath, int link, int fpgaConf, object userState) {
            if ((this.FPGAUpdateOperationCompleted == null)) {
                this.FPGAUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGAUpdateOperationCompleted);
            }
            this.InvokeAsync("FPGAUpdate", new object[] {
                        filepath,
                        link,
                        fpgaConf}, this.FPGAUpdateOperationCompleted, userState);
        }
        
        private void OnFPGAUpdateOperationCompleted(object arg) {
            if ((this.FPGAUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FPGAUpdateCompleted(this, new FPGAUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnStatus")]
        public FctFunctionResult FPGAReboot(int link, int fpgaConf) {
            object[] results = this.Invoke("FPGAReboot", new object[] {
                        link,
                        fpgaConf});
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFPGAReboot(int link, int fpgaConf, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FPGAReboot", new object[] {
                        link,
                        fpgaConf}, callback, asyncState);
        }
        
        /// <remarks/>
        public FctFunctionResult EndFPGAReboot(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FctFunctionResult)(results[0]));
        }
        
        /// <remarks/>
        public void FPGARebootAsync(int link, int fpgaConf) {
            this.FPGARebootAsync(link, fpgaConf, null);
        }
        
        /// <remarks/>
        public void FPGARebootAsync(int link, int fpgaConf, object userState) {
            if ((this.FPGARebootOperationCompleted == null)) {
                this.FPGARebootOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFPGARebootOperationCompleted);
            }
            this.InvokeAsync("FPGAReboot", new object[] {
                        link,
                        fpgaConf}, this.FPGARebootOperationCompleted, userState);
        }
    }
}
