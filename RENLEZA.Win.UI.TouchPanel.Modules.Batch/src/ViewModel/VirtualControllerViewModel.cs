using System;
using System.Windows.Input;
using DRAVEVIO.CT.WPF.Common.Commands;
using Microsoft.Win32;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Edits a virtual controller descriptor: IP address, data model file and transient recorder model file.
    /// </summary>
    public class VirtualControllerViewModel
    {
        private readonly VirtualControllerDescriptor _descriptor;
        private readonly Action<bool?> _closeAction;

        public VirtualControllerViewModel(VirtualControllerDescriptor descriptor, Action<bool?> closeAction)
        {
            if (descriptor == null) throw new ArgumentNullException("descriptor");
            if (closeAction == null) throw new ArgumentNullException("closeAction");
            _descriptor = descriptor;
            _closeAction = closeAction;
            BrowseDataModel = new CTSimpleCommand(() => DataModelFile = Browse(DataModelFile));
            BrowseTransientRecorderModel = new CTSimpleCommand(() => TransientRecorderModelFile = Browse(TransientRecorderModelFile));
            Ok = new CTSimpleCommand(() => _closeAction(true), () => _descriptor.IsValid());
            Cancel = new CTSimpleCommand(() => _closeAction(false));
        }

        public string IpAddress { get { return _descriptor.IpAddress; } set { _descriptor.IpAddress = value; } }

        public string DataModelFile { get { return _descriptor.DataModelFile; } set { _descriptor.DataModelFile = value; } }

        public string TransientRecorderModelFile
        {
            get { return _descriptor.TransientRecorderModelFile; }
            set { _descriptor.TransientRecorderModelFile = value; }
        }

        public ICommand BrowseDataModel { get; private set; }

        public ICommand BrowseTransientRecorderModel { get; private set; }

        public ICommand Ok { get; private set; }

        public ICommand Cancel { get; private set; }

        private static string Browse(string current)
        {
            var dialog = new OpenFileDialog { FileName = current };
            return dialog.ShowDialog() == true ? dialog.FileName : current;
        }
    }
}
