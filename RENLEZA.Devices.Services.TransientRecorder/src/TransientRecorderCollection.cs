using System;
using System.Collections.Generic;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Represents a collection of transient recorders.
  /// </summary>
  [Serializable()]
  public class TransientRecorderCollection : RENLEZA.Core.Util.NumericallyKeyedCollection<ITransientRecorder>
  {
    #region public interface (1)

    /// <summary>
    /// Gets the key for a given item.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns></returns>
    protected override int GetKeyForItem(ITransientRecorder item)
    {
      return item.RecorderId;
    }

    #endregion public interface

    #region [CONSTRUCTION] -------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="TransientRecorderCollection"/> class.
    /// </summary>
    public TransientRecorderCollection()
    {
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="TransientRecorderCollection"/> class.
    /// </summary>
    /// <param name="items">The items.</param>
    public TransientRecorderCollection(IEnumerable<ITransientRecorder> items)
      : base(items)
    {
    }

    #endregion [CONSTRUCTION] ----------------------------------------
  }
}
