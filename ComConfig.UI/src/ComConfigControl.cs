/*
 * Hosts two tabs where the user picks an Excel input file and then generates either an SCP or a
 * Fieldbus configuration from it. Generate and download clicks are forwarded to a handler for each
 * protocol, and each handler is given this control. The host calls UpdateView when a target is
 * selected. That call decides whether SCP download and reboot are shown, and it records the
 * target's IP address. Busy locks the panels and tabs while an operation runs. Unlocking removes
 * the status entry keyed by that IP address. Each file combo box keeps its recent-file history in
 * an XML file under a shared application data folder.
 */
namespace ComConfig.UI
{
  using System;
  using System.IO;
  using System.Net;
  using System.Windows.Forms;
  using DRAVEVIO.CT.PecTool.Core.Target;
  using RENLEZA.Core.Log;
  using RENLEZA.Win.UI.Common.MainTabs;
  using PECConfigurator.BL.Core.Target;

  /// <summary>
  /// User interface for generating parameter update files.
  /// </summary>
  internal partial class ComConfigControl : UserControl, IPecTargetSink<ICombinedPecTarget>
  {
    /// <summary>
    /// Parent control for reporting progress.
    /// </summary>
    private readonly IStatusControl _statusControl;

    /// <summary>
    /// Handler for Fieldbus configuration.
    /// </summary>
    private readonly FigHandler _figHandler;

    /// <summary>
    /// Handler for SCP configuration.
    /// </summary>
    private readonly ScpHandler _scpHandler;

    #region Internal fields
    /// <summary>
    /// File containing input data for SCP configuration.
    /// </summary>
    internal RENLEZA.Win.UI.Common.HistoryComboBox cmbSCPConfigFile;

    /// <summary>
    /// Whether the target device shall be rebooted after
    /// downloading the SCP configuration.
    /// </summary>
    internal CheckBox ckboxSCPReboot;

    /// <summary>
    /// File containing input data for Fieldbus configuration.
    /// </summary>
    internal RENLEZA.Win.UI.Common.HistoryComboBox cmbFIGConfigFile;
    #endregion

    /// <summary>
    /// Application-common designated folder where the configuration files are stored.
    /// </summary>
    private readonly string _commonAppPath = 
      string.Format(@"{0}{1}ComConfig{1}", 
      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
      Path.DirectorySeparatorChar);

    /// <summary>
    /// Gets the status control to use when reporting progress.
    /// </summary>
    /// <value>The status control that to use when reporting progress.</value>
    public IStatusControl StatusControl
    {
      get { return _statusControl; }
    }

    /// <summary>
    /// Gets the IP address of the currently selected target.
    /// </summary>
    /// <value>The IP address of the currently selected target.</value>
    public IPAddress IpAddress { get; private set; }

