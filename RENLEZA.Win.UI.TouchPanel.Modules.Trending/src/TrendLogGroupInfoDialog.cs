/*
 * Fills a read-only info dialog from an ILogGroupInfo once, in the constructor. Simple fields are
 * copied as text, and the sample-count range and the first and last timestamps are worked out from
 * the group's data point logs in a single pass.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Util.Logs;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
  public partial class TrendLogGroupInfoDialog : CTDialog
  {
    public TrendLogGroupInfoDialog(ILogGroupInfo info)
    {
      // InitializeComponent must run first, so even a null info leaves a laid-out dialog with
      // empty value labels.
      InitializeComponent();

      // if null, nothing to be done here...
      if (info == null) return;

      txtName.Text = info.Name + "  ";
      txtStorageDate.Text = info.DateStored.ToString("dd.MM.yyyy  HH:mm:ss") + "  ";
      txtDeviceName.Text = info.DeviceInfo.DeviceName + "  ";
      txtDeviceId.Text = info.DeviceInfo.DeviceId + "  ";

      if (info.LogEntries != null && info.LogEntries.Count > 0)
      {
        txtNumberOfLogs.Text = info.LogEntries.Count + "  ";

        // The extremes start at opposite ends so the first log sets both; for example, counts 120
        // and 80 give "[80 - 120]".
        long maxCount = 0, minCount = long.MaxValue;
        DateTime minTimestamp = DateTime.MaxValue, maxTimestamp = DateTime.MinValue;
        foreach (IDataPointLog log in info.Data)
        {
          if (log.Count > maxCount)
            maxCount = log.Count;
          if (log.Count < minCount)
            minCount = log.Count;
          if (log.FirstTimestamp < minTimestamp)
            minTimestamp = log.FirstTimestamp;
          if (log.LastTimestamp > maxTimestamp)
            maxTimestamp = log.LastTimestamp;
        }

        txtNumberOfSamples.Text = "[" + minCount.ToString() + " - " + maxCount.ToString() + "]  ";
        txtFirstTimeStamp.Text = minTimestamp.ToString("dd.MM.yyyy  HH:mm:ss") + "  ";
        txtLastTimeStamp.Text = maxTimestamp.ToString("dd.MM.yyyy  HH:mm:ss") + "  ";
      }
      else
      {
        txtNumberOfLogs.Text = "0  ";
        txtNumberOfSamples.Text = "0  ";
      }

      // Clearing leaves the editor empty, so its NullText message is shown instead.
      if (string.IsNullOrEmpty(info.Description))
      {
        txtDescription.Clear();
      }
      else
      {
        txtDescription.Text = info.Description;
      }

      return;
    }
  }
}
