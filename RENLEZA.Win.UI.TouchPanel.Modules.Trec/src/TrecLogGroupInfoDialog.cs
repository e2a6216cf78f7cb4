/*
 * Shows read-only details of one or more log groups in labels on a "General" tab and in a
 * description box on a second tab. The list constructor handles several groups by giving the outer
 * tab strip one tab per group. All of those tabs share the single page that hosts the property
 * tabs, and switching tabs refills the same labels from the matching list entry. With one group,
 * or from the single-object constructor, the outer strip is removed and the property tabs sit
 * directly on the form. The list entries are filled through the base-interface FillData, which
 * hands richer objects to the other overload first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using RENLEZA.Util.Logs;
using RENLEZA.Win.UI;
using Infragistics.Win.UltraWinTabControl;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
  /// <summary>
  /// Dialog which shows log group info.
  /// </summary>
  public partial class TrecLogGroupInfoDialog : CTDialog
  {
    /// <summary>
    /// List with log group info objects.
    /// </summary>
    private List<ILogGroupInfo> infos;

    /// <summary>
    /// Constructor.
    /// </summary>
    public TrecLogGroupInfoDialog(List<ILogGroupInfo> info)
      : base()
    {
      infos = info;

      InitializeComponent();

      // A null list leaves every label empty, and infos stays null, so the tab-change handler
      // never fills anything.
      if (info == null)
      {
        Controls.Remove(this.mainTabs);
        Controls.Add(this.propertyTabs);
        return;
      }

      // The designer already created the first outer tab, so only its caption needs setting here.
      if (info.Count > 1)
      {
        mainTabs.Tabs[0].Text = "Log 1";
      }
      else
      {
        Controls.Remove(this.mainTabs);
        Controls.Add(this.propertyTabs);
      }

      // Starts at 1 because the designer's tab covers the first group; three groups give tabs "Log
      // 1", "Log 2", "Log 3". Every new tab points at the same page, so only one set of labels
      // exists.
      for (int i = 1; i < infos.Count; i++)
      {
        UltraTab tab = new UltraTab();
        tab.TabPage = ultraTabPageControlMain;
        tab.Text = "Log " + (i + 1);
        this.mainTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tab });
      }

      FillData(infos[0]);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public TrecLogGroupInfoDialog(ITrecLogGroupInfo info)
      : base()
    {
      InitializeComponent();

      // A null object keeps the two-level tab layout with all labels empty.
      if (info == null)
      {
        return;
      }

      Controls.Remove(this.mainTabs);
      Controls.Add(this.propertyTabs);

      FillData(info);
    }

    /// <summary>
    /// Sub will be called if main tab is changed
    /// </summary>
    private void mainTabs_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
    {
      // Tabs were added in list order, so the selected tab's index picks the list entry whose data
      // overwrites the shared labels.
      int index = e.Tab.Index;

      if ((infos != null) && (infos.Count >= index) && (infos[index] != null))
      {
        FillData(infos[index]);
      }
    }

    /// <summary>
    /// Fills the dialog with the data of the group info object.
    /// </summary>
    private void FillData(ITrecLogGroupInfo info)
    {
      this.txtName.Text = info.Name + "  ";
      // The format shows microseconds, with two spaces between date and time, and two trailing
      // spaces pad every label text.
      this.txtStorageDate.Text = info.DateStored.ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtDeviceName.Text = info.DeviceInfo.DeviceName + "  ";
      this.txtDeviceId.Text = info.DeviceInfo.DeviceId + "  ";
      this.txtRecorderName.Text = info.RecorderName + "  ";
      this.txtFirstTimeStamp.Text = info.GetFirstTimestamp().ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtLastTimeStamp.Text = info.GetLastTimestamp().ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtTriggerTimeStamp.Text = info.TriggerDate.ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtSampleInterval.Text = info.SamplingInterval.ToString() + " µs  ";

      // A null or empty entry list shows zero for both counts.
      if ((info.LogEntries != null) && (info.LogEntries.Count > 0))
      {
        this.txtNumberOfLogs.Text = info.LogEntries.Count.ToString() + "  ";

        long sampleCount = 0L;

        // Samples show the largest ItemCount among the entries, not their sum: entries holding
        // 100, 250 and 80 items show 250.
        foreach (var log in info.LogEntries)
        {
          if (log.ItemCount > sampleCount) sampleCount = log.ItemCount;
        }

        this.txtNumberOfSamples.Text = sampleCount.ToString() + "  ";
      }
      else
      {
        this.txtNumberOfLogs.Text = "0  ";
        this.txtNumberOfSamples.Text = "0  ";
      }

      // Clear empties the editor so the NullText set in the designer can show instead.
      if (String.IsNullOrEmpty(info.Description))
      {
        this.txtDescription.Clear();
      }
      else
      {
        this.txtDescription.Text = info.Description;
      }
    }

    /// <summary>
    /// Fills the dialog with the data of the group info object.
    /// </summary>
    private void FillData(ILogGroupInfo info)
    {
      // An object that also implements ITrecLogGroupInfo first gets recorder, trigger and interval
      // filled by the other overload. The common fields below are then written again from the same
      // object.
      ITrecLogGroupInfo tlgi = info as ITrecLogGroupInfo;

      if (tlgi != null)
      {
        FillData(tlgi);
      }

      this.txtName.Text = info.Name + "  ";
      this.txtStorageDate.Text = info.DateStored.ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtDeviceName.Text = info.DeviceInfo.DeviceName + "  ";
      this.txtDeviceId.Text = info.DeviceInfo.DeviceId + "  ";
      this.txtFirstTimeStamp.Text = info.GetFirstTimestamp().ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";
      this.txtLastTimeStamp.Text = info.GetLastTimestamp().ToString("dd.MM.yyyy  HH:mm:ss.ffffff") + "  ";

      if ((info.LogEntries != null) && (info.LogEntries.Count > 0))
      {
        this.txtNumberOfLogs.Text = info.LogEntries.Count.ToString() + "  ";

        long sampleCount = 0L;

        foreach (var log in info.LogEntries)
        {
          if (log.ItemCount > sampleCount) sampleCount = log.ItemCount;
        }

        this.txtNumberOfSamples.Text = sampleCount.ToString() + "  ";
      }
      else
      {
        this.txtNumberOfLogs.Text = "0  ";
        this.txtNumberOfSamples.Text = "0  ";
      }

      if (String.IsNullOrEmpty(info.Description))
      {
        this.txtDescription.Clear();
      }
      else
      {
        this.txtDescription.Text = info.Description;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only when it was set. base.Dispose takes care of the form's child
      // controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
