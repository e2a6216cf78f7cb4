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
    public class TransRecStaticConfig {
        
        private uint uiRecorderIdField;
        
        private string sRecorderNameField;
        
        private TransRecMode eRecorderModeField;
        
        private uint uiMaxNumSamplesField;
        
        private uint uiMaxNumInputsField;
        
        private uint uiDataTypeSizeField;
        
        private bool bWriteToFileField;
        
        private uint uiRecorderSampleTimeField;

        /// <remarks/>
        public uint uiRecorderId {
            get {
                return this.uiRecorderIdField;
            }
            set {
                this.uiRecorderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRecorderName {
            get {
                return this.sRecorderNameField;
            }
            set {
                this.sRecorderNameField = value;
            }
        }
        
        /// <remarks/>
        public TransRecMode eRecorderMode {
            get {
                return this.eRecorderModeField;
            }
            set {
                this.eRecorderModeField = value;
            }
        }
        
        /// <remarks/>
        public uint uiMaxNumSamples {
            get {
                return this.uiMaxNumSamplesField;
            }
            set {
                this.uiMaxNumSamplesField = value;
            }
        }
        
        /// <remarks/>
        public uint uiMaxNumInputs {
            get {
                return this.uiMaxNumInputsField;
            }
            set {
                this.uiMaxNumInputsField = value;
            }
        }
        
        /// <remarks/>
        public uint uiDataTypeSize {
            get {
                return this.uiDataTypeSizeField;
            }
            set {
                this.uiDataTypeSizeField = value;
            }
        }
        
        /// <remarks/>
        public bool bWriteToFile {
            get {
                return this.bWriteToFileField;
            }
            set {
                this.bWriteToFileField = value;
            }
        }
        
        /// <remarks/>
        public uint uiRecorderSampleTime {
            get {
                return this.uiRecorderSampleTimeField;
            }
            set {
                this.uiRecorderSampleTimeField = value;
            }
        }
    }
}
