/*
 * Numeric display view model whose only added behaviour is assigning a string value in Binary mode
 * and reporting an empty header.
 */
namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public class NumericDisplayViewModel : NumericEditorViewModelBase
    {
        #region ctor.

        public NumericDisplayViewModel(RENLEZA.Win.UI.Plugins.Interfaces.IDataPointDescritorViewModel dataPointDescriptorViewModel)
            : base(dataPointDescriptorViewModel)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sets the binary value of the property
        /// </summary>
        /// <param name="value"></param>
        public void SetBinaryValue(string value)
        {
            // The caller's mode is saved so the Binary switch lasts only for this one assignment.
            NumericEditorMode mode = EditorType;
            EditorType = NumericEditorMode.Binary;
            try
            {
                EditorValue = value;
            }
            finally
            {
                // Runs even if the assignment throws, so the mode is always restored.
                EditorType = mode;
            }
        }
        #endregion

        #region overrides
        public override string HeaderFile
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
