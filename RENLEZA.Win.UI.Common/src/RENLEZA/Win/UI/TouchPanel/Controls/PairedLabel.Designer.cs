namespace RENLEZA.Win.UI.TouchPanel.Controls {
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing;
  using System.Windows.Forms;
  using Infragistics.Win;
  using Infragistics.Win.Misc;

  using RENLEZA.Win.UI.Common.Controls;
  using RENLEZA.Win.UI.Common.Properties;

  /// <summary>
  /// A label composed of two sub-labels: a name label (left) and a value 
  /// label (right), used togeter to express value of a data point.
  /// </summary>
  public class PairedLabel : UserControl, IDataPointControl, IKeyedDataPointControl {

    private System.ComponentModel.IContainer components = null;
    private UltraLabel lblName;
    private UltraLabel lblValue;

    // Used to store the values of the public properties.
    private string controlKey = string.Empty;
    private string formatString = string.Empty;
    private int? dataPointId = null;

    /// <summary>
    /// Constructor that sets the default label colors from the application settings.
    /// </summary>
    public PairedLabel() {
      InitializeComponent();

      // Initialize the component to display the label's default appearance.
      lblName.Appearance.BackColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.BackgroundColor;
      lblName.Appearance.ForeColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.TextColor;
      lblName.Appearance.BorderColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.BorderColor;
      lblValue.Appearance.BackColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.TextBoxBackground;
      lblValue.Appearance.ForeColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.TextColor;
      lblValue.Appearance.BorderColor = RENLEZA.Win.UI.Common.Properties.Settings.Default.BorderColor;
    }

    /// <summary>
    /// Gets or sets the data point id
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("The numeric ID of the data point to be monitored.")]
    [DefaultValue(null)]
    [Localizable(true)]
    public int? DataPointId {
      get { return dataPointId; }
      set { dataPointId = value; }
    }

    /// <summary>
    /// Gets or sets the control key.
    /// </summary>
    /// <exception cref="ArgumentNullException"> ArgumentNullException If value equals null. </exception>
    [DefaultValue("")]
    [Localizable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("An non-localizable, alphanumeric key that identifies the label.")]
    public string ControlKey {
      get { return controlKey; }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        controlKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the data point value format.
    /// </summary>
    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    [Description("The format to be applied to the label value.")]
    public string FormatString {
      get { return formatString; }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        formatString = value;
      }
    }

    /// <summary>
    /// Gets the name label of the control.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The name/description label")]
    [Browsable(true)]
    public UltraLabel NameLabel {
      get { return lblName; }
    }

    /// <summary>
    /// Gets the value label of the control.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The value label")]
    public UltraLabel ValueLabel {
      get { return lblValue; }
    }

    /// <summary>
    /// Gets or sets name label text
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Sets the text of the name label control.")]
    [Localizable(true)]
    [Browsable(true)]
    public string NameLabelText {
      get { return lblName.Text; }
      set { lblName.Text = value; }
    }

    /// <summary>
    /// Gets or sets the text of the control. This property is hidden because it
    /// is sometimes undesirable to serialize or view the value for the base property
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override string Text {
      get { return ValueLabelText; }
      set { ValueLabelText = value; }
    }

    /// <summary>
    /// Gets or sets the text of the value label control.
    /// </summary>
    [Localizable(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Sets the text of the value label control.")]
    public string ValueLabelText {
      get { return lblValue.Text; }
      set { lblValue.Text = value; }
    }

    /// <summary>
    /// Gets or sets the text alignment.
    /// </summary>
    [Localizable(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Horizontal alignment of the displayed value.")]
    public HAlign ValueTextAlignment {
      get { return lblValue.Appearance.TextHAlign; }
      set { lblValue.Appearance.TextHAlign = value; }
    }

    /// <summary>
    /// Gets or sets the label width.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("Sets the width of the control's name label.")]
    [Localizable(true)]
    public int NameLabelWidth {
      get { return lblName.Width; }
      set { lblName.Width = value; }
    }

    /// <summary>
    /// Gets or sets whether the name label is visible
    /// </summary>
    [Localizable(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Whether to display the name label.")]
    [DefaultValue(true)]
    public bool LabelVisible {
      get { return lblName.Visible; }
      set { lblName.Visible = value; }
    }

    /// <summary>
    /// Gets or sets an image for the description label of the control.
    /// </summary>
    [Description("Image for the description label of the control."), Browsable(true)]
    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(null)]
    public System.Drawing.Image LabelImage {
      get { return (System.Drawing.Image)lblName.Appearance.Image; }
      set { lblName.Appearance.Image = value; }
    }

    /// <summary>
    /// Gets or sets the horizontal image alignment of the description label.
    /// </summary>
    [Browsable(true), Localizable(true)]
    [Description("Horizontal alignment of the description label image.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(HAlign.Default)]
    public HAlign LabelImageHAlign {
      get { return lblName.Appearance.ImageHAlign; }
      set { lblName.Appearance.ImageHAlign = value; }
    }

    /// <summary>
    /// Gets or sets the vertical image alignment of the description label.
    /// </summary>
    [DefaultValue(VAlign.Default)]
    [Browsable(true)]
    [Description("Vertical alignment of the description label image.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Localizable(true)]
    public VAlign LabelImageVAlign {
      get { return lblName.Appearance.ImageVAlign; }
      set { lblName.Appearance.ImageVAlign = value; }
    }

    /// <summary>
    /// Gets or sets the vertical name label alignment.
    /// </summary>
    [Browsable(true)]
    [Description("Vertical alignment of the text in name label.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(VAlign.Middle)]
    [Localizable(true)]
    public VAlign LabelNameTextHAlign {
      get { return lblName.Appearance.TextVAlign; }
      set { lblName.Appearance.TextVAlign = value; }
    }

    /// <summary>
    /// Gets or sets the vertical value label alignment.
    /// </summary>
    [Browsable(true)]
    [Description("Vertical alignment of the text in value label.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(VAlign.Middle)]
    [Localizable(true)]
    public VAlign LabelValueTextHAlign {
      get { return lblValue.Appearance.TextVAlign; }
      set { lblValue.Appearance.TextVAlign = value; }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PairedLabel));
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      this.lblName = new UltraLabel();
      this.lblValue = new UltraLabel();
      this.SuspendLayout();
      // 
      // lblName
      // 
      appearance1.BackColor = Color.FromArgb(82, 82, 75);
      appearance1.BorderColor = Color.FromArgb(245, 249, 218);
      appearance1.ForeColor = Color.FromArgb(245, 249, 218);
      resources.ApplyResources(appearance1, "appearance1");
      this.lblName.Appearance = appearance1;
      this.lblName.BorderStyleInner = UIElementBorderStyle.Solid;
      resources.ApplyResources(this.lblName, "lblName");
      this.lblName.Name = "lblName";
      this.lblName.Padding = new Size(2, 0);
      // 
      // lblValue
      // 
      appearance2.BackColor = Color.Black;
      appearance2.BorderColor = Color.FromArgb(245, 249, 218);
      appearance2.ForeColor = Color.FromArgb(245, 249, 218);
      resources.ApplyResources(appearance2, "appearance2");
      this.lblValue.Appearance = appearance2;
      this.lblValue.BorderStyleInner = UIElementBorderStyle.Solid;
      resources.ApplyResources(this.lblValue, "lblValue");
      this.lblValue.Name = "lblValue";
      this.lblValue.Padding = new Size(2, 0);
      // 
      // PairedLabel
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.lblValue);
      this.Controls.Add(this.lblName);
      this.Name = "PairedLabel";
      this.ResumeLayout(false);
    }

  }

}
