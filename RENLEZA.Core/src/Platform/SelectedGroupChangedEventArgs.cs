#region Using Directives

using System;

#endregion

namespace RENLEZA.Core.Platform
{
  #region Usings

  #endregion

  /// <summary>
  /// The event arguments for the SelectedGroupChanged event.
  /// </summary>
  public class SelectedGroupChangedEventArgs : EventArgs
  {
    #region Properties

    /// <summary>
    /// The current selected group.
    /// </summary>
    public IDataPointGroup SelectedGroup { get; set; }

    #endregion
  }
}
