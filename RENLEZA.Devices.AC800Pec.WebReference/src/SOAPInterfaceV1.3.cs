/*
 * Wraps operations of a SOAP controller service in one client proxy class. Each operation comes in
 * four forms that share one wire call. A blocking method calls Invoke, a Begin/End pair uses
 * BeginInvoke and EndInvoke, and an XxxAsync method calls InvokeAsync. The XxxAsync form later
 * reports through a private OnXxxOperationCompleted method, which raises the matching XxxCompleted
 * event. The operation name passed as a string must match the name of the attributed blocking
 * method, because the base class reads the SOAP binding metadata from that method.
 */
namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class SOAPInterfaceV1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Field-like events, each typed by its own handler delegate. Each one holds null until a
        /// handler subscribes, so code that raises one must test for null first, as the
        /// OnXxxOperationCompleted methods below do for their events.
        /// </summary>
        public event ConfigureTrendRecCompletedEventHandler ConfigureTrendRecCompleted;
        
        public event ReadTrendRecCompletedEventHandler ReadTrendRecCompleted;
        
        public event ClearTrendRecCompletedEventHandler ClearTrendRecCompleted;
        
        public event FileSetReadOnlyCompletedEventHandler FileSetReadOnlyCompleted;
        
        public event FileResetReadOnlyCompletedEventHandler FileResetReadOnlyCompleted;
        
        public event FileDeleteCompletedEventHandler FileDeleteCompleted;
        
        public event GetMacAddressCompletedEventHandler GetMacAddressCompleted;
        
        public event CallPecTestFunctionCompletedEventHandler CallPecTestFunctionCompleted;
        
        public event CalibrationReadCompletedEventHandler CalibrationReadCompleted;
        
        public event CalibrationWriteCompletedEventHandler CalibrationWriteCompleted;
        
        public event FPGAMetaDataReadCompletedEventHandler FPGAMetaDataReadCompleted;
        
        public event FPGAMetaDataWriteCompletedEventHandler FPGAMetaDataWriteCompleted;
        
        /// <summary>
        /// Update and reboot report through separate events, so a handler attached to one never
        /// receives the other's completion.
        /// </summary>
        public event FPGAUpdateCompletedEventHandler FPGAUpdateCompleted;
        
        public event FPGARebootCompletedEventHandler FPGARebootCompleted;

        /// <summary>
        /// Document/literal, wrapped. The request is one GetErrorCodeValue element in the
        /// urn:pecv1-webservices namespace holding an eErrorCode child, and the return attribute
        /// maps the response's iValue child to the int result. The empty first argument sends an
        /// empty SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("iValue")]
        public int GetErrorCodeValue(ErrorCode eErrorCode) {
            // Blocks the calling thread until the response arrives. XmlSerializer writes the enum
            // argument as its member name, and a SOAP fault surfaces as a thrown SoapException
            // instead of a return value.
            object[] results = this.Invoke("GetErrorCodeValue", new object[] {
                        eErrorCode});
            // Invoke returns the return value first, followed by any out values, so index 0 is the
            // iValue element; the cast unboxes it.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking. The callback runs when the response arrives,
        /// and asyncState is exposed again as the AsyncState of the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetErrorCodeValue(ErrorCode eErrorCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetErrorCodeValue", new object[] {
                        eErrorCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult returned by BeginGetErrorCodeValue. It waits if the call has not
        /// finished and rethrows any failure of the call, such as a SOAP fault.
        /// </summary>
        public int EndGetErrorCodeValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state, so the completion event cannot tell this call apart from other
        /// null-state calls.
        /// </summary>
        public void GetErrorCodeValueAsync(ErrorCode eErrorCode) {
            this.GetErrorCodeValueAsync(eErrorCode, null);
        }
        
        /// <summary>
        /// InvokeAsync returns at once and later posts the completion through the synchronization
        /// context captured at this call, so in a UI application the event runs on the calling
        /// thread. userState comes back in the event args and identifies this call to CancelAsync.
        /// </summary>
        public void GetErrorCodeValueAsync(ErrorCode eErrorCode, object userState) {
            // The callback delegate is built on first use and reused for every later call on this
            // proxy instance, so all calls of this operation report through one handler.
            if ((this.GetErrorCodeValueOperationCompleted == null)) {
                this.GetErrorCodeValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetErrorCodeValueOperationCompleted);
            }
            this.InvokeAsync("GetErrorCodeValue", new object[] {
                        eErrorCode}, this.GetErrorCodeValueOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once per InvokeAsync call, whether it succeeded, failed or was cancelled. With no
        /// subscriber, the result and any error are dropped silently. Otherwise the base args are
        /// rewrapped into the typed args with results, error, cancel flag and user state in that
        /// order.
        /// </summary>
        private void OnGetErrorCodeValueOperationCompleted(object arg) {
            if ((this.GetErrorCodeValueCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetErrorCodeValueCompleted(this, new GetErrorCodeValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped literal binding as GetErrorCodeValue, but the request element is
        /// GetSubErrorCodeValue with an eSubErrorCode child, and the int again comes from an iValue
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("iValue")]
        public int GetSubErrorCodeValue(SubErrorCode eSubErrorCode) {
            // SubErrorCode is its own enum type, so a main error code cannot be passed here by
            // mistake without an explicit cast.
            object[] results = this.Invoke("GetSubErrorCodeValue", new object[] {
                        eSubErrorCode});
            // The response carries one value, read from index 0 and unboxed to int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// callback may be null; the caller can then poll or wait on the returned IAsyncResult
        /// before calling EndGetSubErrorCodeValue.
        /// </summary>
        public System.IAsyncResult BeginGetSubErrorCodeValue(SubErrorCode eSubErrorCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubErrorCodeValue", new object[] {
                        eSubErrorCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Calling this with a result from a different Begin method gives the wrong operation's
        /// data or fails, because only the IAsyncResult identifies the call.
        /// </summary>
        public int EndGetSubErrorCodeValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void GetSubErrorCodeValueAsync(SubErrorCode eSubErrorCode) {
            this.GetSubErrorCodeValueAsync(eSubErrorCode, null);
        }
        
        /// <summary>
        /// Shares one cached callback with every other call of this operation. Concurrent calls are
        /// told apart only by their userState values.
        /// </summary>
        public void GetSubErrorCodeValueAsync(SubErrorCode eSubErrorCode, object userState) {
            if ((this.GetSubErrorCodeValueOperationCompleted == null)) {
                this.GetSubErrorCodeValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubErrorCodeValueOperationCompleted);
            }
            this.InvokeAsync("GetSubErrorCodeValue", new object[] {
                        eSubErrorCode}, this.GetSubErrorCodeValueOperationCompleted, userState);
        }

        /// <summary>
        /// The GetSubErrorCodeValueCompleted subscribers see the int only through the typed args
        /// built from invokeArgs.Results.
        /// </summary>
        private void OnGetSubErrorCodeValueOperationCompleted(object arg) {
            if ((this.GetSubErrorCodeValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubErrorCodeValueCompleted(this, new GetSubErrorCodeValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response's ExceptionData element is deserialized by XmlSerializer into the
        /// ExceptionData type named by the return attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExceptionData")]
        public ExceptionData GetExceptionData() {
            // The operation takes no parameters, so an empty array is sent and the wrapped request
            // element has no children.
            object[] results = this.Invoke("GetExceptionData", new object[0]);
            return ((ExceptionData)(results[0]));
        }
        
        /// <summary>
        /// The Begin form has no operation arguments, only the callback and the state object.
        /// </summary>
        public System.IAsyncResult BeginGetExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExceptionData", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows a transport error or SOAP fault raised by the call here, not in
        /// BeginGetExceptionData.
        /// </summary>
        public ExceptionData EndGetExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExceptionData)(results[0]));
        }
        
        public void GetExceptionDataAsync() {
            this.GetExceptionDataAsync(null);
        }
        
        /// <summary>
        /// The no-argument request goes through the same InvokeAsync path as the operations that
        /// take parameters.
        /// </summary>
        public void GetExceptionDataAsync(object userState) {
            if ((this.GetExceptionDataOperationCompleted == null)) {
                this.GetExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetExceptionData", new object[0], this.GetExceptionDataOperationCompleted, userState);
        }

        /// <summary>
        /// The typed args wrap the same Results array, so the ExceptionData object sits at index 0.
        /// </summary>
        private void OnGetExceptionDataOperationCompleted(object arg) {
            if ((this.GetExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExceptionDataCompleted(this, new GetExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response element is GlobalIdExceptionData, mapped onto the type of the same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GlobalIdExceptionData")]
        public GlobalIdExceptionData GetGlobalIdExceptionData() {
            // Parameterless like GetExceptionData, so one request shape serves every
            // exception-data query.
            object[] results = this.Invoke("GetGlobalIdExceptionData", new object[0]);
            return ((GlobalIdExceptionData)(results[0]));
        }
        
        /// <summary>
        /// The callback and asyncState pass straight to BeginInvoke without any checks.
        /// </summary>
        public System.IAsyncResult BeginGetGlobalIdExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGlobalIdExceptionData", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// The cast fails with InvalidCastException only if the deserialized value has another
        /// type, which the return attribute's element mapping rules out for a well-formed response.
        /// </summary>
        public GlobalIdExceptionData EndGetGlobalIdExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GlobalIdExceptionData)(results[0]));
        }
        
        public void GetGlobalIdExceptionDataAsync() {
            this.GetGlobalIdExceptionDataAsync(null);
        }
        
        /// <summary>
        /// The callback field is checked and set without locking, then reused.
        /// </summary>
        public void GetGlobalIdExceptionDataAsync(object userState) {
            if ((this.GetGlobalIdExceptionDataOperationCompleted == null)) {
                this.GetGlobalIdExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGlobalIdExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetGlobalIdExceptionData", new object[0], this.GetGlobalIdExceptionDataOperationCompleted, userState);
        }

        /// <summary>
        /// The event args reach handlers with the sender set to this proxy instance.
        /// </summary>
        private void OnGetGlobalIdExceptionDataOperationCompleted(object arg) {
            if ((this.GetGlobalIdExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGlobalIdExceptionDataCompleted(this, new GetGlobalIdExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response element is ChannelExceptionData, mapped onto the type of the same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ChannelExceptionData")]
        public ChannelExceptionData GetChannelExceptionData() {
            // The object comes back exactly as the service filled it; no field is checked here.
            object[] results = this.Invoke("GetChannelExceptionData", new object[0]);
            return ((ChannelExceptionData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetChannelExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChannelExceptionData", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginGetChannelExceptionData; call it once for each Begin call.
        /// </summary>
        public ChannelExceptionData EndGetChannelExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ChannelExceptionData)(results[0]));
        }
        
        public void GetChannelExceptionDataAsync() {
            this.GetChannelExceptionDataAsync(null);
        }
        
        /// <summary>
        /// Cancelling through CancelAsync with the same userState still runs the completion
        /// handler, with Cancelled set.
        /// </summary>
        public void GetChannelExceptionDataAsync(object userState) {
            if ((this.GetChannelExceptionDataOperationCompleted == null)) {
                this.GetChannelExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChannelExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetChannelExceptionData", new object[0], this.GetChannelExceptionDataOperationCompleted, userState);
        }

        private void OnGetChannelExceptionDataOperationCompleted(object arg) {
            if ((this.GetChannelExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChannelExceptionDataCompleted(this, new GetChannelExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response element is ModeExceptionData, mapped onto the type of the same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ModeExceptionData")]
        public ModeExceptionData GetModeExceptionData() {
            // Same blocking path as the other parameterless queries; faults surface as exceptions.
            object[] results = this.Invoke("GetModeExceptionData", new object[0]);
            return ((ModeExceptionData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetModeExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetModeExceptionData", new object[0], callback, asyncState);
        }
        
        public ModeExceptionData EndGetModeExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ModeExceptionData)(results[0]));
        }
        
        public void GetModeExceptionDataAsync() {
            this.GetModeExceptionDataAsync(null);
        }
        
        /// <summary>
        /// The first async call creates the delegate, and later calls reuse it.
        /// </summary>
        public void GetModeExceptionDataAsync(object userState) {
            if ((this.GetModeExceptionDataOperationCompleted == null)) {
                this.GetModeExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModeExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetModeExceptionData", new object[0], this.GetModeExceptionDataOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetModeExceptionDataCompleted only when a handler is attached.
        /// </summary>
        private void OnGetModeExceptionDataOperationCompleted(object arg) {
            if ((this.GetModeExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetModeExceptionDataCompleted(this, new GetModeExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response element is RangeExceptionData, mapped onto the type of the same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("RangeExceptionData")]
        public RangeExceptionData GetRangeExceptionData() {
            // Parameterless query; the returned object is whatever the service put in
            // RangeExceptionData.
            object[] results = this.Invoke("GetRangeExceptionData", new object[0]);
            return ((RangeExceptionData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRangeExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRangeExceptionData", new object[0], callback, asyncState);
        }
        
        public RangeExceptionData EndGetRangeExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RangeExceptionData)(results[0]));
        }
        
        public void GetRangeExceptionDataAsync() {
            this.GetRangeExceptionDataAsync(null);
        }
        
        /// <summary>
        /// Completion arrives through OnGetRangeExceptionDataOperationCompleted on the context
        /// captured here.
        /// </summary>
        public void GetRangeExceptionDataAsync(object userState) {
            if ((this.GetRangeExceptionDataOperationCompleted == null)) {
                this.GetRangeExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRangeExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetRangeExceptionData", new object[0], this.GetRangeExceptionDataOperationCompleted, userState);
        }

        private void OnGetRangeExceptionDataOperationCompleted(object arg) {
            if ((this.GetRangeExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRangeExceptionDataCompleted(this, new GetRangeExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response element is TypeExceptionData, mapped onto the type of the same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:pecv1-webservices", ResponseNamespace="urn:pecv1-webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TypeExceptionData")]
        public TypeExceptionData GetTypeExceptionData() {
            // Blocking call with an empty parameter array, as for the other exception-data
            // queries.
            object[] results = this.Invoke("GetTypeExceptionData", new object[0]);
            return ((TypeExceptionData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTypeExceptionData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTypeExceptionData", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the call begun by BeginGetTypeExceptionData.
        /// </summary>
        public TypeExceptionData EndGetTypeExceptionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TypeExceptionData)(results[0]));
        }
        
        public void GetTypeExceptionDataAsync() {
            this.GetTypeExceptionDataAsync(null);
        }
        
        /// <summary>
        /// Queries that are started in turn may complete in any order, so handlers should read
        /// UserState rather than assume order.
        /// </summary>
        public void GetTypeExceptionDataAsync(object userState) {
            if ((this.GetTypeExceptionDataOperationCompleted == null)) {
                this.GetTypeExceptionDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTypeExceptionDataOperationCompleted);
            }
            this.InvokeAsync("GetTypeExceptionData", new object[0], this.GetTypeExceptionDataOperationCompleted, userState);
        }

        /// <summary>
        /// The last completion handler follows the same rule: no subscriber means the result is
        /// discarded.
        /// </summary>
        private void OnGetTypeExceptionDataOperationCompleted(object arg) {
            if ((this.GetTypeExceptionDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTypeExceptionDataCompleted(this, new GetTypeExceptionDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
