namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Utils
{
    /// <summary>
    /// Represents a value generator.
    /// </summary>
    /// <typeparam name="T">The generated value type.</typeparam>
    public interface IGenerator<T>
    {
        /// <summary>
        /// Gets the next generated value.
        /// </summary>
        /// <returns>The generated value.</returns>
        T Next();
    }

    /// <summary>
    /// Represents a value generator working within a range.
    /// </summary>
    /// <typeparam name="TType">The generated value type.</typeparam>
    public interface IRangeGenerator<TType> : IGenerator<TType> where TType : struct
    {
        /// <summary>
        /// Gets the minimum value of the range.
        /// </summary>
        TType MinValue { get; }

        /// <summary>
        /// Gets the maximum value of the range.
        /// </summary>
        TType MaxValue { get; }

        /// <summary>
        /// Gets the next generated value within the given bounds.
        /// </summary>
        /// <param name="minValue">The lower bound.</param>
        /// <param name="maxValue">The upper bound.</param>
        /// <returns>The generated value.</returns>
        TType Next(TType minValue, TType maxValue);

        /// <summary>
        /// Gets the next generated value up to the given bound.
        /// </summary>
        /// <param name="maxValue">The upper bound.</param>
        /// <returns>The generated value.</returns>
        TType Next(TType maxValue);
    }
}
