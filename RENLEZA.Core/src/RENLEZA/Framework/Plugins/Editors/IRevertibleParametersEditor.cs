using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Editors
{
    /// <summary>
    /// Writes parameter values and can undo the edits, restoring the value a parameter had before its first edit.
    /// </summary>
    public interface IRevertibleParametersEditor
    {
        IDeviceDataProvider DataProvider { get; set; }

        bool IsEditable(IDataPointDescriptor descriptor);

        /// <summary>
        /// Writes <paramref name="newValue"/>, keeping <paramref name="oldValue"/> for an undo.
        /// </summary>
        void EditValue(IDataPointDescriptor descriptor, object newValue, object oldValue);

        bool CanRevert(IDataPointDescriptor descriptor);

        /// <returns>the value an undo restores, null when there is none</returns>
        object GetSavedValue(IDataPointDescriptor descriptor);

        void Revert(IDataPointDescriptor descriptor);
    }
}
