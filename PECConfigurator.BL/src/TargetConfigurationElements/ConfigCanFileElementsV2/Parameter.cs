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
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Parameter : object, System.ComponentModel.INotifyPropertyChanged {

        private TextData[] textDataField;
        
        private string nameField;
        
        private string objectTypeField;
        
        private ulong globalIDField;
        
        private string unitField;
        
        private ulong groupField;
        
        private ulong subindexField;
        
        private double defaultField;
        
        private double minField;
        
        private double maxField;
        
        private string typeField;
        
        private double stepField;
        
        private decimal scalingField;
        
        private bool signedField;
        
        private int type_NumField;
        
        private bool accessField;
        
        [System.Xml.Serialization.XmlElementAttribute("TextData")]
        public TextData[] TextData {
            get {
                return this.textDataField;
            }
            set {
                if ((object.ReferenceEquals(this.textDataField, value) != true)) {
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
        public string ObjectType {
            get {
                return this.objectTypeField;
            }
            set {
                if ((this.objectTypeField != value)) {
                    this.objectTypeField = value;
                    this.RaisePropertyChanged("ObjectType");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GlobalID {
            get {
                return this.globalIDField;
            }
            set {
                if ((this.globalIDField.Equals(value) != true)) {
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
                if ((this.groupField.Equals(value) != true)) {
                    this.groupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Subindex {
            get {
                return this.subindexField;
            }
            set {
                if ((this.subindexField.Equals(value) != true)) {
                    this.subindexField = value;
                    this.RaisePropertyChanged("Subindex");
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Scaling {
            get {
                return this.scalingField;
            }
            set {
                if ((this.scalingField.Equals(value) != true)) {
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
                if ((this.signedField.Equals(value) != true)) {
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
                if ((this.type_NumField.Equals(value) != true)) {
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
                if ((this.accessField.Equals(value) != true)) {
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
}
