namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV3 {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Parameter : object, System.ComponentModel.INotifyPropertyChanged {
        TextData[] textDataField;

        private string nameField;

        private ulong portindexField;

        private ulong datasetOffsetField;

        private ulong globalIDField;

        private string unitField;

        private ulong groupField;

        private double defaultField;

        private double minField;

        private double maxField;

        private string typeField;

        private double stepField;

        private bool stepFieldSpecified;
        
        private decimal scalingField;

        private bool signedField;

        private int type_NumField;

        private string oldDataHandlingField;

        private bool accessField;

        [System.Xml.Serialization.XmlElementAttribute("TextData")]
        public TextData[] TextData {
            get {
                return this.textDataField;
            }
            set {
                if ((this.textDataField != value)) {
                    this.textDataField = value;
                    this.RaisePropertyChanged("TextData");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((this.nameField != value)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Portindex {
            get {
                return this.portindexField;
            }
            set {
                if ((this.portindexField != value)) {
                    this.portindexField = value;
                    this.RaisePropertyChanged("Portindex");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DatasetOffset {
            get {
                return this.datasetOffsetField;
            }
            set {
                if ((this.datasetOffsetField != value)) {
                    this.datasetOffsetField = value;
                    this.RaisePropertyChanged("DatasetOffset");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GlobalID {
            get {
                return this.globalIDField;
            }
            set {
                if ((this.globalIDField != value)) {
                    this.globalIDField = value;
                    this.RaisePropertyChanged("GlobalID");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                if ((this.unitField != value)) {
                    this.unitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Group {
            get {
                return this.groupField;
            }
            set {
                if ((this.groupField != value)) {
                    this.groupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Default {
            get {
                return this.defaultField;
            }
            set {
                if ((this.defaultField != value)) {
                    this.defaultField = value;
                    this.RaisePropertyChanged("Default");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Min {
            get {
                return this.minField;
            }
            set {
                if ((this.minField != value)) {
                    this.minField = value;
                    this.RaisePropertyChanged("Min");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Max {
            get {
                return this.maxField;
            }
            set {
                if ((this.maxField != value)) {
                    this.maxField = value;
                    this.RaisePropertyChanged("Max");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField != value)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Step {
            get {
                return this.stepField;
            }
            set {
                if ((this.stepField != value)) {
                    this.stepField = value;
                    this.RaisePropertyChanged("Step");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StepSpecified {
            get {
                return this.stepFieldSpecified;
            }
            set {
                if ((this.stepFieldSpecified != value)) {
                    this.stepFieldSpecified = value;
                    this.RaisePropertyChanged("StepSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Scaling {
            get {
                return this.scalingField;
            }
            set {
                if ((this.scalingField != value)) {
                    this.scalingField = value;
                    this.RaisePropertyChanged("Scaling");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Signed {
            get {
                return this.signedField;
            }
            set {
                if ((this.signedField != value)) {
                    this.signedField = value;
                    this.RaisePropertyChanged("Signed");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type_Num {
            get {
                return this.type_NumField;
            }
            set {
                if ((this.type_NumField != value)) {
                    this.type_NumField = value;
                    this.RaisePropertyChanged("Type_Num");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OldDataHandling {
            get {
                return this.oldDataHandlingField;
            }
            set {
                if ((this.oldDataHandlingField != value)) {
                    this.oldDataHandlingField = value;
                    this.RaisePropertyChanged("OldDataHandling");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Access {
            get {
                return this.accessField;
            }
            set {
                if ((this.accessField != value)) {
                    this.accessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Signal : object, System.ComponentModel.INotifyPropertyChanged {
        TextData[] textDataField;

        private string nameField;

        private ulong portindexField;

        private ulong datasetOffsetField;

        private ulong globalIDField;

        private string unitField;

        private ulong groupField;

        private double minField;

        private double maxField;

        private string typeField;

        private decimal scalingField;

        private bool signedField;

        private int type_NumField;

        private bool accessField;

        private double defaultField;

        private bool defaultFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("TextData")]
        public TextData[] TextData {
            get {
                return this.textDataField;
            }
            set {
                if ((this.textDataField != value)) {
                    this.textDataField = value;
                    this.RaisePropertyChanged("TextData");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((this.nameField != value)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Portindex {
            get {
                return this.portindexField;
            }
            set {
                if ((this.portindexField != value)) {
                    this.portindexField = value;
                    this.RaisePropertyChanged("Portindex");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DatasetOffset {
            get {
                return this.datasetOffsetField;
            }
            set {
                if ((this.datasetOffsetField != value)) {
                    this.datasetOffsetField = value;
                    this.RaisePropertyChanged("DatasetOffset");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GlobalID {
            get {
                return this.globalIDField;
            }
            set {
                if ((this.globalIDField != value)) {
                    this.globalIDField = value;
                    this.RaisePropertyChanged("GlobalID");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                if ((this.unitField != value)) {
                    this.unitField = value;
                    this.RaisePropertyChanged("Unit");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Group {
            get {
                return this.groupField;
            }
            set {
                if ((this.groupField != value)) {
                    this.groupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Min {
            get {
                return this.minField;
            }
            set {
                if ((this.minField != value)) {
                    this.minField = value;
                    this.RaisePropertyChanged("Min");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Max {
            get {
                return this.maxField;
            }
            set {
                if ((this.maxField != value)) {
                    this.maxField = value;
                    this.RaisePropertyChanged("Max");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField != value)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Scaling {
            get {
                return this.scalingField;
            }
            set {
                if ((this.scalingField != value)) {
                    this.scalingField = value;
                    this.RaisePropertyChanged("Scaling");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Signed {
            get {
                return this.signedField;
            }
            set {
                if ((this.signedField != value)) {
                    this.signedField = value;
                    this.RaisePropertyChanged("Signed");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type_Num {
            get {
                return this.type_NumField;
            }
            set {
                if ((this.type_NumField != value)) {
                    this.type_NumField = value;
                    this.RaisePropertyChanged("Type_Num");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Access {
            get {
                return this.accessField;
            }
            set {
                if ((this.accessField != value)) {
                    this.accessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Default {
            get {
                return this.defaultField;
            }
            set {
                if ((this.defaultField != value)) {
                    this.defaultField = value;
                    this.RaisePropertyChanged("Default");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultSpecified {
            get {
                return this.defaultFieldSpecified;
            }
            set {
                if ((this.defaultFieldSpecified != value)) {
                    this.defaultFieldSpecified = value;
                    this.RaisePropertyChanged("DefaultSpecified");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV4 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Project : object, System.ComponentModel.INotifyPropertyChanged {
        ProjectHeader headerField;

        ProjectConfig configField;

        ProjectPort[] portDefinitionsField;

        ProjectOUT_Area oUT_AreaField;

        ProjectIN_Area iN_AreaField;
        
        public ProjectHeader Header {
            get {
                return this.headerField;
            }
            set {
                if ((this.headerField != value)) {
                    this.headerField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }
        
        public ProjectConfig Config {
            get {
                return this.configField;
            }
            set {
                if ((this.configField != value)) {
                    this.configField = value;
                    this.RaisePropertyChanged("Config");
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Port", IsNullable=false)]
        public ProjectPort[] PortDefinitions {
            get {
                return this.portDefinitionsField;
            }
            set {
                if ((this.portDefinitionsField != value)) {
                    this.portDefinitionsField = value;
                    this.RaisePropertyChanged("PortDefinitions");
                }
            }
        }
        
        public ProjectOUT_Area OUT_Area {
            get {
                return this.oUT_AreaField;
            }
            set {
                if ((this.oUT_AreaField != value)) {
                    this.oUT_AreaField = value;
                    this.RaisePropertyChanged("OUT_Area");
                }
            }
        }
        
        public ProjectIN_Area IN_Area {
            get {
                return this.iN_AreaField;
            }
            set {
                if ((this.iN_AreaField != value)) {
                    this.iN_AreaField = value;
                    this.RaisePropertyChanged("IN_Area");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectHeader : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nameField;
        
        private string longIdentifierField;

        private string commentField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((this.nameField != value)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LongIdentifier {
            get {
                return this.longIdentifierField;
            }
            set {
                if ((this.longIdentifierField != value)) {
                    this.longIdentifierField = value;
                    this.RaisePropertyChanged("LongIdentifier");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                if ((this.commentField != value)) {
                    this.commentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ulong deviceAddress0Field;
        
        private ulong deviceAddress1Field;
        
        private bool forceAddress0Field;
        
        private ulong registerRowField;
        
        private sbyte registerColumnField;
        
        private ulong registerAddressField;
        
        private sbyte registerBitField;
        
        private ulong updateRateField;
        
        private ProjectConfigDataFormat dataFormatField;
        
        private byte ownershipField;
        
        private byte ts_typeField;
        
        private byte mcmField;
        
        private byte msq_offsetField;
        
        private byte mft_offsetField;
        
        private byte line_cfgField;
        
        private byte reply_toField;
        
        private uint prt_addr_maxField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress0 {
            get {
                return this.deviceAddress0Field;
            }
            set {
                if ((this.deviceAddress0Field != value)) {
                    this.deviceAddress0Field = value;
                    this.RaisePropertyChanged("DeviceAddress0");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress1 {
            get {
                return this.deviceAddress1Field;
            }
            set {
                if ((this.deviceAddress1Field != value)) {
                    this.deviceAddress1Field = value;
                    this.RaisePropertyChanged("DeviceAddress1");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ForceAddress0 {
            get {
                return this.forceAddress0Field;
            }
            set {
                if ((this.forceAddress0Field != value)) {
                    this.forceAddress0Field = value;
                    this.RaisePropertyChanged("ForceAddress0");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong RegisterRow {
            get {
                return this.registerRowField;
            }
            set {
                if ((this.registerRowField != value)) {
                    this.registerRowField = value;
                    this.RaisePropertyChanged("RegisterRow");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte RegisterColumn {
            get {
                return this.registerColumnField;
            }
            set {
                if ((this.registerColumnField != value)) {
                    this.registerColumnField = value;
                    this.RaisePropertyChanged("RegisterColumn");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong RegisterAddress {
            get {
                return this.registerAddressField;
            }
            set {
                if ((this.registerAddressField != value)) {
                    this.registerAddressField = value;
                    this.RaisePropertyChanged("RegisterAddress");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte RegisterBit {
            get {
                return this.registerBitField;
            }
            set {
                if ((this.registerBitField != value)) {
                    this.registerBitField = value;
                    this.RaisePropertyChanged("RegisterBit");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong UpdateRate {
            get {
                return this.updateRateField;
            }
            set {
                if ((this.updateRateField != value)) {
                    this.updateRateField = value;
                    this.RaisePropertyChanged("UpdateRate");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectConfigDataFormat DataFormat {
            get {
                return this.dataFormatField;
            }
            set {
                if ((this.dataFormatField != value)) {
                    this.dataFormatField = value;
                    this.RaisePropertyChanged("DataFormat");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ownership {
            get {
                return this.ownershipField;
            }
            set {
                if ((this.ownershipField != value)) {
                    this.ownershipField = value;
                    this.RaisePropertyChanged("ownership");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ts_type {
            get {
                return this.ts_typeField;
            }
            set {
                if ((this.ts_typeField != value)) {
                    this.ts_typeField = value;
                    this.RaisePropertyChanged("ts_type");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte mcm {
            get {
                return this.mcmField;
            }
            set {
                if ((this.mcmField != value)) {
                    this.mcmField = value;
                    this.RaisePropertyChanged("mcm");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte msq_offset {
            get {
                return this.msq_offsetField;
            }
            set {
                if ((this.msq_offsetField != value)) {
                    this.msq_offsetField = value;
                    this.RaisePropertyChanged("msq_offset");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte mft_offset {
            get {
                return this.mft_offsetField;
            }
            set {
                if ((this.mft_offsetField != value)) {
                    this.mft_offsetField = value;
                    this.RaisePropertyChanged("mft_offset");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte line_cfg {
            get {
                return this.line_cfgField;
            }
            set {
                if ((this.line_cfgField != value)) {
                    this.line_cfgField = value;
                    this.RaisePropertyChanged("line_cfg");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte reply_to {
            get {
                return this.reply_toField;
            }
            set {
                if ((this.reply_toField != value)) {
                    this.reply_toField = value;
                    this.RaisePropertyChanged("reply_to");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint prt_addr_max {
            get {
                return this.prt_addr_maxField;
            }
            set {
                if ((this.prt_addr_maxField != value)) {
                    this.prt_addr_maxField = value;
                    this.RaisePropertyChanged("prt_addr_max");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectPort : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ulong portindexField;
        
        private ulong startaddress0Field;
        
        private ulong startaddress1Field;
        
        private ProjectPortPortType portTypeField;
        
        private ProjectPortPortSize portSizeField;
        
        private uint sinktimeLevelField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Portindex {
            get {
                return this.portindexField;
            }
            set {
                if ((this.portindexField != value)) {
                    this.portindexField = value;
                    this.RaisePropertyChanged("Portindex");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Startaddress0 {
            get {
                return this.startaddress0Field;
            }
            set {
                if ((this.startaddress0Field != value)) {
                    this.startaddress0Field = value;
                    this.RaisePropertyChanged("Startaddress0");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Startaddress1 {
            get {
                return this.startaddress1Field;
            }
            set {
                if ((this.startaddress1Field != value)) {
                    this.startaddress1Field = value;
                    this.RaisePropertyChanged("Startaddress1");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectPortPortType PortType {
            get {
                return this.portTypeField;
            }
            set {
                if ((this.portTypeField != value)) {
                    this.portTypeField = value;
                    this.RaisePropertyChanged("PortType");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectPortPortSize PortSize {
            get {
                return this.portSizeField;
            }
            set {
                if ((this.portSizeField != value)) {
                    this.portSizeField = value;
                    this.RaisePropertyChanged("PortSize");
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint SinktimeLevel {
            get {
                return this.sinktimeLevelField;
            }
            set {
                if ((this.sinktimeLevelField != value)) {
                    this.sinktimeLevelField = value;
                    this.RaisePropertyChanged("SinktimeLevel");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
