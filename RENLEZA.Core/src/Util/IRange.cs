using System;

namespace RENLEZA.Core.Util
{
  /// <summary>
  /// Interface that requires defining a start and end.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface IRange<T> where T : IComparable<T>, IEquatable<T>
  {
    /// <summary>
    /// Represents the inclusive lower bound of the range.
    /// </summary>
    T Start { get; set; }

    /// <summary>
    /// Represents the inclusive upper bound of the range.
    /// </summary>
    T End { get; set; }

    /// <summary>
    /// Gets a value indicating whether this range is empty.
    /// </summary>
    bool IsEmpty { get; }

    /// <summary>
    /// Raised whenever properties have changed.
    /// </summary>
    event EventHandler<RangeChangedEventArgs<T>> Changed;

    /// <summary>
    /// Returns whether a given instance is contained in this range instance.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    bool Contains(T value);

    /// <summary>
    /// Returns whether a given range is container in this range set.
    /// </summary>
    /// <param name="rangeStart"></param>
    /// <param name="rangeEnd"></param>
    /// <returns></returns>
    bool Contains(T rangeStart, T rangeEnd);

    /// <summary>
    /// Returns whether an instance's <see cref="IRange{T}"/> part is container in this range set.
    /// </summary>
    /// <param name="range"></param>
    /// <returns></returns>
    bool Contains(IRange<T> range);
    
    /// <summary>
    /// Updates the whole range.
    /// </summary>
    /// <param name="start">Start of the range.</param>
    /// <param name="end">End of the range.</param>
    /// <exception cref="ArgumentException"><see cref="Start"/> is greater than <see cref="End"/>.</exception>
    void Update(T start, T end);

    /// <summary>
    /// Updates the range from another <see cref="IRange{T}"/>.
    /// </summary>
    /// <param name="source"></param>
    /// <exception cref="ArgumentException"><see cref="Start"/> is greater than <see cref="End"/>.</exception>
    void Update(IRange<T> source);
  }
}
