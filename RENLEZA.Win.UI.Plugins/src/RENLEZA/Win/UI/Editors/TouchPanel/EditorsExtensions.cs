using System;
using System.Windows.Forms;

using RENLEZA.Core.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    public static class EditorsExtensions
    {
        private static object ShowNumericEditor(IWin32Window owner, IEditorProvider editorProvider, CTDataType dataType, TargetLocale locale,
            object value, double min, double max, out DialogResult result)
        {
            var numberFormat = LocalizationUtil.GetNumberFormat(locale);

            using (var numericEditor = editorProvider.GetNumericEditorDialog(dataType))
            {
                var editor = numericEditor.Editor;
                editor.MinValue = min;
                editor.MaxValue = max;
                if (value != null)
                {
                    numericEditor.Editor.Value = value;
                }

                editor.NumberFormat = numberFormat;

                result = numericEditor.ShowDialog(owner);
                return result == DialogResult.OK ? numericEditor.Editor.Value : null;
            }
        }

        /// <summary>
        /// Shows the editor and returns the edited value
        /// </summary>
        public static Int32? ShowInt32Editor(this Control textBox, IEditorProvider editorProvider, object currentValue, int min, int max)
        {
            var result = ShowNumericEditor(textBox, editorProvider, CTDataType.Int32, TargetLocale.UI, currentValue, min, max, out var dialogResult);
            if (dialogResult != DialogResult.OK)
                return null;       // did not press OK

            if (result != null)
            {
                var numberFormat = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
                textBox.Text = Convert.ToString(result, numberFormat);
                return Convert.ToInt32(result, numberFormat);
            }

            return null;
        }

        /// <summary>
        /// Shows the editor according to provided options and returns the edited value.
        /// Updates the textbox on successful result.
        /// </summary>
        public static DialogResult EditNumber(this Control control, IEditorProvider editorProvider, CTDataType dataType)
        {
            return EditNumber(control, editorProvider, dataType, TargetLocale.UI);
        }

        /// <summary>
        /// Shows the editor according to provided options and returns the edited value.
        /// Updates the textbox on successful result.
        /// </summary>
        public static DialogResult EditNumber(this Control control, IEditorProvider editorProvider, CTDataType dataType, TargetLocale locale)
        {
            return EditNumber(control, editorProvider, dataType, locale, double.NaN, double.NaN);
        }

        /// <summary>
        /// Shows the editor according to provided options and returns the edited value.
        /// Updates the textbox on successful result.
        /// </summary>
        public static DialogResult EditNumber(this Control control, IEditorProvider editorProvider, CTDataType dataType, TargetLocale locale, double min, double max)
        {
            object currentValue = null;
            if (!string.IsNullOrEmpty(control.Text))
            {
                currentValue = control.Text;
            }

            var result = ShowNumericEditor(null, editorProvider, dataType, locale, currentValue, min, max, out var dialogResult);
            if (dialogResult == DialogResult.OK)
            {
                var numberFormat = LocalizationUtil.GetNumberFormat(locale);
                control.Text = Convert.ToString(result, numberFormat);
            }

            return dialogResult;
        }


        /// <summary>
        /// Shows the editor according to provided options and returns the edited value.
        /// Updates the textbox on successful result.
        /// </summary>
        public static void EditText(this Control editedControl, IEditorProvider provider)
        {
            if (editedControl == null)
                throw new ArgumentNullException(nameof(editedControl));

            using (var editor = provider.GetTextEditorDialog())
            {
                editor.EditedText = editedControl.Text;
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    editedControl.Text = editor.EditedText;
                }
            }
        }
    }
}
