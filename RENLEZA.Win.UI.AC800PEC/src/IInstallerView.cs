/*
 * Defines the contract between an installer form and the modes that drive it. A mode receives the
 * form through Init, then pushes texts and enabled or visible flags into it and reads back the
 * selected file, IP address and checkbox states. Most form properties are write-only, so state
 * flows one way, from the mode to the form. Dialogs, errors and confirmations are requested
 * through the operation methods.
 */
using System.Net;

namespace RENLEZA.Win.UI.AC800PEC
{
    public delegate void EmbeddedControlEventHandler(int index);

    interface IInstallerFormView
    {
        //Properties        
        string FilesHistoryFile { set; }
        
        string IpAddressesHistoryFile { set; }
        
        string Text { set;}
        
        string ArchiveButtonText { set; }
        bool ArchiveButtonEnabled { set; }

        string ExecuteButtonText { set; }

        bool IsIpConfigCheckboxVisible { set; }
        bool IsIpConfigCheckboxEnabled { set; }
        bool IsIpConfigCheckboxChecked { get; }

        bool IsStopApplicationsAndRebootCheckBoxVisible { set; }
        bool IsStopApplicationsAndRebootCheckBoxEnabled { set; }
        bool IsStopApplicationsAndRebootCheckBoxChecked { get; }

        string SomeLabelText { set; }
      
        IPAddress SelectedIpAddress
        {
            get;
        }

        string SelectedFile
        {
            get;
        }

        /// <summary>
        /// This is the only enabled flag that can also be read, so a mode can check whether file
        /// selection is currently allowed.
        /// </summary>
        bool FileSelectionButtonEnabled
        {
            get;
            set;
        }

        bool IsCompareButtonEnabled
        {
            set;
        }

        bool IsCancelButtonEnabled
        {
            set;
        }

        bool IsExecuteButtonEnabled
        {
            set;
        }


        //Operations        
        void ShowOpenDialog();

        void ShowSaveDialog();

        void ShowError(string title, string message);

        void Close();

        bool IsConfirmed(string title, string message);
    }

    interface IInstallerMode
    {
        void Init(IInstallerFormView view);

        void EnableControls();

        void Compare();

        void Execute();

        void ShowDialog();
    }
}
