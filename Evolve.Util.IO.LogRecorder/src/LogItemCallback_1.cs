namespace Evolve.Util.IO.LogRecorder
{

    /// <summary>
	/// Defines a callback called for every read item.
	/// </summary>
	/// <typeparam name="T">The generic event or alert type.</typeparam>
	/// <param name="item">The item to process.</param>
	public delegate void LogItemCallback<T>(T item);
}
