    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypeExceptionData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileExceptionData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RangeExceptionData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChannelExceptionData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GlobalIdExceptionData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ModeExceptionData))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ExceptionData {
        
        private ErrorCode eErrorCodeField;
        
        private ExceptionId eExceptionIdField;
        
        private SubErrorCode eSubErrorCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExceptionId eExceptionId {
            get {
                return this.eExceptionIdField;
            }
            set {
                this.eExceptionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ErrorCode eErrorCode {
            get {
                return this.eErrorCodeField;
            }
            set {
                this.eErrorCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SubErrorCode eSubErrorCode {
            get {
                return this.eSubErrorCodeField;
            }
            set {
                this.eSubErrorCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecConfig {
        
        private TrendRecSampleConfig sampleConfigField;
        
        private TrendRecSignalConfigShort[] signalConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TrendRecSampleConfig SampleConfig {
            get {
                return this.sampleConfigField;
            }
            set {
                this.sampleConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SignalConfig", Order=1)]
        public TrendRecSignalConfigShort[] SignalConfig {
            get {
                return this.signalConfigField;
            }
            set {
                this.signalConfigField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecSampleConfig {
        
        private uint uiNumDecField;
        
        private uint uiNumSamplesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiNumSamples {
            get {
                return this.uiNumSamplesField;
            }
            set {
                this.uiNumSamplesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint uiNumDec {
            get {
                return this.uiNumDecField;
            }
            set {
                this.uiNumDecField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrendRecSignalConfig))]
    public partial class TrendRecSignalConfigShort {
        
        private bool bEnabledField;
        
        private uint uiChannelField;
        
        private uint uiGlobalIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool bEnabled {
            get {
                return this.bEnabledField;
            }
            set {
                this.bEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint uiChannel {
            get {
                return this.uiChannelField;
            }
            set {
                this.uiChannelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint uiGlobalId {
            get {
                return this.uiGlobalIdField;
            }
            set {
                this.uiGlobalIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecSignalConfig : TrendRecSignalConfigShort {
        
        private DataTypes eDataTypeIdField;
        
        private uint uiDataTypeSizeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DataTypes eDataTypeId {
            get {
                return this.eDataTypeIdField;
            }
            set {
                this.eDataTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint uiDataTypeSize {
            get {
                return this.uiDataTypeSizeField;
            }
            set {
                this.uiDataTypeSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecBufferNumber {
        
        private uint uiBufferNumberField;
        
        private uint uiBufferNumberMaxField;
        
        private uint uiBufferNumberMinField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiBufferNumber {
            get {
                return this.uiBufferNumberField;
            }
            set {
                this.uiBufferNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint uiBufferNumberMin {
            get {
                return this.uiBufferNumberMinField;
            }
            set {
                this.uiBufferNumberMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint uiBufferNumberMax {
            get {
                return this.uiBufferNumberMaxField;
            }
            set {
                this.uiBufferNumberMaxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecStaticConfig {
        
        private string sRecorderNameField;
        
        private uint uiDataTypeSizeField;
        
        private uint uiMaxNumInputsField;
        
        private uint uiRecorderIdField;
        
        private uint uiRecorderSampleTimeField;
        
        private uint uiTotalSamplesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiRecorderId {
            get {
                return this.uiRecorderIdField;
            }
            set {
                this.uiRecorderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sRecorderName {
            get {
                return this.sRecorderNameField;
            }
            set {
                this.sRecorderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint uiTotalSamples {
            get {
                return this.uiTotalSamplesField;
            }
            set {
                this.uiTotalSamplesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint uiMaxNumInputs {
            get {
                return this.uiMaxNumInputsField;
            }
            set {
                this.uiMaxNumInputsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint uiDataTypeSize {
            get {
                return this.uiDataTypeSizeField;
            }
            set {
                this.uiDataTypeSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint uiRecorderSampleTime {
            get {
                return this.uiRecorderSampleTimeField;
            }
            set {
                this.uiRecorderSampleTimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrendRecRecord))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRec {
        
        private TrendRecSampleConfig sampleConfigField;
        
        private TrendRecSignalConfig[] signalConfigField;
        
        private TrendRecStaticConfig staticConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TrendRecStaticConfig StaticConfig {
            get {
                return this.staticConfigField;
            }
            set {
                this.staticConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public TrendRecSampleConfig SampleConfig {
            get {
                return this.sampleConfigField;
            }
            set {
                this.sampleConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SignalConfig", Order=2)]
        public TrendRecSignalConfig[] SignalConfig {
            get {
                return this.signalConfigField;
            }
            set {
                this.signalConfigField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TrendRecRecord : TrendRec {
        
        private TrendRecBufferNumber bufferNumberField;
        
        private byte[] samplesField;
        
        private byte[] timestampsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TrendRecBufferNumber BufferNumber {
            get {
                return this.bufferNumberField;
            }
            set {
                this.bufferNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] Timestamps {
            get {
                return this.timestampsField;
            }
            set {
                this.timestampsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2)]
        public byte[] Samples {
            get {
                return this.samplesField;
            }
            set {
                this.samplesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class WriteSignalInfo {
        
        private double dValueToWriteField;
        
        private double dWrittenValueField;
        
        private DataTypes eTypeField;
        
        private uint uiGlobalIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiGlobalId {
            get {
                return this.uiGlobalIdField;
            }
            set {
                this.uiGlobalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double dValueToWrite {
            get {
                return this.dValueToWriteField;
            }
            set {
                this.dValueToWriteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double dWrittenValue {
            get {
                return this.dWrittenValueField;
            }
            set {
                this.dWrittenValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DataTypes eType {
            get {
                return this.eTypeField;
            }
            set {
                this.eTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class FullSignalInfo {
        
        private bool bColdRetainField;
        
        private bool bWriteableField;
        
        private double dDefaultValueField;
        
        private double dMaxField;
        
        private double dMinField;
        
        private double dStepField;
        
        private double dValueField;
        
        private DataTypes eTypeField;
        
        private string sNameField;
        
        private string sUnitField;
        
        private uint uiGlobalIdField;
        
        private uint uiGroupField;
        
        private uint uiSizeField;
        
        private uint uiSubGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiGlobalId {
            get {
                return this.uiGlobalIdField;
            }
            set {
                this.uiGlobalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sName {
            get {
                return this.sNameField;
            }
            set {
                this.sNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string sUnit {
            get {
                return this.sUnitField;
            }
            set {
                this.sUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DataTypes eType {
            get {
                return this.eTypeField;
            }
            set {
                this.eTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint uiSize {
            get {
                return this.uiSizeField;
            }
            set {
                this.uiSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double dValue {
            get {
                return this.dValueField;
            }
            set {
                this.dValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double dDefaultValue {
            get {
                return this.dDefaultValueField;
            }
            set {
                this.dDefaultValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public double dMin {
            get {
                return this.dMinField;
            }
            set {
                this.dMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double dMax {
            get {
                return this.dMaxField;
            }
            set {
                this.dMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double dStep {
            get {
                return this.dStepField;
            }
            set {
                this.dStepField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public uint uiGroup {
            get {
                return this.uiGroupField;
            }
            set {
                this.uiGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public uint uiSubGroup {
            get {
                return this.uiSubGroupField;
            }
            set {
                this.uiSubGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool bWriteable {
            get {
                return this.bWriteableField;
            }
            set {
                this.bWriteableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool bColdRetain {
            get {
                return this.bColdRetainField;
            }
            set {
                this.bColdRetainField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class ShortSignalInfo {
        
        private double dValueField;
        
        private uint uiGlobalIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiGlobalId {
            get {
                return this.uiGlobalIdField;
            }
            set {
                this.uiGlobalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double dValue {
            get {
                return this.dValueField;
            }
            set {
                this.dValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class BaseSignalInfo {
        
        private double dValueField;
        
        private DataTypes eTypeField;
        
        private uint uiGlobalIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiGlobalId {
            get {
                return this.uiGlobalIdField;
            }
            set {
                this.uiGlobalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double dValue {
            get {
                return this.dValueField;
            }
            set {
                this.dValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataTypes eType {
            get {
                return this.eTypeField;
            }
            set {
                this.eTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TransRecRecord {
        
        private TransRecRecordHeader headerField;
        
        private byte[] samplesField;
        
        private TransRecSignalConfig[] signalConfigField;
        
        private TransRecSignalConfig[] triggerConfigField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TransRecRecordHeader Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SignalConfig", Order=1)]
        public TransRecSignalConfig[] SignalConfig {
            get {
                return this.signalConfigField;
            }
            set {
                this.signalConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TriggerConfig", Order=2)]
        public TransRecSignalConfig[] TriggerConfig {
            get {
                return this.triggerConfigField;
            }
            set {
                this.triggerConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] Samples {
            get {
                return this.samplesField;
            }
            set {
                this.samplesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransRecRecordHeader))]
    public partial class TransRecRecordHeaderShort {
        
        private bool bIsFileField;
        
        private double dTriggerTimeField;
        
        private uint uiFileNumberField;
        
        private uint uiRecorderIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint uiRecorderId {
            get {
                return this.uiRecorderIdField;
            }
            set {
                this.uiRecorderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool bIsFile {
            get {
                return this.bIsFileField;
            }
            set {
                this.bIsFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint uiFileNumber {
            get {
                return this.uiFileNumberField;
            }
            set {
                this.uiFileNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double dTriggerTime {
            get {
                return this.dTriggerTimeField;
            }
            set {
                this.dTriggerTimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public partial class TransRecRecordHeader : TransRecRecordHeaderShort {
        
        private DataTypes eDataTypeIdField;
        
        private TransRecMode eRecorderModeField;
        
        private string sApplicationNameField;
        
        private string sApplicationVersionField;
        
        private string sRecorderNameField;
        
        private string sSoftwareReleaseField;
        
        private uint uiDataTypeSizeField;
        
        private uint uiNumInputsField;
        
        private uint uiNumPretrigField;
        
        private uint uiNumSamplesField;
        
        private uint uiSampleTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string sRecorderName {
            get {
                return this.sRecorderNameField;
            }
            set {
                this.sRecorderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sApplicationName {
            get {
                return this.sApplicationNameField;
            }
            set {
                this.sApplicationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string sApplicationVersion {
            get {
                return this.sApplicationVersionField;
            }
            set {
                this.sApplicationVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string sSoftwareRelease {
            get {
                return this.sSoftwareReleaseField;
            }
            set {
                this.sSoftwareReleaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DataTypes eDataTypeId {
            get {
                return this.eDataTypeIdField;
            }
            set {
                this.eDataTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint uiDataTypeSize {
            get {
                return this.uiDataTypeSizeField;
            }
            set {
                this.uiDataTypeSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public uint uiSampleTime {
            get {
                return this.uiSampleTimeField;
            }
            set {
                this.uiSampleTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public uint uiNumInputs {
            get {
                return this.uiNumInputsField;
            }
            set {
                this.uiNumInputsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public uint uiNumSamples {
            get {
                return this.uiNumSamplesField;
            }
            set {
                this.uiNumSamplesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public uint uiNumPretrig {
            get {
                return this.uiNumPretrigField;
            }
            set {
                this.uiNumPretrigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public TransRecMode eRecorderMode {
            get {
                return this.eRecorderModeField;
            }
            set {
                this.eRecorderModeField = value;
            }
        }
    }
