/*
 * Base for view models that report validation through IDataErrorInfo, as WPF bindings with
 * ValidatesOnDataErrors read it. By default neither any property nor the whole object has an
 * error; subclasses override the indexer or Error to add rules.
 */
using System.ComponentModel;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Common.ViewModels
{
    /// <summary>
    /// Provides base functionality for view models with support for IDataErrorInfo
    /// </summary>
    public abstract class DataErrorInfoViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Text considered valid for IDataErrorInfo.Error
        /// </summary>
        protected static readonly string NoError = string.Empty;

        /// <summary>
        /// Returns error information associated with a property.
        /// </summary>
        /// <remarks>By default returns DataErrorInfoViewModel.NoError for any columnName</remarks>
        /// <seealso cref="DataErrorInfoViewModel.NoError"/>
        public virtual string this[string columnName]
        {
            get
            {
                // Bindings treat an empty string as valid, so every property passes until a
                // subclass overrides this indexer.
                return NoError;
            }
        }

        /// <summary>
        /// Returns error information about the object as a whole (not a property).
        /// </summary>
        /// <returns>Information related not to a property, but to the whole object.</returns>
        /// <remarks>By default returns null</remarks>
        public virtual string Error
        {
            get { return null; }
        }
    }
}
