using System.Windows.Forms;

namespace RENLEZA.Win.UI
{
    /// <summary>
    /// A <see cref="CTForm"/> shown as a modal dialog: fixed border, no minimize/maximize box, not in the
    /// task bar, centred on its owner. Derived dialogs' designer code may change any of these.
    /// </summary>
    public class CTDialog : CTForm
    {
        public CTDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
