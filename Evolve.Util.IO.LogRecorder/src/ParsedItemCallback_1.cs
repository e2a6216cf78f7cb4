namespace Evolve.Util.IO.LogRecorder
{
    /// <summary>
	/// Defines a callback called for every read item.
	/// </summary>
	/// <typeparam name="T">The generic event or alert type.</typeparam>
	/// <param name="item">The item to process.</param>
	/// <param name="hasMore">A value indicating that the log file has more lines to be read.</param>
	/// <returns>A value indicating if the items reading process should continue.</returns>
	public delegate bool ParsedItemCallback<T>(T item, bool hasMore);
}
