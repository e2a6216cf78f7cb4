using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjectMaster_AreaCANNode : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ProjectMaster_AreaCANNodeObjectInit objectInitField;
        
        private ProjectMaster_AreaCANNodePDOLink pDOLinkField;
        
        private ProjectMaster_AreaCANNodeSDOLink sDOLinkField;
        
        private ProjectMaster_AreaCANNodeCALLink cALLinkField;
        
        private short nodeIdField;
        
        private bool nodeIdFieldSpecified;
        
        private string guardTimeField;
        
        private string lifeTimeFactorField;
        
        public ProjectMaster_AreaCANNodeObjectInit ObjectInit {
            get {
                return this.objectInitField;
            }
            set {
                if ((object.ReferenceEquals(this.objectInitField, value) != true)) {
                    this.objectInitField = value;
                    this.RaisePropertyChanged("ObjectInit");
                }
            }
        }
        
        public ProjectMaster_AreaCANNodePDOLink PDOLink {
            get {
                return this.pDOLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.pDOLinkField, value) != true)) {
                    this.pDOLinkField = value;
                    this.RaisePropertyChanged("PDOLink");
                }
            }
        }
        
        public ProjectMaster_AreaCANNodeSDOLink SDOLink {
            get {
                return this.sDOLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.sDOLinkField, value) != true)) {
                    this.sDOLinkField = value;
                    this.RaisePropertyChanged("SDOLink");
                }
            }
        }
        
        public ProjectMaster_AreaCANNodeCALLink CALLink {
            get {
                return this.cALLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.cALLinkField, value) != true)) {
                    this.cALLinkField = value;
                    this.RaisePropertyChanged("CALLink");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short NodeId {
            get {
                return this.nodeIdField;
            }
            set {
                if ((this.nodeIdField.Equals(value) != true)) {
                    this.nodeIdField = value;
                    this.RaisePropertyChanged("NodeId");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NodeIdSpecified {
            get {
                return this.nodeIdFieldSpecified;
            }
            set {
                if ((this.nodeIdFieldSpecified.Equals(value) != true)) {
                    this.nodeIdFieldSpecified = value;
                    this.RaisePropertyChanged("NodeIdSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string GuardTime {
            get {
                return this.guardTimeField;
            }
            set {
                if ((this.guardTimeField != value)) {
                    this.guardTimeField = value;
                    this.RaisePropertyChanged("GuardTime");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string LifeTimeFactor {
            get {
                return this.lifeTimeFactorField;
            }
            set {
                if ((this.lifeTimeFactorField != value)) {
                    this.lifeTimeFactorField = value;
                    this.RaisePropertyChanged("LifeTimeFactor");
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
    public class ProjectMaster_AreaCANNodeObjectInit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string indexField;
        
        private string subindexField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Index {
            get {
                return this.indexField;
            }
            set {
                if ((this.indexField != value)) {
                    this.indexField = value;
                    this.RaisePropertyChanged("Index");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Subindex {
            get {
                return this.subindexField;
            }
            set {
                if ((this.subindexField != value)) {
                    this.subindexField = value;
                    this.RaisePropertyChanged("Subindex");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                if ((this.valueField != value)) {
                    this.valueField = value;
                    this.RaisePropertyChanged("Value");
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
    public class ProjectMaster_AreaCANNodePDOLink : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string localPDOField;
        
        private string remotePDONrField;
        
        private short cycleTimeField;
        
        private bool cycleTimeFieldSpecified;
        
        private short dOlengthField;
        
        private bool dOlengthFieldSpecified;
        
        private bool eventDrivenField;
        
        private bool eventDrivenFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LocalPDO {
            get {
                return this.localPDOField;
            }
            set {
                if ((this.localPDOField != value)) {
                    this.localPDOField = value;
                    this.RaisePropertyChanged("LocalPDO");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RemotePDONr {
            get {
                return this.remotePDONrField;
            }
            set {
                if ((this.remotePDONrField != value)) {
                    this.remotePDONrField = value;
                    this.RaisePropertyChanged("RemotePDONr");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short CycleTime {
            get {
                return this.cycleTimeField;
            }
            set {
                if ((this.cycleTimeField.Equals(value) != true)) {
                    this.cycleTimeField = value;
                    this.RaisePropertyChanged("CycleTime");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CycleTimeSpecified {
            get {
                return this.cycleTimeFieldSpecified;
            }
            set {
                if ((this.cycleTimeFieldSpecified.Equals(value) != true)) {
                    this.cycleTimeFieldSpecified = value;
                    this.RaisePropertyChanged("CycleTimeSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short DOlength {
            get {
                return this.dOlengthField;
            }
            set {
                if ((this.dOlengthField.Equals(value) != true)) {
                    this.dOlengthField = value;
                    this.RaisePropertyChanged("DOlength");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOlengthSpecified {
            get {
                return this.dOlengthFieldSpecified;
            }
            set {
                if ((this.dOlengthFieldSpecified.Equals(value) != true)) {
                    this.dOlengthFieldSpecified = value;
                    this.RaisePropertyChanged("DOlengthSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EventDriven {
            get {
                return this.eventDrivenField;
            }
            set {
                if ((this.eventDrivenField.Equals(value) != true)) {
                    this.eventDrivenField = value;
                    this.RaisePropertyChanged("EventDriven");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventDrivenSpecified {
            get {
                return this.eventDrivenFieldSpecified;
            }
            set {
                if ((this.eventDrivenFieldSpecified.Equals(value) != true)) {
                    this.eventDrivenFieldSpecified = value;
                    this.RaisePropertyChanged("EventDrivenSpecified");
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
    public class ProjectMaster_AreaCANNodeSDOLink : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string localSDOField;
        
        private string localSubindexField;
        
        private string remoteSDOField;
        
        private string remoteSubindexField;
        
        private short cycleTimeField;
        
        private bool cycleTimeFieldSpecified;
        
        private short dOlengthField;
        
        private bool dOlengthFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LocalSDO {
            get {
                return this.localSDOField;
            }
            set {
                if ((this.localSDOField != value)) {
                    this.localSDOField = value;
                    this.RaisePropertyChanged("LocalSDO");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LocalSubindex {
            get {
                return this.localSubindexField;
            }
            set {
                if ((this.localSubindexField != value)) {
                    this.localSubindexField = value;
                    this.RaisePropertyChanged("LocalSubindex");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RemoteSDO {
            get {
                return this.remoteSDOField;
            }
            set {
                if ((this.remoteSDOField != value)) {
                    this.remoteSDOField = value;
                    this.RaisePropertyChanged("RemoteSDO");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RemoteSubindex {
            get {
                return this.remoteSubindexField;
            }
            set {
                if ((this.remoteSubindexField != value)) {
                    this.remoteSubindexField = value;
                    this.RaisePropertyChanged("RemoteSubindex");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short CycleTime {
            get {
                return this.cycleTimeField;
            }
            set {
                if ((this.cycleTimeField.Equals(value) != true)) {
                    this.cycleTimeField = value;
                    this.RaisePropertyChanged("CycleTime");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CycleTimeSpecified {
            get {
                return this.cycleTimeFieldSpecified;
            }
            set {
                if ((this.cycleTimeFieldSpecified.Equals(value) != true)) {
                    this.cycleTimeFieldSpecified = value;
                    this.RaisePropertyChanged("CycleTimeSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short DOlength {
            get {
                return this.dOlengthField;
            }
            set {
                if ((this.dOlengthField.Equals(value) != true)) {
                    this.dOlengthField = value;
                    this.RaisePropertyChanged("DOlength");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOlengthSpecified {
            get {
                return this.dOlengthFieldSpecified;
            }
            set {
                if ((this.dOlengthFieldSpecified.Equals(value) != true)) {
                    this.dOlengthFieldSpecified = value;
                    this.RaisePropertyChanged("DOlengthSpecified");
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
    public class ProjectMaster_AreaCANNodeCALLink : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string cOBIdField;
        
        private string localPDOField;
        
        private short cycleTimeField;
        
        private bool cycleTimeFieldSpecified;
        
        private short dOlengthField;
        
        private bool dOlengthFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COBId {
            get {
                return this.cOBIdField;
            }
            set {
                if ((this.cOBIdField != value)) {
                    this.cOBIdField = value;
                    this.RaisePropertyChanged("COBId");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LocalPDO {
            get {
                return this.localPDOField;
            }
            set {
                if ((this.localPDOField != value)) {
                    this.localPDOField = value;
                    this.RaisePropertyChanged("LocalPDO");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short CycleTime {
            get {
                return this.cycleTimeField;
            }
            set {
                if ((this.cycleTimeField.Equals(value) != true)) {
                    this.cycleTimeField = value;
                    this.RaisePropertyChanged("CycleTime");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CycleTimeSpecified {
            get {
                return this.cycleTimeFieldSpecified;
            }
            set {
                if ((this.cycleTimeFieldSpecified.Equals(value) != true)) {
                    this.cycleTimeFieldSpecified = value;
                    this.RaisePropertyChanged("CycleTimeSpecified");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short DOlength {
            get {
                return this.dOlengthField;
            }
            set {
                if ((this.dOlengthField.Equals(value) != true)) {
                    this.dOlengthField = value;
                    this.RaisePropertyChanged("DOlength");
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOlengthSpecified {
            get {
                return this.dOlengthFieldSpecified;
            }
            set {
                if ((this.dOlengthFieldSpecified.Equals(value) != true)) {
                    this.dOlengthFieldSpecified = value;
                    this.RaisePropertyChanged("DOlengthSpecified");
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
