namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2 {
    using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class TextDataRecord : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private string abbreviationField;

	    private string descriptionField;

	    /// <remarks/>
	    public string Abbreviation
	    {
	        get
	        {
	            return this.abbreviationField;
	        }
	        set
	        {
	            if ((this.abbreviationField != value))
	            {
	                this.abbreviationField = value;
	                this.RaisePropertyChanged("Abbreviation");
	            }
	        }
	    }

	    /// <remarks/>
	    public string Description
	    {
	        get
	        {
	            return this.descriptionField;
	        }
	        set
	        {
	            if ((this.descriptionField != value))
	            {
	                this.descriptionField = value;
	                this.RaisePropertyChanged("Description");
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
