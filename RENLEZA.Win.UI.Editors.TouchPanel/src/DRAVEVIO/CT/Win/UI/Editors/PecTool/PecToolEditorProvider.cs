using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;

namespace DRAVEVIO.CT.Win.UI.Editors.PecTool
{
    /// <summary>
    /// The PEC tool's value editors (numeric, text, list, export logs).
    /// </summary>
    public partial class PecToolEditorProvider : IEditorProvider
    {
        public INumericEditorDialog GetNumericEditorDialog(CTDataType dataType)
        {
            return new NumericEditorDialog(dataType);
        }

        public ITextEditorDialog GetTextEditorDialog()
        {
            return new TextEditorDialog();
        }

        public IListEditorDialog GetListEditorDialog()
        {
            return new ListEditorDialog();
        }

        public IExportLogsDialog GetExportLogsDialog(string targetFile, string description)
        {
            return new ExportLogsDialog(targetFile, description);
        }
    }
}
