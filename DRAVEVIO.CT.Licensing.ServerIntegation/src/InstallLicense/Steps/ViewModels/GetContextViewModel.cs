/*
 * Workflow step that saves the current license context to a file chosen by the user. The command
 * opens a save dialog and stores the picked path in FilePath, which raises change notification
 * through SetProperty. IsValid then checks the path, and Execute has the context handler write
 * into that file.
 */
using System;
using System.IO;
using System.Windows.Input;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using DRAVEVIO.CT.WPF.Common.Commands;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using Properties=DRAVEVIO.CT.Licensing.ServerIntegation.Properties;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class GetContextViewModel : ViewModelBase, IInstallationStep
    {
        private readonly ILicenseContextHanlder _contextHanlder;
        /// <summary>
        /// IsValid and Execute read this field. Set it through FilePath so bindings are notified.
        /// </summary>
        private String _filePath;

        public GetContextViewModel(ILicenseContextHanlder contextHanlder)
        {
            if (contextHanlder == null) throw new ArgumentNullException("contextHanlder");
            _contextHanlder = contextHanlder;
        }

        public string FilePath
        {
            get { return _filePath; }
            set { SetProperty(ref _filePath, value, "FilePath"); }
        }

        public ICommand GetFilePath
        {
            get
            {
                // A new command is built on every read of the property. Cancelling the dialog
                // leaves FilePath unchanged.
                return new CTSimpleCommand(() =>
                                               {
                                                   using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog
                                                                                                                    {
                                                                                                                        Filter = Properties.Resources.LicensingReadContextFileFilter
                                                                                                                    })
                                                   {
                                                       if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                                           return;
                                                       FilePath = saveFileDialog.FileName;
                                                   }
                                               });
            }
        }

        public bool IsValid()
        {
            // Only the name is checked: the path must be non-blank and have the expected
            // extension, compared case-insensitively. The file need not exist, because Execute
            // creates it.
            if (String.IsNullOrWhiteSpace(_filePath))
                return false;
            if (!_filePath.EndsWith(".wibucmrac", StringComparison.OrdinalIgnoreCase))
                return false;

            return true;
        }

        public bool Execute()
        {
            // FileMode.Create makes a new file or truncates an existing one. IO errors and handler
            // exceptions are not caught here and reach the caller.
            using (FileStream fileStream = new FileStream(_filePath, FileMode.Create))
            {
                _contextHanlder.GetContext(fileStream);
                return true;
            }
        }
    }
}
