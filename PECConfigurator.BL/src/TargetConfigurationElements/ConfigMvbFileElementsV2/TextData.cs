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
	public class TextData : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private TextDataRecord[] recordField;

	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("Record")]
	    public TextDataRecord[] Record
	    {
	        get
	        {
	            return this.recordField;
	        }
	        set
	        {
	            if ((this.recordField != value))
	            {
	                this.recordField = value;
	                this.RaisePropertyChanged("Record");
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
