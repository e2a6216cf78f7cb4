/*
 * Lets a WPF window act as an IEditorDialog for Windows Forms callers. The editor is kept as the
 * window's DataContext for binding, and the WPF dialog result is mapped to a Forms DialogResult.
 */
using RENLEZA.Win.UI.Common.Util;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    /// <summary>
    /// Interaction logic for PecToolMainEditorControl.xaml
    /// </summary>
    internal partial class PecToolMainEditorControl : System.Windows.Window, IEditorDialog<IEditor>
    {
        public PecToolMainEditorControl()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
        }

        public IEditor Editor
        {
            get { return (IEditor)this.DataContext; }
            set { this.DataContext = value; }
        }

        public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            // Makes the Forms owner the parent before the modal show.
            ChildWindowHelper.SetAsChildWindow(this, owner);
            return this.ShowDialog();
        }

        public new System.Windows.Forms.DialogResult ShowDialog()
        {
            bool? result = base.ShowDialog();
            // Only true maps to OK; false or null (closed without a result) map to Cancel.
            return result == true
                ? System.Windows.Forms.DialogResult.OK
                : System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
