using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1 {

    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public class TransRecConfigCfg : TransRecConfigStd {
        
        private TransRecSignalConfigShort[] triggerConfigField;
        
        private TransRecSignalConfigShort[] signalConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TriggerConfig")]
        public TransRecSignalConfigShort[] TriggerConfig {
            get {
                return this.triggerConfigField;
            }
            set {
                this.triggerConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SignalConfig")]
        public TransRecSignalConfigShort[] SignalConfig {
            get {
                return this.signalConfigField;
            }
            set {
                this.signalConfigField = value;
            }
        }
    }
}
