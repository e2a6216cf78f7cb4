using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.UI.Views;
using RENLEZA.Win.UI.Common.Interfaces;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// Interface for the parameters view. 
    /// Contains all common controls for both views in panel mode and tab mode.
    /// </summary>
    /// <seealso cref="global::CT.Framework.Plugins.UI.Views.IRefreshableView" />
    public interface IParametersView : IRefreshableView, ICtView
    {
        IParametersList ParametersList { get; }

        /// <summary>
        /// Sets the action for refresh the parameters values.
        /// </summary>
        /// <value>
        /// The refresh parameters values action.
        /// </value>
        System.Action RefreshParametersValuesAction { set; }

        /// <summary>
        /// Gets or sets the data points editor.
        /// </summary>
        /// <value>
        /// The data points editor.
        /// </value>
        IRevertibleParametersEditor DataPointsEditor { get; set; }

        /// <summary>
        /// Gets the edit button.
        /// </summary>
        /// <value>
        /// The edit button.
        /// </value>
        IButton EditButton { get; }

        /// <summary>
        /// Gets the undo button.
        /// </summary>
        /// <value>
        /// The undo button.
        /// </value>
        IButton UndoButton { get; }

        /// <summary>
        /// Gets the show bookmark button.
        /// </summary>
        /// <value>
        /// The show bookmark button.
        /// </value>
        IButton ShowBookmarkButton { get; }

        /// <summary>
        /// Gets the show information button.
        /// </summary>
        /// <value>
        /// The show information button.
        /// </value>
        IButton ShowInfoButton { get; }

        /// <summary>
        /// Gets the toggle data point filter button.
        /// </summary>
        /// <value>
        /// The toggle data point filter button.
        /// </value>
        IToggleButton ToggleDataPointFilterButton { get; }

        IToggleButton TagFilterButton { get; }


        /// <summary>
        /// Determines whether the specified filters selection is changed.
        /// </summary>
        /// <param name="tagsSelections">The tags selections.</param>
        /// <returns></returns>
        bool IsActiveFiltersSelectionChanged(ICollection<FilterTag> tagsSelections);


        /// <summary>
        /// Gets a value indicating whether undo is confirmed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if undo is confirmed; otherwise, <c>false</c>.
        /// </value>
        bool IsUndoConfirmed(IDataPointDescriptor descriptor, object currentValue, object cachedValue);

        /// <summary>
        /// Gets the parameters editor view.
        /// </summary>
        /// <value>
        /// The editor view instance.
        /// </value>
        IParametersEditorView EditorView { get; }

        /// <summary>
        /// Shows the data point information dialog.
        /// </summary>
        /// <param name="dataPointDescriptor">The data point descriptor.</param>
        /// <param name="parametersService">The parameters service, which is required to get the information.</param>
        /// <param name="dataPointFormatter">The data point formatter for proper formatting.</param>
        void ShowDataPointInformationDialog(IDataPointDescriptor dataPointDescriptor,
            IParametersService parametersService,
            IDataPointFormatter dataPointFormatter);
    }

}
