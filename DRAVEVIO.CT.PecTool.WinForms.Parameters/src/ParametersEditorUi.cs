/*
 * Opens the PEC tool value editor dialog for a data point, owned by the window given at
 * construction, and hands an accepted value to a revertible editor.
 */
using System;
using System.Windows.Forms;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Win.UI.Plugins.Editors;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    /// <summary>
    /// Visualization of value editor.
    /// </summary>
    public class ParametersEditorUi : IParametersEditorView
    {
        /// <summary>
        /// Calling Window.
        /// </summary>
        private readonly IWin32Window _owner;

        public ParametersEditorUi(IWin32Window owner)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            _owner = owner;
        }

        public void ShowAndEditValueEditor(object value, IDataPointDescriptor descriptor, IDataPointDetailsRepository dataPointDetailsRepository,
            IRevertibleParametersEditor revertibleParametersEditor)
        {
            // The using block disposes the dialog whatever the outcome.
            using (IEditorDialog<IEditor> editorDlg =  new PecToolEditorProvider().GetEditorDialog(descriptor))
            {
                // A null value leaves the editor's own initial value in place.
                if (value != null)
                    editorDlg.Editor.Value = value;

                DialogResult result = editorDlg.ShowDialog(_owner);

                if (result == DialogResult.OK)
                {
                    // Both the new value and the original are passed so the edit can be reverted;
                    // on Cancel nothing is changed.
                    revertibleParametersEditor.EditValue(descriptor, editorDlg.Editor.Value, value);
                }
            }
        }
    }
}
