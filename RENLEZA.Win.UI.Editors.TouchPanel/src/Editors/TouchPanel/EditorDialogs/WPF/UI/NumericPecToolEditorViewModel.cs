/*
 * A numeric editor view model that supplies its own header image path and passes the data point
 * descriptor view model unchanged to NumericEditorViewModelBase.
 */
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    public class NumericPecToolEditorViewModel : NumericEditorViewModelBase
    {
        public override string HeaderFile
        {
            get { return "../../../../Images/Numeric.png"; }
        }

        public NumericPecToolEditorViewModel(IDataPointDescritorViewModel dataPointDescriptorViewModel)
            : base(dataPointDescriptorViewModel)
        {
        }

    }
}
