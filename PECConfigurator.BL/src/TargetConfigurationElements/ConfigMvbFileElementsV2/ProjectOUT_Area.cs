namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class ProjectOUT_Area : object, System.ComponentModel.INotifyPropertyChanged
	{
	    private Signal[] signalField;

	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("Signal")]
	    public Signal[] Signal
	    {
	        get
	        {
	            return this.signalField;
	        }
	        set
	        {
	            if ((this.signalField != value))
	            {
	                this.signalField = value;
	                this.RaisePropertyChanged("Signal");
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
