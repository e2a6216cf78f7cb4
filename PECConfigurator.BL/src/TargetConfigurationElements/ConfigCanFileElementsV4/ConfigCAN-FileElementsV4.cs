namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV4 {
  using System.Xml.Serialization;
  using System.ComponentModel;
  using System.Diagnostics;
  using System;

  #pragma warning disable 1591

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class Project : System.ComponentModel.INotifyPropertyChanged  {
      private ProjectHeader headerField;
      private ProjectConfig configField;
      private ProjectOUT_Area oUT_AreaField;
      private ProjectIN_Area iN_AreaField;
      private ProjectCOM_Status_Area cOM_Status_AreaField;
      private ProjectMaster_Area master_AreaField;

      public ProjectHeader Header {
          get {
              return this.headerField;
          }
          set {
              if ((object.ReferenceEquals(this.headerField, value) != true)) {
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
              if ((object.ReferenceEquals(this.configField, value) != true)) {
                  this.configField = value;
                  this.RaisePropertyChanged("Config");
              }
          }
      }
      
      public ProjectOUT_Area OUT_Area {
          get {
              return this.oUT_AreaField;
          }
          set {
              if ((object.ReferenceEquals(this.oUT_AreaField, value) != true)) {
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
              if ((object.ReferenceEquals(this.iN_AreaField, value) != true)) {
                  this.iN_AreaField = value;
                  this.RaisePropertyChanged("IN_Area");
              }
          }
      }
      
      public ProjectCOM_Status_Area COM_Status_Area {
          get {
              return this.cOM_Status_AreaField;
          }
          set {
              if ((object.ReferenceEquals(this.cOM_Status_AreaField, value) != true)) {
                  this.cOM_Status_AreaField = value;
                  this.RaisePropertyChanged("COM_Status_Area");
              }
          }
      }
      
      public ProjectMaster_Area Master_Area {
          get {
              return this.master_AreaField;
          }
          set {
              if ((object.ReferenceEquals(this.master_AreaField, value) != true)) {
                  this.master_AreaField = value;
                  this.RaisePropertyChanged("Master_Area");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      protected void RaisePropertyChanged(string propertyName) {
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null)) {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public class ProjectHeader : System.ComponentModel.INotifyPropertyChanged {
      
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

      public event PropertyChangedEventHandler PropertyChanged;

      protected void RaisePropertyChanged(string propertyName) {
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null)) {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public class ProjectConfig : System.ComponentModel.INotifyPropertyChanged {
      private ushort baudrateField;
      private ushort nodeaddressField;
      private string dataFormatField;
      private int productCodeField;
      private int revisionNumberField;
      private int serialNumberField;
      private uint heartbeatProducerTimeField;
      private string heartbeatConsumerISPField;
      private string enableSyncMonitoringField;
      private string syncConsumerISPField;
      private string nodeGuardingISPField;
      private string nodeAddrIdxField;
      private int nodeAddrIdxRegAddrField;
      private int numberOfSDOServerField;
      private string sDOSvrCOBIdOffsetsField;
      private string stateAfterStartField;

      [System.Xml.Serialization.XmlAttributeAttribute()]
      public ushort Baudrate {
          get {
              return this.baudrateField;
          }
          set {
              if ((this.baudrateField != value)) {
                  this.baudrateField = value;
                  this.RaisePropertyChanged("Baudrate");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public ushort Nodeaddress {
          get {
              return this.nodeaddressField;
          }
          set {
              if ((this.nodeaddressField != value)) {
                  this.nodeaddressField = value;
                  this.RaisePropertyChanged("Nodeaddress");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string DataFormat {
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
      public int ProductCode {
          get {
              return this.productCodeField;
          }
          set {
              if ((this.productCodeField != value)) {
                  this.productCodeField = value;
                  this.RaisePropertyChanged("ProductCode");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int RevisionNumber {
          get {
              return this.revisionNumberField;
          }
          set {
              if ((this.revisionNumberField != value)) {
                  this.revisionNumberField = value;
                  this.RaisePropertyChanged("RevisionNumber");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int SerialNumber {
          get {
              return this.serialNumberField;
          }
          set {
              if ((this.serialNumberField != value)) {
                  this.serialNumberField = value;
                  this.RaisePropertyChanged("SerialNumber");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public uint HeartbeatProducerTime {
          get {
              return this.heartbeatProducerTimeField;
          }
          set {
              if ((this.heartbeatProducerTimeField != value)) {
                  this.heartbeatProducerTimeField = value;
                  this.RaisePropertyChanged("HeartbeatProducerTime");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string HeartbeatConsumerISP {
          get {
              return this.heartbeatConsumerISPField;
          }
          set {
              if ((this.heartbeatConsumerISPField != value)) {
                  this.heartbeatConsumerISPField = value;
                  this.RaisePropertyChanged("HeartbeatConsumerISP");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string EnableSyncMonitoring {
          get {
              return this.enableSyncMonitoringField;
          }
          set {
              if ((this.enableSyncMonitoringField != value)) {
                  this.enableSyncMonitoringField = value;
                  this.RaisePropertyChanged("EnableSyncMonitoring");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string SyncConsumerISP {
          get {
              return this.syncConsumerISPField;
          }
          set {
              if ((this.syncConsumerISPField != value)) {
                  this.syncConsumerISPField = value;
                  this.RaisePropertyChanged("SyncConsumerISP");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string NodeGuardingISP {
          get {
              return this.nodeGuardingISPField;
          }
          set {
              if ((this.nodeGuardingISPField != value)) {
                  this.nodeGuardingISPField = value;
                  this.RaisePropertyChanged("NodeGuardingISP");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string NodeAddrIdx {
          get {
              return this.nodeAddrIdxField;
          }
          set {
              if ((this.nodeAddrIdxField != value)) {
                  this.nodeAddrIdxField = value;
                  this.RaisePropertyChanged("NodeAddrIdx");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int NodeAddrIdxRegAddr {
          get {
              return this.nodeAddrIdxRegAddrField;
          }
          set {
              if ((this.nodeAddrIdxRegAddrField != value)) {
                  this.nodeAddrIdxRegAddrField = value;
                  this.RaisePropertyChanged("NodeAddrIdxRegAddr");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int NumberOfSDOServer {
          get {
              return this.numberOfSDOServerField;
          }
          set {
              if ((this.numberOfSDOServerField != value)) {
                  this.numberOfSDOServerField = value;
                  this.RaisePropertyChanged("NumberOfSDOServer");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string SDOSvrCOBIdOffsets {
          get {
              return this.sDOSvrCOBIdOffsetsField;
          }
          set {
              if ((this.sDOSvrCOBIdOffsetsField != value)) {
                  this.sDOSvrCOBIdOffsetsField = value;
                  this.RaisePropertyChanged("SDOSvrCOBIdOffsets");
              }
          }
      }
      
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string StateAfterStart {
          get {
              return this.stateAfterStartField;
          }
          set {
              if ((this.stateAfterStartField != value)) {
                  this.stateAfterStartField = value;
                  this.RaisePropertyChanged("StateAfterStart");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      protected void RaisePropertyChanged(string propertyName) {
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null)) {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public class ProjectOUT_Area : System.ComponentModel.INotifyPropertyChanged {
      
      private Signal[] signalField;

      [System.Xml.Serialization.XmlElementAttribute("Signal")]
      public Signal[] Signal {
          get {
              return this.signalField;
          }
          set {
              if ((object.ReferenceEquals(this.signalField, value) != true)) {
                  this.signalField = value;
                  this.RaisePropertyChanged("Signal");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      protected void RaisePropertyChanged(string propertyName) {
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null)) {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public class ProjectIN_Area : System.ComponentModel.INotifyPropertyChanged {
      
      private Parameter[] parameterField;

      [System.Xml.Serialization.XmlElementAttribute("Parameter")]
      public Parameter[] Parameter {
          get {
              return this.parameterField;
          }
          set {
              if ((object.ReferenceEquals(this.parameterField, value) != true)) {
                  this.parameterField = value;
                  this.RaisePropertyChanged("Parameter");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      protected void RaisePropertyChanged(string propertyName) {
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null)) {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
}


#pragma warning restore 1591
