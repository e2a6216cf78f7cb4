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
        public System.IAsyncResult BeginListTransRecs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListTransRecs", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public TransRec[] EndListTransRecs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransRec[])(results[0]));
        }
        
        /// <remarks/>
        public void ListTransRecsAsync() {
            this.ListTransRecsAsync(null);
        }
        
        /// <remarks/>
        public void ListTransRecsAsync(object userState) {
            if ((this.ListTransRecsOperationCompleted == null)) {
                this.ListTransRecsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListTransRecsOperationCompleted);
            }
            this.InvokeAsync("ListTransRecs", new object[0], this.ListTransRecsOperationCompleted, userState);
        }
        
        private void OnListTransRecsOperationCompleted(object arg) {
            if ((this.bh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bh(this, new ListTransRecsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureTransRecStd(uint uiRecorderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TransRecConfigStd ConfigStd) {
            this.Invoke("ConfigureTransRecStd", new object[] {
                        uiRecorderId,
                        ConfigStd});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureTransRecStd(uint uiRecorderId, TransRecConfigStd ConfigStd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureTransRecStd", new object[] {
                        uiRecorderId,
                        ConfigStd}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureTransRecStd(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureTransRecStdAsync(uint uiRecorderId, TransRecConfigStd ConfigStd) {
            this.ConfigureTransRecStdAsync(uiRecorderId, ConfigStd, null);
        }
        
        /// <remarks/>
        public void ConfigureTransRecStdAsync(uint uiRecorderId, TransRecConfigStd ConfigStd, object userState) {
            if ((this.ConfigureTransRecStdOperationCompleted == null)) {
                this.ConfigureTransRecStdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureTransRecStdOperationCompleted);
            }
            this.InvokeAsync("ConfigureTransRecStd", new object[] {
                        uiRecorderId,
                        ConfigStd}, this.ConfigureTransRecStdOperationCompleted, userState);
        }
        
        private void OnConfigureTransRecStdOperationCompleted(object arg) {
            if ((this.bi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bi(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureTransRecCfg(uint uiRecorderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] TransRecConfigCfg ConfigCfg) {
            this.Invoke("ConfigureTransRecCfg", new object[] {
                        uiRecorderId,
                        ConfigCfg});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureTransRecCfg(uint uiRecorderId, TransRecConfigCfg ConfigCfg, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureTransRecCfg", new object[] {
                        uiRecorderId,
                        ConfigCfg}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureTransRecCfg(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureTransRecCfgAsync(uint uiRecorderId, TransRecConfigCfg ConfigCfg) {
            this.ConfigureTransRecCfgAsync(uiRecorderId, ConfigCfg, null);
        }
        
        /// <remarks/>
        public void ConfigureTransRecCfgAsync(uint uiRecorderId, TransRecConfigCfg ConfigCfg, object userState) {
            if ((this.ConfigureTransRecCfgOperationCompleted == null)) {
                this.ConfigureTransRecCfgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureTransRecCfgOperationCompleted);
            }
            this.InvokeAsync("ConfigureTransRecCfg", new object[] {
                        uiRecorderId,
                        ConfigCfg}, this.ConfigureTransRecCfgOperationCompleted, userState);
        }
        
        private void OnConfigureTransRecCfgOperationCompleted(object arg) {
            if ((this.bj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bj(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TransRecRecordRam")]
        public TransRecRecord ReadTransRecRam(uint uiRecorderId) {
            object[] results = this.Invoke("ReadTransRecRam", new object[] {
                        uiRecorderId});
            return ((TransRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadTransRecRam(uint uiRecorderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadTransRecRam", new object[] {
                        uiRecorderId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TransRecRecord EndReadTransRecRam(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public void ReadTransRecRamAsync(uint uiRecorderId) {
            this.ReadTransRecRamAsync(uiRecorderId, null);
        }
        
        /// <remarks/>
        public void ReadTransRecRamAsync(uint uiRecorderId, object userState) {
            if ((this.ReadTransRecRamOperationCompleted == null)) {
                this.ReadTransRecRamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadTransRecRamOperationCompleted);
            }
            this.InvokeAsync("ReadTransRecRam", new object[] {
                        uiRecorderId}, this.ReadTransRecRamOperationCompleted, userState);
        }
        
        private void OnReadTransRecRamOperationCompleted(object arg) {
            if ((this.bk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bk(this, new ReadTransRecRamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TransRecRecordFile")]
        public TransRecRecord ReadTransRecFile(uint uiRecorderId, uint uiFileNumber) {
            object[] results = this.Invoke("ReadTransRecFile", new object[] {
                        uiRecorderId,
                        uiFileNumber});
            return ((TransRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadTransRecFile(uint uiRecorderId, uint uiFileNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadTransRecFile", new object[] {
                        uiRecorderId,
                        uiFileNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public TransRecRecord EndReadTransRecFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransRecRecord)(results[0]));
        }
        
        /// <remarks/>
        public void ReadTransRecFileAsync(uint uiRecorderId, uint uiFileNumber) {
            this.ReadTransRecFileAsync(uiRecorderId, uiFileNumber, null);
        }
        
        /// <remarks/>
        public void ReadTransRecFileAsync(uint uiRecorderId, uint uiFileNumber, object userState) {
            if ((this.ReadTransRecFileOperationCompleted == null)) {
                this.ReadTransRecFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadTransRecFileOperationCompleted);
            }
            this.InvokeAsync("ReadTransRecFile", new object[] {
                        uiRecorderId,
                        uiFileNumber}, this.ReadTransRecFileOperationCompleted, userState);
        }
        
        private void OnReadTransRecFileOperationCompleted(object arg) {
            if ((this.bl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bl(this, new ReadTransRecFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearTransRec(uint uiRecorderId) {
            this.Invoke("ClearTransRec", new object[] {
                        uiRecorderId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearTransRec(uint uiRecorderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearTransRec", new object[] {
                        uiRecorderId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearTransRec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearTransRecAsync(uint uiRecorderId) {
            this.ClearTransRecAsync(uiRecorderId, null);
        }
        
        /// <remarks/>
        public void ClearTransRecAsync(uint uiRecorderId, object userState) {
            if ((this.ClearTransRecOperationCompleted == null)) {
                this.ClearTransRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearTransRecOperationCompleted);
            }
            this.InvokeAsync("ClearTransRec", new object[] {
                        uiRecorderId}, this.ClearTransRecOperationCompleted, userState);
        }
        
        private void OnClearTransRecOperationCompleted(object arg) {
            if ((this.bm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bm(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("uiNumDeletedFiles")]
        public uint DeleteTransRecFiles() {
            object[] results = this.Invoke("DeleteTransRecFiles", new object[0]);
            return ((uint)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteTransRecFiles(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteTransRecFiles", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public uint EndDeleteTransRecFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((uint)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteTransRecFilesAsync() {
            this.DeleteTransRecFilesAsync(null);
        }
        
        /// <remarks/>
        public void DeleteTransRecFilesAsync(object userState) {
            if ((this.DeleteTransRecFilesOperationCompleted == null)) {
                this.DeleteTransRecFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteTransRecFilesOperationCompleted);
            }
            this.InvokeAsync("DeleteTransRecFiles", new object[0], this.DeleteTransRecFilesOperationCompleted, userState);
        }
        
        private void OnDeleteTransRecFilesOperationCompleted(object arg) {
            if ((this.bn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bn(this, new DeleteTransRecFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TriggerTransRec(uint uiRecorderId) {
            this.Invoke("TriggerTransRec", new object[] {
                        uiRecorderId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTriggerTransRec(uint uiRecorderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TriggerTransRec", new object[] {
                        uiRecorderId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndTriggerTransRec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void TriggerTransRecAsync(uint uiRecorderId) {
            this.TriggerTransRecAsync(uiRecorderId, null);
        }
        
        /// <remarks/>
        public void TriggerTransRecAsync(uint uiRecorderId, object userState) {
            if ((this.TriggerTransRecOperationCompleted == null)) {
                this.TriggerTransRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTriggerTransRecOperationCompleted);
            }
            this.InvokeAsync("TriggerTransRec", new object[] {
                        uiRecorderId}, this.TriggerTransRecOperationCompleted, userState);
        }
        
        private void OnTriggerTransRecOperationCompleted(object arg) {
            if ((this.bo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bo(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelTransRec(uint uiRecorderId) {
            this.Invoke("CancelTransRec", new object[] {
                        uiRecorderId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCancelTransRec(uint uiRecorderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelTransRec", new object[] {
                        uiRecorderId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCancelTransRec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CancelTransRecAsync(uint uiRecorderId) {
            this.CancelTransRecAsync(uiRecorderId, null);
        }
        
        /// <remarks/>
        public void CancelTransRecAsync(uint uiRecorderId, object userState) {
            if ((this.CancelTransRecOperationCompleted == null)) {
                this.CancelTransRecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelTransRecOperationCompleted);
            }
            this.InvokeAsync("CancelTransRec", new object[] {
                        uiRecorderId}, this.CancelTransRecOperationCompleted, userState);
        }
        
        private void OnCancelTransRecOperationCompleted(object arg) {
            if ((this.bp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bp(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("dTimestamp")]
        public double GetSignalValues([System.Xml.Serialization.XmlArrayItemAttribute("SigIds", IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] uint[] sigReadIds, bool bSigColdRetain, [System.Xml.Serialization.XmlArrayItemAttribute("SigBaseInfo", IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] out BaseSignalInfo[] sigReadData) {
            object[] results = this.Invoke("GetSignalValues", new object[] {
                        sigReadIds,
                        bSigColdRetain});
            sigReadData = ((BaseSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSignalValues(uint[] sigReadIds, bool bSigColdRetain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSignalValues", new object[] {
                        sigReadIds,
                        bSigColdRetain}, callback, asyncState);
        }
        
        /// <remarks/>
        public double EndGetSignalValues(System.IAsyncResult asyncResult, out BaseSignalInfo[] sigReadData) {
            object[] results = this.EndInvoke(asyncResult);
            sigReadData = ((BaseSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void GetSignalValuesAsync(uint[] sigReadIds, bool bSigColdRetain) {
            this.GetSignalValuesAsync(sigReadIds, bSigColdRetain, null);
        }
        
        /// <remarks/>
        public void GetSignalValuesAsync(uint[] sigReadIds, bool bSigColdRetain, object userState) {
            if ((this.GetSignalValuesOperationCompleted == null)) {
                this.GetSignalValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSignalValuesOperationCompleted);
            }
            this.InvokeAsync("GetSignalValues", new object[] {
                        sigReadIds,
                        bSigColdRetain}, this.GetSignalValuesOperationCompleted, userState);
        }
        
        private void OnGetSignalValuesOperationCompleted(object arg) {
            if ((this.bq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bq(this, new GetSignalValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("dTimestamp")]
        public double GetSignalValuesShort([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("SigId", IsNullable=false)] uint[] sigShortIds, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("SigShortInfo", IsNullable=false)] out ShortSignalInfo[] sigReadShortData) {
            object[] results = this.Invoke("GetSignalValuesShort", new object[] {
                        sigShortIds});
            sigReadShortData = ((ShortSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSignalValuesShort(uint[] sigShortIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSignalValuesShort", new object[] {
                        sigShortIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public double EndGetSignalValuesShort(System.IAsyncResult asyncResult, out ShortSignalInfo[] sigReadShortData) {
            object[] results = this.EndInvoke(asyncResult);
            sigReadShortData = ((ShortSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void GetSignalValuesShortAsync(uint[] sigShortIds) {
            this.GetSignalValuesShortAsync(sigShortIds, null);
        }
        
        /// <remarks/>
        public void GetSignalValuesShortAsync(uint[] sigShortIds, object userState) {
            if ((this.GetSignalValuesShortOperationCompleted == null)) {
                this.GetSignalValuesShortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSignalValuesShortOperationCompleted);
            }
            this.InvokeAsync("GetSignalValuesShort", new object[] {
                        sigShortIds}, this.GetSignalValuesShortOperationCompleted, userState);
        }
        
        private void OnGetSignalValuesShortOperationCompleted(object arg) {
            if ((this.br != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.br(this, new GetSignalValuesShortCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("dTimestamp")]
        public double GetAllSignals(bool bSigInputSignals, uint uiSigStartSignalId, out bool bInputSignals, [System.Xml.Serialization.XmlArrayItemAttribute("SigFullInfo", IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] out FullSignalInfo[] sigData, out bool bMoreSignalsAvailable) {
            object[] results = this.Invoke("GetAllSignals", new object[] {
                        bSigInputSignals,
                        uiSigStartSignalId});
            bInputSignals = ((bool)(results[1]));
            sigData = ((FullSignalInfo[])(results[2]));
            bMoreSignalsAvailable = ((bool)(results[3]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllSignals(bool bSigInputSignals, uint uiSigStartSignalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllSignals", new object[] {
                        bSigInputSignals,
                        uiSigStartSignalId}, callback, asyncState);
        }
        
        /// <remarks/>
        public double EndGetAllSignals(System.IAsyncResult asyncResult, out bool bInputSignals, out FullSignalInfo[] sigData, out bool bMoreSignalsAvailable) {
            object[] results = this.EndInvoke(asyncResult);
            bInputSignals = ((bool)(results[1]));
            sigData = ((FullSignalInfo[])(results[2]));
            bMoreSignalsAvailable = ((bool)(results[3]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllSignalsAsync(bool bSigInputSignals, uint uiSigStartSignalId) {
            this.GetAllSignalsAsync(bSigInputSignals, uiSigStartSignalId, null);
        }
        
        /// <remarks/>
        public void GetAllSignalsAsync(bool bSigInputSignals, uint uiSigStartSignalId, object userState) {
            if ((this.GetAllSignalsOperationCompleted == null)) {
                this.GetAllSignalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSignalsOperationCompleted);
            }
            this.InvokeAsync("GetAllSignals", new object[] {
                        bSigInputSignals,
                        uiSigStartSignalId}, this.GetAllSignalsOperationCompleted, userState);
        }
        
        private void OnGetAllSignalsOperationCompleted(object arg) {
            if ((this.bs != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bs(this, new GetAllSignalsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("bSigStoreSuccess")]
        public bool StoreSignals() {
            object[] results = this.Invoke("StoreSignals", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStoreSignals(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StoreSignals", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndStoreSignals(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void StoreSignalsAsync() {
            this.StoreSignalsAsync(null);
        }
        
        /// <remarks/>
        public void StoreSignalsAsync(object userState) {
            if ((this.StoreSignalsOperationCompleted == null)) {
                this.StoreSignalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoreSignalsOperationCompleted);
            }
            this.InvokeAsync("StoreSignals", new object[0], this.StoreSignalsOperationCompleted, userState);
        }
        
        private void OnStoreSignalsOperationCompleted(object arg) {
            if ((this.bt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bt(this, new StoreSignalsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("dTimestamp")]
        public double SetSignalValues([System.Xml.Serialization.XmlArrayItemAttribute("SigBaseInfo", IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] BaseSignalInfo[] sigWriteData, [System.Xml.Serialization.XmlArrayAttribute("sigWriteData", IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("SigWriteInfo", IsNullable=false)] out WriteSignalInfo[] sigWriteData1) {
            object[] results = this.Invoke("SetSignalValues", new object[] {
                        sigWriteData});
            sigWriteData1 = ((WriteSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetSignalValues(BaseSignalInfo[] sigWriteData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSignalValues", new object[] {
                        sigWriteData}, callback, asyncState);
        }
        
        /// <remarks/>
        public double EndSetSignalValues(System.IAsyncResult asyncResult, out WriteSignalInfo[] sigWriteData1) {
            object[] results = this.EndInvoke(asyncResult);
            sigWriteData1 = ((WriteSignalInfo[])(results[1]));
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void SetSignalValuesAsync(BaseSignalInfo[] sigWriteData) {
            this.SetSignalValuesAsync(sigWriteData, null);
        }
        
        /// <remarks/>
        public void SetSignalValuesAsync(BaseSignalInfo[] sigWriteData, object userState) {
            if ((this.SetSignalValuesOperationCompleted == null)) {
                this.SetSignalValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSignalValuesOperationCompleted);
            }
            this.InvokeAsync("SetSignalValues", new object[] {
                        sigWriteData}, this.SetSignalValuesOperationCompleted, userState);
        }
        
        private void OnSetSignalValuesOperationCompleted(object arg) {
            if ((this.bu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bu(this, new SetSignalValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("TrendRec")]
        public TrendRec[] ListTrendRecs() {
            object[] results = this.Invoke("ListTrendRecs", new object[0]);
            return ((TrendRec[])(results[0]));
        }
    }
}
