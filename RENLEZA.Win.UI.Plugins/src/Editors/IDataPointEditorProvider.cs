using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Plugins.Editors
{
    /// <summary>
    /// Encapsulates a way to access editor dialogs for a given <see cref="IDataPointDescriptor"/>.
    /// </summary>
    public interface IDataPointEditorProvider
    {        
        /// <summary>
        /// Gets the editor dialog instance.
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns></returns>
        IEditorDialog<IEditor> GetEditorDialog(IDataPointDescriptor descriptor);
    }
}
