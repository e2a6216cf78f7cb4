namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
    using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class ProjectIN_Area : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private Parameter[] parameterField;

	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("Parameter")]
	    public Parameter[] Parameter
	    {
	        get
	        {
	            return this.parameterField;
	        }
	        set
	        {
	            if ((this.parameterField != value))
	            {
	                this.parameterField = value;
	                this.RaisePropertyChanged("Parameter");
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
