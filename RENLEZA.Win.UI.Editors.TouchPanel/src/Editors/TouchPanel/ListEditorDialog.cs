using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    /// <summary>
    /// Dialog around the <see cref="List"/> editor.
    /// </summary>
    public class ListEditorDialog : EditorDialogBase, IListEditorDialog
    {
        private readonly List _list = new List { Dock = DockStyle.Fill };

        public ListEditorDialog()
        {
            Controls.Add(_list);
            _list.BringToFront();
            ClientSize = new System.Drawing.Size(320, 300);
        }

        public IListEditor ListEditor
        {
            get { return _list; }
        }

        public DialogResult ShowEditor()
        {
            return ShowDialog();
        }
    }
}
