using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Monitoring;
using System;
using System.Collections.Generic;

namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Represents view for trending module (data points/file selection).
  /// </summary>
  public interface ITrendingItemBrowserView
  {
    /// <summary>
    /// Adds new view for given identifier .
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="caption">The caption.</param>
    void AddTab(string id, string caption);

    /// <summary>
    /// Gets the tabs count.
    /// </summary>
    /// <value>
    /// The tabs count.
    /// </value>
    int TabsCount { get; }

    /// <summary>
    /// Gets or sets the index of the active tab.
    /// </summary>
    /// <value>
    /// The index of the active tab.
    /// </value>
    int ActiveTabIndex { get; set; }

    /// <summary>
    /// Binds the items.
    /// </summary>
    /// <param name="items">The items.</param>
    void BindItems(IList<MonitoredItem> items);

    /// <summary>
    /// Gets the index of the active item.
    /// </summary>
    /// <value>
    /// The index of the active item.
    /// </value>
    int ActiveItemIndex { get; }

    /// <summary>
    /// Selects list entry at specified index.
    /// </summary>
    /// <param name="indexToSelect">Index of the item to be selected.</param>
    void SelectIndex(int indexToSelect);

    /// <summary>
    /// Moves the selection one entry down
    /// </summary>
    void MoveSelectionDown();

    /// <summary>
    /// Moves the selection one entry up.
    /// </summary>
    void MoveSelectionUp();
    
    /// <summary>
    /// Gets the active item.
    /// </summary>
    /// <value>
    /// The active item.
    /// </value>
    MonitoredItem ActiveItem { get; }

    /// <summary>
    /// Sets a value indicating whether moving up/down of data points/log files is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if data point moving is enabled; otherwise, <c>false</c>.
    /// </value>
    bool IsSwappingEnabled { set; }

    /// <summary>
    /// Sets a value indicating whether adding is possible.
    /// </summary>
    /// <value>
    /// <c>true</c> if user can add new log or data point; otherwise, <c>false</c>.
    /// </value>
    bool IsAddButtonEnabled { set; }
    
    /// <summary>
    /// Sets a value indicating whether removing of selected element is possible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if user can remove selected log or data point; otherwise, <c>false</c>.
    /// </value>
    bool IsRemoveButtonEnabled { set; }

    /// <summary>
    /// Sets a value indicating whether data point info button can be clicked
    /// </summary>
    /// <value>
    /// <c>true</c> if data point info button is enabled otherwise, <c>false</c>.
    /// </value>
    bool IsInfoButtonEnabled { set; }

    /// <summary>
    /// Sets a value indicating whether advatned settings button is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if advatned settings button is visible; otherwise, <c>false</c>.
    /// </value>
    bool IsAdvancedSettingsButtonVisible { set; }

    /// <summary>
    /// Sets the view title
    /// </summary>
    /// <value>The title.</value>
    string Title { set; }

    /// <summary>
    /// Shows the data point information dialog.
    /// </summary>
    /// <param name="desc">The data point descriptor.</param>
    void ShowDataPointInformationDialog(IDataPointDescriptor desc);

    /// <summary>
    /// Displays the data point descriptors selector.
    /// </summary>
    /// <param name="deviceId">The device identifier.</param>
    /// <param name="rootGroup">The root group.</param>
    /// <param name="userGroup">The user group.</param>
    /// <param name="listSize">Size of the list.</param>
    /// <returns>Selected data point descriptors.</returns>
    DataPointDescriptorCollection SelectDataPointDescriptors(string deviceId, IDataPointGroup rootGroup, IDataPointGroup userGroup, int listSize);
  }
}
