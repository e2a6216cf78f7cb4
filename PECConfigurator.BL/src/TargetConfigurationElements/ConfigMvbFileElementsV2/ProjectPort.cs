namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class ProjectPort : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private ulong portindexField;

	    private ulong startaddressField;

	    private ProjectPortPortType portTypeField;

	    private ProjectPortPortSize portSizeField;

	    private uint sinktimeLevelField;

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
	    public ulong Startaddress
	    {
	        get
	        {
	            return this.startaddressField;
	        }
	        set
	        {
	            if ((this.startaddressField.Equals(value) != true))
	            {
	                this.startaddressField = value;
	                this.RaisePropertyChanged("Startaddress");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ProjectPortPortType PortType
	    {
	        get
	        {
	            return this.portTypeField;
	        }
	        set
	        {
	            if ((this.portTypeField.Equals(value) != true))
	            {
	                this.portTypeField = value;
	                this.RaisePropertyChanged("PortType");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ProjectPortPortSize PortSize
	    {
	        get
	        {
	            return this.portSizeField;
	        }
	        set
	        {
	            if ((this.portSizeField.Equals(value) != true))
	            {
	                this.portSizeField = value;
	                this.RaisePropertyChanged("PortSize");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public uint SinktimeLevel
	    {
	        get
	        {
	            return this.sinktimeLevelField;
	        }
	        set
	        {
	            if ((this.sinktimeLevelField.Equals(value) != true))
	            {
	                this.sinktimeLevelField = value;
	                this.RaisePropertyChanged("SinktimeLevel");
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
