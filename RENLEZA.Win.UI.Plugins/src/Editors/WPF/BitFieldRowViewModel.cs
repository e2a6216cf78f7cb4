/*
 * View model for one bit row, with its state copied from the IBit once at construction, so later
 * changes to that bit object don't reach the row. IsChecked is the only mutable state.
 * ValueChanged only runs the callback given by the owning editor, which then re-reads every row.
 */
using System;
using System.IO;
using System.Windows.Input;

using DRAVEVIO.CT.WPF.Common.Commands;

using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.BitFields;
using RENLEZA.Win.UI.Plugins.Interfaces;
using RENLEZA.Win.UI.Plugins.Properties;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public class BitFieldRowViewModel : ViewModelBase
    {
        private readonly IBitDescriptor _descriptor;

        private readonly IBitFieldDetailsDialogOpener _dialog;

        private readonly ICommand _infoCommand;

        private readonly bool _isEditable;

        private readonly ICommand _valueChanged;

        private bool _isChecked;

        public BitFieldRowViewModel(IBit bit, Action valueChangedAction, IBitFieldDetailsDialogOpener dialog)
        {
            IsChecked = bit.IsSet;
            _isEditable = bit.IsEditable;
            _descriptor = bit.Descriptor;
            _dialog = dialog;
            _valueChanged = new CTSimpleCommand(valueChangedAction);
            _infoCommand = new CTSimpleCommand(InfoExe, CanExecuteInfoCommand);
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                SetProperty(ref _isChecked, value);
            }
        }

        public string Index => $"{Resources.Bit} {_descriptor.Index}";

        public bool IsEditable => _isEditable;

        public ICommand InfoCommand => _infoCommand;

        public string Description => _descriptor.Name;

        public ICommand ValueChanged => _valueChanged;

        private bool CanExecuteInfoCommand()
        {
            // Enabled when the bit has a name or its file link names an existing file; File.Exists
            // returns false for a null or empty link.
            return !string.IsNullOrEmpty(Description) || File.Exists(_descriptor.FileLink);
        }

        private void InfoExe()
        {
            // The dialog result is ignored here; opening the details changes nothing on the row.
            this._dialog.ShowDialog(Description, _descriptor.FileLink);
        }
    }
}
