using System;
using System.Collections.Generic;
using System.Threading;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using DRAVEVIO.CT.Storage.Trending.Persistors;

namespace RENLEZA.Devices.Services.SlowTrending
{
	/// <summary>
	///     Class for changing the actual log file where values are written to
	/// </summary>
	internal class SlowTrendingDiskManager
	{
		#region Constructors

		/// <summary>
		///     Creates a new instance.
		///     This starts a processing thread.
		/// </summary>
		public SlowTrendingDiskManager()
		{
			_processingThread = new Thread(ThreadLoop)
			{
				IsBackground = true,
				Name = GetType().Name,
				CurrentCulture = Thread.CurrentThread.CurrentCulture,
				CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
				Priority = ThreadPriority.BelowNormal
			};
			_processingThread.Start();
		}

		#endregion

		#region Private fields

		private readonly Thread _processingThread;
		private readonly Queue<ValueToBeSaved> _queue = new Queue<ValueToBeSaved>(256);
		private readonly List<ILogPersistor> _unregisteredPersistors = new List<ILogPersistor>();
		private readonly Queue<Action> _pauseActionsQueue = new Queue<Action>();
		private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
		private readonly ManualResetEvent _queueModified = new ManualResetEvent(false);

		#endregion

		#region Public methods

		/// <summary>
		///     Stops the manager's thread.
		/// </summary>
		public void Stop()
		{
			lock (_queue)
			{
				_stopEvent.Set();
			}
			_processingThread.Join();
		}

		#region Private methods

		private void ThreadLoop()
		{
			while (true)
			{
				// get either the stop or queue modified event
				int returnValue = WaitHandle.WaitAny(new [] { _stopEvent, _queueModified });

				// if stop event was signalled and nothing is queued, stop thread
				if (returnValue == 0 && !_queueModified.WaitOne(0))
					return;

				// queue modified was signalled, process actions

				// split items to persistora
				var persistorsWithValues = new Dictionary<ILogPersistor, List<IDataPointValueItem>>();

				lock (_queue)
				{
					while (_queue.Count > 0)
					{
						ValueToBeSaved data = _queue.Dequeue();
						ILogPersistor persistor = data.Persistor;

						// is persistor unregistered, skip it if so
						if (_unregisteredPersistors.Contains(persistor))
							continue;

						if (!persistorsWithValues.ContainsKey(persistor))
							persistorsWithValues[persistor] = new List<IDataPointValueItem>();

						// add the value to proper persistor collection
						persistorsWithValues[data.Persistor].Add(data.Value);
					}

					_unregisteredPersistors.Clear();

					_queueModified.Reset();
				}

				lock (_pauseActionsQueue)
				{
					// call pause actions
					while (_pauseActionsQueue.Count > 0)
					{
						Action action = _pauseActionsQueue.Dequeue();
						CallPauseAction(action);
					}

					// save the values to persistors
					foreach (ILogPersistor persistor in persistorsWithValues.Keys)
						persistor.SaveValues(persistorsWithValues[persistor]);
				}
			}
		}

		private void CallPauseAction(Action action)
		{
			try
			{
				action();
			}
			catch (Exception exception)
			{
				CTLog.Instance.Log("Error while executing a pause action", exception);
			}
		}

		#endregion

		/// <summary>
		///     Registers a value to be saved.
		/// </summary>
		/// <param name="persistor">Persistor to save it to</param>
		/// <param name="value">The value</param>
		public void RegisterValue(ILogPersistor persistor, IDataPointValueItem value)
		{
			lock (_queue)
			{
				_queue.Enqueue(new ValueToBeSaved { Persistor = persistor, Value = value });
				_queueModified.Set();
			}
		}

		/// <summary>
		///     Unregister a persistor, so that all values are hopefully skipped.
		/// </summary>
		/// <param name="persistor">Persistor to ufregister</param>
		public void UnregisterPersistor(ILogPersistor persistor)
		{
			lock (_queue)
			{
				_unregisteredPersistors.Add(persistor);
			}
		}

		/// <summary>
		///     Stops processing values on this disk manager
		///     and calls a specific action.
		///     This action can for example close the log file
		///     and renames it.
		/// </summary>
		/// <param name="pauseAction">Action to execute</param>
		public void PauseWritingForAction(Action pauseAction)
		{
			lock (_pauseActionsQueue)
			{
				_pauseActionsQueue.Enqueue(pauseAction);
				_queueModified.Set();
			}
		}

		#endregion

		#region Nested types

		/// <summary>
		///     Object to hold information about the value to save
		/// </summary>
		private class ValueToBeSaved
		{
			public IDataPointValueItem Value { get; set; }
			public ILogPersistor Persistor { get; set; }
		}

		#endregion
	}
}
