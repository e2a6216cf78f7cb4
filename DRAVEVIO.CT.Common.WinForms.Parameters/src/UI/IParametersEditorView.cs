/*
 * Declares a single view operation that opens a value editor for one data point, given its value,
 * descriptor, details repository and a revertible parameters editor.
 */
using DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails;
using RENLEZA.Framework.Plugins.Editors;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public interface IParametersEditorView
    {
        void ShowAndEditValueEditor(object value, global::RENLEZA.Core.Platform.IDataPointDescriptor dataPointDescriptor,
            IDataPointDetailsRepository dataPointDetailsRepository,
            IRevertibleParametersEditor revertibleParametersEditor);
    }
}
