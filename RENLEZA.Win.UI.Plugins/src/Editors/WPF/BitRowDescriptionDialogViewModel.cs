/*
 * Backs the bit details dialog. It exposes the short text and the external file path and opens
 * that file on request. It reports OK through the callback, which the opener uses to set the
 * window's DialogResult and so close it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;

using DRAVEVIO.CT.WPF.Common.Commands;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public class BitRowDescriptionDialogViewModel
    {
        private readonly string _externalDescription;

        private readonly Action<bool> _dialogResult;

        private readonly ICommand _infoCommand;

        private readonly ICommand _okCommand;

        private readonly string _shortDescription;

        public BitRowDescriptionDialogViewModel(string shortDescription, string externalDescription, Action<bool> dialogResult)
        {
            _shortDescription = shortDescription;
            _externalDescription = externalDescription;
            _dialogResult = dialogResult;
            _infoCommand = new CTSimpleCommand(InfoExe, CanExecuteInfoCommand);
            _okCommand = new CTSimpleCommand(OkExe);
        }

        public string ShortDescription => _shortDescription;

        public string ExternalDexcription => _externalDescription;

        public ICommand InfoCommand => _infoCommand;

        public ICommand OkCommand => _okCommand;

        private bool CanExecuteInfoCommand()
        {
            // The Info button is enabled only while the path points to an existing file.
            return File.Exists(ExternalDexcription);
        }

        private void InfoExe()
        {
            // The Process object is disposed right after Start; that releases only the handle, and
            // the started program keeps running.
            using (var process = new Process { StartInfo = new ProcessStartInfo(_externalDescription) })
            {
                process.Start();
            }
        }
        private void OkExe()
        {
            _dialogResult(true);
        }
    }
}
