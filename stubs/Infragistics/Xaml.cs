// Stand-in for the Infragistics WPF grid (XamGrid, xmlns http://schemas.infragistics.com/xaml), built on the WPF
// DataGrid. Builds here; WPF does not run under Mono.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Grids")]

namespace Infragistics.Controls.Grids
{
    public class XamGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>Ends editing of the current cell: keeps the edit, or drops it when cancel is true.</summary>
        public void ExitEditMode(bool cancel) { if (cancel) CancelEdit(); else CommitEdit(); }
    }
}
