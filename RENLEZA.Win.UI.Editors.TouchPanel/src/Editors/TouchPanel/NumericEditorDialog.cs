using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    /// <summary>
    /// Dialog around a <see cref="NumericEditor"/>: OK closes it only when the typed number is valid and within range.
    /// </summary>
    public class NumericEditorDialog : EditorDialogBase, INumericEditorDialog
    {
        private readonly NumericEditor _editor;

        public NumericEditorDialog(CTDataType dataType)
        {
            _editor = new NumericEditor(dataType) { Dock = DockStyle.Fill };
            Controls.Add(_editor);
            _editor.BringToFront();
            ClientSize = new System.Drawing.Size(280, 100);
            Text = "Numeric editor";
        }

        public INumericEditor Editor
        {
            get { return _editor; }
        }

        protected override bool CanAccept()
        {
            return _editor.ValidateValue();
        }
    }
}
