/*
 * Workflow step that applies a license update file to the license context. The command opens a
 * file-open dialog and puts the picked path into FilePath with change notification. IsValid checks
 * that path, and Execute streams the file into the context handler's UpdateLicense.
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
    public class UpdateLicenseViewModel : ViewModelBase, IInstallationStep
    {
        private readonly ILicenseContextHanlder _contextHanlder;
        /// <summary>
        /// IsValid and Execute read this field. Bindings should set FilePath so that notification
        /// fires.
        /// </summary>
        private String _filePath;

        public UpdateLicenseViewModel(ILicenseContextHanlder contextHanlder)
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
                // Each read of GetFilePath returns a new command. A cancelled dialog keeps the
                // previous path.
                return new CTSimpleCommand(() =>
                                               {
                                                   using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog
                                                                                                                    {
                                                                                                                        Filter = Properties.Resources.LicensingUpdateLicenseFileFilter
                                                                                                                    })
                                                   {
                                                       if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                                           return;
                                                       FilePath = openFileDialog.FileName;
                                                   }
                                               });
            }
        }

        public bool IsValid()
        {
            // Unlike the context export step, the file must already exist as well as carry the
            // expected extension, which is compared case-insensitively. Existence is checked
            // before the extension.
            if (String.IsNullOrWhiteSpace(_filePath))
                return false;
            if (!File.Exists(_filePath))
                return false;
            if (!_filePath.EndsWith(".wibucmrau", StringComparison.OrdinalIgnoreCase))
                return false;

            return true;
        }

        public bool Execute()
        {
            // FileMode.Open fails if the file was removed after IsValid ran. Exceptions from
            // opening the file or from UpdateLicense are not caught and reach the caller, and the
            // using block closes the file either way.
            using (FileStream fileStream = new FileStream(_filePath, FileMode.Open))
            {
                _contextHanlder.UpdateLicense(fileStream);
                return true;
            }
        }
    }
}
