/*
 * Shows the file dialogs for event export and runs the chosen operation behind a progress dialog.
 * For CSV export, GetSuggestedPath picks the target path. For binary files, SaveEvents and
 * LoadEvents show their own dialogs, then serialize or deserialize the device event service.
 */
using System;
using System.IO;
using System.Windows.Forms;

using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Services;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Export
{
  public class ExportService : BaseExportService
  {
    /// <summary>
    /// Returns the file the user picked, or null on cancel; the dialog opens in the folder of the
    /// suggested path.
    /// </summary>
    protected override String GetSuggestedPath(String suggestedPath)
    {
      using (SaveFileDialog dialog = new SaveFileDialog())
      {
        dialog.RestoreDirectory = true;
        dialog.DefaultExt = ".csv";
        dialog.Filter = @"Comma separated values (*.csv)|*.csv|All files (*.*)|*.*";
        dialog.InitialDirectory = Path.GetDirectoryName(suggestedPath);

        if (dialog.ShowDialog() != DialogResult.OK)
        {
          return null;
        }

        return dialog.FileName;
      }
    }

    /// <summary>
    /// Returns the chosen path after serializing, or null when cancelled, in which case nothing is
    /// written. The service is cast to IToSingleFileSerializer only inside the progress action.
    /// </summary>
    public static String SaveEvents(String suggestedPath, IDeviceEventService service)
    {
      using (SaveFileDialog dialog = new SaveFileDialog())
      {
        dialog.RestoreDirectory = true;
        dialog.DefaultExt = ".bin";
        dialog.Filter = @"Offline files (*.bin)|*.bin|All files (*.*)|*.*";
        dialog.InitialDirectory = Path.GetDirectoryName(suggestedPath);

        if (dialog.ShowDialog() != DialogResult.OK)
        {
          return null;
        }

        suggestedPath = dialog.FileName;
      }

      ShowProgressDialog(Properties.Resources.Status_BinaryExportProgress,
        () => ((IToSingleFileSerializer)service).Serialize(suggestedPath));

      return suggestedPath;
    }

    /// <summary>
    /// Here suggestedPath is a folder and is used directly as the initial directory, while
    /// SaveEvents uses the folder of a file path. Nothing is returned, and a cancelled dialog loads
    /// nothing.
    /// </summary>
    public static void LoadEvents(String suggestedPath, IDeserializableDeviceService service)
    {
      using (OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.RestoreDirectory = true;
        dialog.DefaultExt = ".bin";
        dialog.Filter = @"Offline files (*.bin)|*.bin|All files (*.*)|*.*";
        dialog.InitialDirectory = suggestedPath;

        if (dialog.ShowDialog() != DialogResult.OK)
        {
          return;
        }

        suggestedPath = dialog.FileName;
      }

      ShowProgressDialog(Properties.Resources.Status_BinaryImportProgress,
        () => service.Deserialize(suggestedPath));
    }
  }
}
