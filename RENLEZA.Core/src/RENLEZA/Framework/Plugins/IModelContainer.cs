/*
 * A disposable holder that exposes a model and raises an event when it changes.
 */
using System;

namespace RENLEZA.Framework.Plugins
{
  /// <summary>
  /// The out parameter lets a container of a derived model stand in for one of its base type.
  /// </summary>
  public interface IModelContainer<out TModel> : IDisposable
  {
    TModel Model { get; }
    event EventHandler ModelChanged;
  }
}
