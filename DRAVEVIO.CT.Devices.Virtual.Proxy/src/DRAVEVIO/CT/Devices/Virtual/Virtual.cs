using DRAVEVIO.CT.Framework;
using System;

namespace DRAVEVIO.CT.Devices.Virtual
{
    using System.Xml.Serialization;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransRecSignalConfig))]
    public class TransRecSignalConfigShort : object
    {
        
        private bool bEnabledField;
        
        private uint uiChannelField;
        
        private uint uiGlobalIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool bEnabled
        {
            get
            {
                return this.bEnabledField;
            }
            set
            {
                this.bEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint uiChannel
        {
            get
            {
                return this.uiChannelField;
            }
            set
            {
                this.uiChannelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint uiGlobalId
        {
            get
            {
                return this.uiGlobalIdField;
            }
            set
            {
                this.uiGlobalIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pecv1-webservices")]
    public class TransRecSignalConfig : TransRecSignalConfigShort
    {
        
        private string sNameField;
        
        private string sUnitField;
        
        private DataTypes eDataTypeIdField;
        
        private uint uiDataTypeSizeField;
        
        private bool bIsPSEDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string sName
        {
            get
            {
                return this.sNameField;
            }
            set
            {
                this.sNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sUnit
        {
            get
            {
                return this.sUnitField;
            }
            set
            {
                this.sUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DataTypes eDataTypeId
        {
            get
            {
                return this.eDataTypeIdField;
            }
            set
            {
                this.eDataTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint uiDataTypeSize
        {
            get
            {
                return this.uiDataTypeSizeField;
            }
            set
            {
                this.uiDataTypeSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool bIsPSEData
        {
            get
            {
                return this.bIsPSEDataField;
            }
            set
            {
                this.bIsPSEDataField = value;
            }
        }
    }
}
