using System;

namespace Evolve.Util.IO.LogRecorder
{
    /// <summary>
	/// Defines a callback called for every batch of items read.
	/// </summary>
	/// <typeparam name="T">The generic event or alert type.</typeparam>
	/// <param name="itemList">The ordered batch list to process.</param>
	public delegate void LogBufferCallback<T>(LogBuffer<T> itemList) where T:IComparable<T>;
}
