/*
 * Event source for AsyncTask: GetResultAsync starts work that reports through ResultReceived or
 * TimeoutElapsed.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public interface IAsyncResultProvider<T>
	{
		event EventHandler<ResultReceivedEventArgs<T>> ResultReceived;
		event EventHandler TimeoutElapsed;

		void GetResultAsync();
	}
}
