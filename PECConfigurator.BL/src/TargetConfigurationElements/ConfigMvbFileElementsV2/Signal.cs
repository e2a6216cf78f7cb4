namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
    using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class Signal : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private TextData[] textDataField;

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

	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("TextData")]
	    public TextData[] TextData
	    {
	        get
	        {
	            return this.textDataField;
	        }
	        set
	        {
	            if ((this.textDataField != value))
	            {
	                this.textDataField = value;
	                this.RaisePropertyChanged("TextData");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string Name
	    {
	        get
	        {
	            return this.nameField;
	        }
	        set
	        {
	            if ((this.nameField != value))
	            {
	                this.nameField = value;
	                this.RaisePropertyChanged("Name");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong Portindex
	    {
	        get
	        {
	            return this.portindexField;
	        }
	        set
	        {
	            if ((this.portindexField.Equals(value) != true))
	            {
	                this.portindexField = value;
	                this.RaisePropertyChanged("Portindex");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong DatasetOffset
	    {
	        get
	        {
	            return this.datasetOffsetField;
	        }
	        set
	        {
	            if ((this.datasetOffsetField.Equals(value) != true))
	            {
	                this.datasetOffsetField = value;
	                this.RaisePropertyChanged("DatasetOffset");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong GlobalID
	    {
	        get
	        {
	            return this.globalIDField;
	        }
	        set
	        {
	            if ((this.globalIDField.Equals(value) != true))
	            {
	                this.globalIDField = value;
	                this.RaisePropertyChanged("GlobalID");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string Unit
	    {
	        get
	        {
	            return this.unitField;
	        }
	        set
	        {
	            if ((this.unitField != value))
	            {
	                this.unitField = value;
	                this.RaisePropertyChanged("Unit");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong Group
	    {
	        get
	        {
	            return this.groupField;
	        }
	        set
	        {
	            if ((this.groupField.Equals(value) != true))
	            {
	                this.groupField = value;
	                this.RaisePropertyChanged("Group");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public double Min
	    {
	        get
	        {
	            return this.minField;
	        }
	        set
	        {
	            if ((this.minField != value))
	            {
	                this.minField = value;
	                this.RaisePropertyChanged("Min");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public double Max
	    {
	        get
	        {
	            return this.maxField;
	        }
	        set
	        {
	            if ((this.maxField != value))
	            {
	                this.maxField = value;
	                this.RaisePropertyChanged("Max");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string Type
	    {
	        get
	        {
	            return this.typeField;
	        }
	        set
	        {
	            if ((this.typeField != value))
	            {
	                this.typeField = value;
	                this.RaisePropertyChanged("Type");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public decimal Scaling
	    {
	        get
	        {
	            return this.scalingField;
	        }
	        set
	        {
	            if ((this.scalingField.Equals(value) != true))
	            {
	                this.scalingField = value;
	                this.RaisePropertyChanged("Scaling");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public bool Signed
	    {
	        get
	        {
	            return this.signedField;
	        }
	        set
	        {
	            if ((this.signedField.Equals(value) != true))
	            {
	                this.signedField = value;
	                this.RaisePropertyChanged("Signed");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public int Type_Num
	    {
	        get
	        {
	            return this.type_NumField;
	        }
	        set
	        {
	            if ((this.type_NumField.Equals(value) != true))
	            {
	                this.type_NumField = value;
	                this.RaisePropertyChanged("Type_Num");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public bool Access
	    {
	        get
	        {
	            return this.accessField;
	        }
	        set
	        {
	            if ((this.accessField.Equals(value) != true))
	            {
	                this.accessField = value;
	                this.RaisePropertyChanged("Access");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public double Default
	    {
	        get
	        {
	            return this.defaultField;
	        }
	        set
	        {
	            if ((this.defaultField != value))
	            {
	                this.defaultField = value;
	                this.RaisePropertyChanged("Default");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
	    public bool DefaultSpecified
	    {
	        get
	        {
	            return this.defaultFieldSpecified;
	        }
	        set
	        {
	            if ((this.defaultFieldSpecified.Equals(value) != true))
	            {
	                this.defaultFieldSpecified = value;
	                this.RaisePropertyChanged("DefaultSpecified");
	            }
	        }
	    }

	    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

	    protected void RaisePropertyChanged(string propertyName)
	    {
	        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
	        if ((propertyChanged != null))
	        {
	            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
	        }
	    }
	}
}
