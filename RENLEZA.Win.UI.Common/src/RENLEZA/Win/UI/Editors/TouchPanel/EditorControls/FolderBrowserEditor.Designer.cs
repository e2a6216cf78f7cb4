namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorControls {
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing;
  using System.Windows.Forms;

  using RENLEZA.Win.UI.Common.Properties;
  using RENLEZA.Win.UI.TouchPanel.Controls;

  /// <summary>
  /// User control for selecting and displaying a folder path
  /// </summary>  
  public class FolderBrowserEditor : UserControl, INotifyPropertyChanged {

    private System.ComponentModel.IContainer components = null;
    private PanelTextBox txtFolder;

    public FolderBrowserEditor() {
      InitializeComponent();      
    }

    /// <summary>
    /// Optional information that can be displayed above the tree view control. This property can be used to provide
    /// instructions to users, such as directions to select a specific folder
    /// </summary>
    [Localizable(true)]
    [Browsable(true)]
    [DefaultValue("")]
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets whether folder path can be edited in the text box
    /// </summary>
    [Browsable(true)]
    public bool IsReadOnly {
      get { return txtFolder.TextEditor.ReadOnly; }
      set { txtFolder.TextEditor.ReadOnly = value; }
    }

    /// <summary>
    /// Gets or sets the file folder where searches for the selected directory begin
    /// </summary>
    [Browsable(true)]
    public Environment.SpecialFolder RootFolder { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the user interface for creating a new folder is visible
    /// </summary>
    [Browsable(true)]
    public bool ShowNewFolderButton { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether relative paths are accepted as valid inputs
    /// </summary>
    [Browsable(true)]
    public bool AcceptRelativePaths { get; set; }

    /// <summary>
    /// Gets or sets the text of the Label of the editor
    /// </summary>
    [Localizable(true)]
    [Browsable(true)]
    public string LabelText {
      get { return this.txtFolder.LabelText; }
      set { this.txtFolder.LabelText = value; }
    }

    /// <summary>
    /// Gets or sets the width of the Label of the editor
    /// </summary>
    [Browsable(true)]
    public int LabelWidth {
      get { return this.txtFolder.LabelWidth; }
      set { this.txtFolder.LabelWidth = value; }
    }

    /// <summary>
    /// Get or sets the folder path
    /// </summary>
    [Browsable(true)]
    public string FolderName {
      get { return txtFolder.EditorText; }
      set {
        if (string.Compare(txtFolder.EditorText, value, true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
          ValidatePath(null, null);
        }
        else {
          txtFolder.EditorText = value ?? string.Empty;          
          ValidatePath(null, null);

          if (!txtFolder.IsValid && string.IsNullOrEmpty(txtFolder.EditorText)) {
            txtFolder.IsValid = true;
          }

          OnValueChanged();
        }
      }
    }

    private void OnValueChanged() {
      OnPropertyChanged(new PropertyChangedEventArgs("FolderName"));
      ValueChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// if true, then the folder path must exist
    /// </summary>
    [Browsable(true)]
    public bool FolderMustExist { get; set; }

    /// <summary>
    /// True if the folder path entered or selected is valid and false if it isn't
    /// </summary>
    public bool IsValid { get { return txtFolder.IsValid; } }

    [Browsable(true)]
    public event EventHandler ValueChanged = delegate { };

    private void txtFolder_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e) {
      using (var dlg = new FolderBrowserDialog()) {
        if (!string.IsNullOrEmpty(Description)) {
          dlg.Description = Description;
        }
        dlg.ShowNewFolderButton = ShowNewFolderButton;
        dlg.RootFolder = RootFolder;
        
        DialogResult result = dlg.ShowDialog(this);
                
        if(result == DialogResult.OK) {
          FolderName = dlg.SelectedPath;
        }
      }
    }

    private void ValidatePath(object sender, EventArgs e) {
      txtFolder.IsValid = ValidatePath();
    }

    private bool ValidatePath() {
      bool isValid = !string.IsNullOrEmpty(txtFolder.EditorText);
      if(!isValid) { return false; }
      if(!AcceptRelativePaths) {
        isValid = System.IO.Path.IsPathRooted(txtFolder.EditorText);
      }
      if(!isValid) { return false; }
      if(FolderMustExist) {
        isValid = System.IO.Directory.Exists(txtFolder.EditorText);
      }
      if(!isValid) { return false; }

      return true;
    }

    private void txtFolder_ResetButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e) {
      txtFolder.IsValid = ValidatePath();
      if(!string.IsNullOrEmpty(txtFolder.EditorText)) {
        FolderName = string.Empty;
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(PropertyChangedEventArgs e) {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null) {
        handler(this, e);
      }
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderBrowserEditor));
      this.txtFolder = new PanelTextBox();
      this.SuspendLayout();
      // 
      // txtFolder
      // 
      resources.ApplyResources(this.txtFolder, "txtFolder");
      this.txtFolder.LabelImage = Resources.Folder;
      this.txtFolder.Name = "txtFolder";
      this.txtFolder.SelectionLength = 0;
      this.txtFolder.SelectionStart = 0;
      this.txtFolder.EditorTextChanged += new EventHandler(this.ValidatePath);
      this.txtFolder.ResetButtonClicked += new EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtFolder_ResetButtonClicked);
      this.txtFolder.EditorButtonClicked += new EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtFolder_EditorButtonClicked);
      // 
      // FolderBrowserEditor
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.txtFolder);
      this.Name = "FolderBrowserEditor";
      this.ResumeLayout(false);
    }

  }
}
