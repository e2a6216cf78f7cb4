using System.Collections.Generic;

namespace RENLEZA.Win.UI.Plugins.Interfaces
{
    /// <summary>
    /// Defines an interface that returns a list of IEditorViewModels objects for a given IDataPointDescritorViewModel object.
    /// </summary>
    public interface IEditorControlsProvider
    {
        /// <summary>
        /// Creates a list of IEditorViewModels objects for a given IDataPointDescritorViewModel object
        /// </summary>
        /// <param name="dataPoint">The data point for which this editor controls provider will create its controls</param>
        /// <returns>IEnumerable<IEditorViewModel> specifying the list of editors that are available for the given IDataPointDescritorViewModel object</returns>
        IEnumerable<IEditorViewModel> CreateEditors(IDataPointDescritorViewModel dataPoint);
    }
}
