/*
 * Carries the value delivered by IAsyncResultProvider.ResultReceived, which AsyncTask passes on to
 * its consumer.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public class ResultReceivedEventArgs<T> : EventArgs
	{
		private readonly T _result;

		public T Result
		{
			get
			{
				return _result;
			}
		}

		public ResultReceivedEventArgs(T result)
		{
			_result = result;
		}
	}
}
