using System;
using System.Globalization;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;
using Infragistics.Win.UltraWinEditors;

/// SETTINGS PECTOOL WINFORMS ///

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings
{
    /// <summary>
    /// This class represents the view of parameters settings and its UI
    /// </summary>
    public partial class ParametersSettingsEditor : CTUserControl
    {
        // Backing fields

        ParametersSettings _settings;
        bool _isValidDecimalPlaces;

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ParametersSettingsEditor()
        {
            InitializeComponent();
        }    

        #endregion

        #region Private methods

        /// <summary>
        /// Show a numeric editor to edit an integer value
        /// </summary>
        /// <param name="textBox">textBox where the value should be shown</param>
        /// <param name="current">value to edit</param>
        /// <param name="min">smallest allowed value</param>
        /// <param name="max">largest allowed value</param>
        private void ShowNumericEditor(UltraTextEditor textBox, Int32 current, Int32 min, Int32 max)
        {
            // get the current locale so we can display it correctly in the editor
            NumberFormatInfo currentCulture = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            using (INumericEditorDialog editordlg = new NumericEditorDialog(CTDataType.Int32))
            {

                INumericEditor editor = editordlg.Editor;
                editor.NumberFormat = currentCulture;
                editor.MinValue = min;
                editor.MaxValue = max;
                
                editor.Value = current;

                // pop up the editor and read the new value if the OK button is pressed
                if (editordlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Int32 newValue = Convert.ToInt32(editor.Value, currentCulture);
                    textBox.Text = Convert.ToString(newValue, currentCulture);
                }                
            }
        }

        #endregion     

        #region Display update from config

        private void TxtDefaultFormatEditorTextChanged(object sender, EventArgs e)
        {
            try
            {
                NumberFormatInfo currentCulture = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
                _settings.DefaultDecimalPlaces = Convert.ToInt32(txtDecimalPlaces.Text, currentCulture);
                _isValidDecimalPlaces = true;
                
            }
            catch
            {
                _isValidDecimalPlaces = false;
            }
        }           

        private void TxtDecimalPlacesEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            ShowNumericEditor(txtDecimalPlaces, _settings.DefaultDecimalPlaces, 0, 20);
        }

        #endregion


        #region Models and validation

        public bool IsValid
        {
            get { return _isValidDecimalPlaces; }
        }


        internal ParametersSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;

                // get the current locale so we can display it correctly in the editor
                NumberFormatInfo currentCulture = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
                txtDecimalPlaces.Text = _settings.DefaultDecimalPlaces.ToString(currentCulture);
            }
        }

        #endregion
    }
}
