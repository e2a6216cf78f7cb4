using System.Windows.Forms;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.ViewInterfaces
{
    /// <summary>Internal UI for log browse dialog.</summary>
    internal interface ILogBrowserDialogInternal : ILogBrowserDialog
    {
        /// <summary>Source for search tab.</summary>
        BindingSource LogGroupItemsSource { get; }

        /// <summary>Source for details tab.</summary>
        BindingSource DataPointItemSource { get; }

        /// <summary>Changes the okButton enabled state.</summary>
        bool OkButtonEnabled { set; }

        /// <summary>Changes the deleteButton enabled state.</summary>
        bool DeleteButtonEnabled { set; }

        /// <summary>Selected item in log groups tree in search control.</summary>
        LogGroupInfo SelectedItem { get; }

        /// <summary>Loaded log group saved in cache.</summary>
        LogGroupInfo LoadedGroup { get; set; }

        /// <summary>Adds control to container panel which contains the control with additional info.</summary>
        void AddControlWithAdditionalInfo(Control control);
    }
}
