namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV5 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Project {
        
        private ProjectHeader headerField;
        
        private ProjectConfig configField;
        
        private ProjectPort[] portDefinitionsField;
        
        private ProjectOUT_Area oUT_AreaField;
        
        private ProjectIN_Area iN_AreaField;

        /// <remarks/>
        public ProjectHeader Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        public ProjectConfig Config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Port", IsNullable=false)]
        public ProjectPort[] PortDefinitions {
            get {
                return this.portDefinitionsField;
            }
            set {
                this.portDefinitionsField = value;
            }
        }
        
        /// <remarks/>
        public ProjectOUT_Area OUT_Area {
            get {
                return this.oUT_AreaField;
            }
            set {
                this.oUT_AreaField = value;
            }
        }
        
        /// <remarks/>
        public ProjectIN_Area IN_Area {
            get {
                return this.iN_AreaField;
            }
            set {
                this.iN_AreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectHeader {
        
        private string nameField;
        
        private string longIdentifierField;
        
        private string commentField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LongIdentifier {
            get {
                return this.longIdentifierField;
            }
            set {
                this.longIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectConfig {
        
        private uint updateRateField;
        
        private bool forceAddress0Field;
        
        private ulong deviceAddress0Field;
        
        private ulong deviceAddress1Field;
        
        private ulong deviceAddress2Field;
        
        private ulong deviceAddress3Field;
        
        private ulong fPGARegAddressField;
        
        private uint fPGARegBitField;
        
        private ProjectConfigDataCoding dataCodingField;
        
        private ProjectConfigCommunicationMode communicationModeField;
        
        private ProjectConfigPhysicalMode physicalModeField;
        
        private byte status_SPField;
        
        private byte ownershipField;
        
        private byte ts_typeField;
        
        private byte mcmField;
        
        private byte msq_offsetField;
        
        private byte mft_offsetField;
        
        private byte line_cfgField;
        
        private byte reply_toField;
        
        private uint prt_addr_maxField;
        
        public ProjectConfig() {
            this.updateRateField = 30u;
            this.fPGARegAddressField = 0;
            this.dataCodingField = ProjectConfigDataCoding.LittleEndian;
            this.communicationModeField = ProjectConfigCommunicationMode.IEC;
            this.physicalModeField = ProjectConfigPhysicalMode.Optical;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint UpdateRate {
            get {
                return this.updateRateField;
            }
            set {
                this.updateRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ForceAddress0 {
            get {
                return this.forceAddress0Field;
            }
            set {
                this.forceAddress0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress0 {
            get {
                return this.deviceAddress0Field;
            }
            set {
                this.deviceAddress0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress1 {
            get {
                return this.deviceAddress1Field;
            }
            set {
                this.deviceAddress1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress2 {
            get {
                return this.deviceAddress2Field;
            }
            set {
                this.deviceAddress2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DeviceAddress3 {
            get {
                return this.deviceAddress3Field;
            }
            set {
                this.deviceAddress3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong FPGARegAddress {
            get {
                return this.fPGARegAddressField;
            }
            set {
                this.fPGARegAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint FPGARegBit {
            get {
                return this.fPGARegBitField;
            }
            set {
                this.fPGARegBitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectConfigDataCoding DataCoding {
            get {
                return this.dataCodingField;
            }
            set {
                this.dataCodingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectConfigCommunicationMode CommunicationMode {
            get {
                return this.communicationModeField;
            }
            set {
                this.communicationModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectConfigPhysicalMode PhysicalMode {
            get {
                return this.physicalModeField;
            }
            set {
                this.physicalModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte Status_SP {
            get {
                return this.status_SPField;
            }
            set {
                this.status_SPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ownership {
            get {
                return this.ownershipField;
            }
            set {
                this.ownershipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ts_type {
            get {
                return this.ts_typeField;
            }
            set {
                this.ts_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte mcm {
            get {
                return this.mcmField;
            }
            set {
                this.mcmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte msq_offset {
            get {
                return this.msq_offsetField;
            }
            set {
                this.msq_offsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte mft_offset {
            get {
                return this.mft_offsetField;
            }
            set {
                this.mft_offsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte line_cfg {
            get {
                return this.line_cfgField;
            }
            set {
                this.line_cfgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte reply_to {
            get {
                return this.reply_toField;
            }
            set {
                this.reply_toField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint prt_addr_max {
            get {
                return this.prt_addr_maxField;
            }
            set {
                this.prt_addr_maxField = value;
            }
        }
    }
}