    #region Construction
    /// <summary>
    /// Prevents a default instance of the <see cref="ComConfigControl"/> class from being created.
    /// </summary>
    private ComConfigControl()
    {
      // Creates the designer controls; the public constructor chains here first, so every control
      // exists before the handlers and history paths are set up.
      InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComConfigControl"/> class.
    /// </summary>
    /// <param name="statusControl">Parent control for reporting progress.</param>
    public ComConfigControl(IStatusControl statusControl)
      : this()
    {
      _statusControl = statusControl;
      // Each handler receives this control; the click handlers below only forward to these two
      // instances.
      _scpHandler = new ScpHandler(this);
      _figHandler = new FigHandler(this);

      // A failure to create the folder is logged and shown but does not stop construction.
      if (!Directory.Exists(_commonAppPath))
      {
        try
        {
          Directory.CreateDirectory(_commonAppPath);
        }
        catch (Exception exception)
        {
          CTLog.Instance.Log("Initialization error " + exception.Message);
          MessageBox.Show(exception.Message, "Initialization error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      // Checked again because creation may have failed; in that case HistoryFile keeps the null
      // the designer set.
      if (Directory.Exists(_commonAppPath))
      {
        // For example, if the common data folder is X, this becomes
        // X\ComConfig\SCPConfigFile_history.xml, because _commonAppPath ends with a separator.
        cmbSCPConfigFile.HistoryFile = (_commonAppPath + "SCPConfigFile_history.xml");
        cmbFIGConfigFile.HistoryFile = (_commonAppPath + "FIGConfigFile_history.xml");
      }
    }
    #endregion

    #region IPecTargetSink<ICombinedPecTarget> Members
    /// <summary>
    /// Update the view based on the provided data in the case of a PEC Tool call.
    /// </summary>
    /// <param name="combinedPecTarget">The target to show in the view.</param>
    public void UpdateView(ICombinedPecTarget combinedPecTarget)
    {
      var pecTarget = combinedPecTarget.PecTarget;

      // Exact, case-sensitive match; every other controller type gets the download button and
      // reboot option back, so switching targets always resets visibility.
      if (pecTarget.TargetAccess.ControllerType == "PEC800")
      {
        btnSCPDownload.Visible = false;
        ckboxSCPReboot.Visible = false;
      }
      else
      {
        btnSCPDownload.Visible = true;
        ckboxSCPReboot.Visible = true;
      }

      IPAddress ipAddress;
      // IpAddress changes only when Identification parses as an address; otherwise the previous
      // target's address, or null before any success, is kept.
      if (IPAddress.TryParse(pecTarget.Identification, out ipAddress))
      {
        IpAddress = ipAddress;
      }
    }
    #endregion

    /// <summary>
    /// Enables/disables the UI.
    /// </summary>
    /// <param name="bbusy"><c>true</c> to disable the UI,
    /// <c>false</c> to enable it.</param>
    internal void Busy(bool bbusy)
    {
      // Disabling both panels and the tab control blocks starting a second operation or switching
      // tabs while one runs.
      if (bbusy)
      {
        Cursor = Cursors.WaitCursor;
        panelSCP.Enabled = false;
        panelFIG.Enabled = false;
        tabControl1.Enabled = false;
      }
      else
      {
        // The status entry is keyed by the target's address text, so it must match the key used
        // when the entry was added.
        if (IpAddress != null)
        {
          _statusControl.RemoveEntry(IpAddress.ToString());
        }
        panelSCP.Enabled = true;
        panelFIG.Enabled = true;
        tabControl1.Enabled = true;
        // The cursor is restored last, after everything is enabled again.
        Cursor = Cursors.Default;
      }
    }

    #region Events handlers
    /// <summary>
    /// Generates the SCP configuration file.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnScpGenerateClick(object sender, EventArgs e)
    {
      _scpHandler.Generate();
    }

    /// <summary>
    /// Triggers the download of the SCP configuration file
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnScpDownloadClick(object sender, EventArgs e)
    {
      _scpHandler.ScpDownload();
    }

    /// <summary>
    /// Event Handler for FIG Create File button
    /// </summary>
    private void OnFigGenerateClick(object sender, EventArgs e)
    {
      _figHandler.Generate();
    }

    /// <summary>
    /// Allows the user to specify an input file.
    /// </summary>
    /// <param name="comboBox">The combo box to set the file name in.</param>
    private void BrowseFile(RENLEZA.Win.UI.Common.HistoryComboBox comboBox)
    {
      using (OpenFileDialog dlg = new OpenFileDialog())
      {
        // FilterIndex is 1-based, so this selects the first filter pair in the resource string.
        dlg.Filter = ComConfig.UI.Properties.Resources.BrowseFilter_EXCEL_files;
        dlg.FilterIndex = 1;
        // Puts the process's current directory back after the dialog closes.
        dlg.RestoreDirectory = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
          try
          {
            // The stream is opened only to prove the chosen file can be read and is disposed at
            // once; if opening throws, the file is not added to the combo box.
            using (dlg.OpenFile()) 
            {
              comboBox.Add(dlg.FileName);
              // Persists the updated list to the history file set in the constructor.
              comboBox.SaveHistory();
            }
          }
          catch (Exception exception)
          {
            CTLog.Instance.Log("Error: Could not read file from disk.", exception);
            MessageBox.Show("Error: Could not read file from disk. Original error: " + exception.Message);
          }
        }
      }
    }

    /// <summary>
    /// Allows the user to specify the path of the Excel file,
    /// from which the configuration files are generated.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnScpBrowseClick(object sender, EventArgs e)
    {
      // Both browse buttons share BrowseFile and differ only in which combo box receives the file.
      BrowseFile(cmbSCPConfigFile);
    }

    /// <summary>
    /// Allows the user to specify the path of the Excel file,
    /// from which the configuration files are generated.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnFigBrowseClick(object sender, EventArgs e)
    {
      BrowseFile(cmbFIGConfigFile);
    }
    #endregion
  }
}
