namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class ProjectConfig : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private ulong deviceAddressField;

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

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong DeviceAddress
	    {
	        get
	        {
	            return this.deviceAddressField;
	        }
	        set
	        {
	            if ((this.deviceAddressField.Equals(value) != true))
	            {
	                this.deviceAddressField = value;
	                this.RaisePropertyChanged("DeviceAddress");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ulong UpdateRate
	    {
	        get
	        {
	            return this.updateRateField;
	        }
	        set
	        {
	            if ((this.updateRateField.Equals(value) != true))
	            {
	                this.updateRateField = value;
	                this.RaisePropertyChanged("UpdateRate");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public ProjectConfigDataFormat DataFormat
	    {
	        get
	        {
	            return this.dataFormatField;
	        }
	        set
	        {
	            if ((this.dataFormatField.Equals(value) != true))
	            {
	                this.dataFormatField = value;
	                this.RaisePropertyChanged("DataFormat");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte ownership
	    {
	        get
	        {
	            return this.ownershipField;
	        }
	        set
	        {
	            if ((this.ownershipField.Equals(value) != true))
	            {
	                this.ownershipField = value;
	                this.RaisePropertyChanged("ownership");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte ts_type
	    {
	        get
	        {
	            return this.ts_typeField;
	        }
	        set
	        {
	            if ((this.ts_typeField.Equals(value) != true))
	            {
	                this.ts_typeField = value;
	                this.RaisePropertyChanged("ts_type");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte mcm
	    {
	        get
	        {
	            return this.mcmField;
	        }
	        set
	        {
	            if ((this.mcmField.Equals(value) != true))
	            {
	                this.mcmField = value;
	                this.RaisePropertyChanged("mcm");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte msq_offset
	    {
	        get
	        {
	            return this.msq_offsetField;
	        }
	        set
	        {
	            if ((this.msq_offsetField.Equals(value) != true))
	            {
	                this.msq_offsetField = value;
	                this.RaisePropertyChanged("msq_offset");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte mft_offset
	    {
	        get
	        {
	            return this.mft_offsetField;
	        }
	        set
	        {
	            if ((this.mft_offsetField.Equals(value) != true))
	            {
	                this.mft_offsetField = value;
	                this.RaisePropertyChanged("mft_offset");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte line_cfg
	    {
	        get
	        {
	            return this.line_cfgField;
	        }
	        set
	        {
	            if ((this.line_cfgField.Equals(value) != true))
	            {
	                this.line_cfgField = value;
	                this.RaisePropertyChanged("line_cfg");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public byte reply_to
	    {
	        get
	        {
	            return this.reply_toField;
	        }
	        set
	        {
	            if ((this.reply_toField.Equals(value) != true))
	            {
	                this.reply_toField = value;
	                this.RaisePropertyChanged("reply_to");
	            }
	        }
	    }

	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public uint prt_addr_max
	    {
	        get
	        {
	            return this.prt_addr_maxField;
	        }
	        set
	        {
	            if ((this.prt_addr_maxField.Equals(value) != true))
	            {
	                this.prt_addr_maxField = value;
	                this.RaisePropertyChanged("prt_addr_max");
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
