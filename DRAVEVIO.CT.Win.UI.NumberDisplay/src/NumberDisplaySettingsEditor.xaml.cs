/*
 * Code-behind for a WPF user control whose markup holds the XamGrid DataTypesGrid; the constructor
 * builds that markup, and Dispose ends any edit still open in the grid.
 */
using System;
using System.Windows.Controls;

namespace DRAVEVIO.CT.Win.UI.NumberDisplay
{
    /// <summary>
    /// Interaction logic for NumberDisplaySettingsEditor.xaml
    /// </summary>
    public partial class NumberDisplaySettingsEditor : UserControl, IDisposable
    {
        public NumberDisplaySettingsEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Terminates the edit mode before the control is disposed.
        /// </summary>
        public void Dispose()
        {
            // Passing false ends the edit without cancelling it, so the value being typed is kept
            // rather than thrown away.
            DataTypesGrid.ExitEditMode(false);
        }
    }
}
