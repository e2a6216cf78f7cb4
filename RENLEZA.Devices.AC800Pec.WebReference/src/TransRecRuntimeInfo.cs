using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;

namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public class TransRecRuntimeInfo {
        
        private TransRecState eStateField;
        
        private uint uiRecordedSamplesField;

        /// <remarks/>
        public TransRecState eState {
            get {
                return this.eStateField;
            }
            set {
                this.eStateField = value;
            }
        }
        
        /// <remarks/>
        public uint uiRecordedSamples {
            get {
                return this.uiRecordedSamplesField;
            }
            set {
                this.uiRecordedSamplesField = value;
            }
        }
    }
}
