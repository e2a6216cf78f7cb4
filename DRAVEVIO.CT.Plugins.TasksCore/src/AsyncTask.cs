/*
 * Runs a task whose result arrives through events from an IAsyncResultProvider and is passed to an
 * IConsumer. The task starts in WaitingForStart, and Run moves it to Started. Started's Activate
 * subscribes to the provider's ResultReceived and TimeoutElapsed events and then calls
 * GetResultAsync. A result moves the task to Consuming, which hands the value to the consumer and
 * ends in Finished. A timeout ends in Failed, and Stop before a result ends in Stopped.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public class AsyncTask<T> : StateMachineBasedTask
	{
		public AsyncTask(string name, IAsyncResultProvider<T> asyncResultProvider, IConsumer<T> consumer)
			: base(name)
		{
			// The context carries the provider and consumer to every state, and its constructor
			// rejects nulls, so a null argument throws ArgumentNullException here.
			ChangeState(new WaitingForStart(new AsyncTaskContext(this, asyncResultProvider, consumer)));
		}

		private class AsyncTaskContext : TaskContext
		{
			private readonly IAsyncResultProvider<T> _asyncResultProvider;
			private readonly IConsumer<T> _consumer;

			public IConsumer<T> Consumer
			{
				get
				{
					return _consumer;
				}
			}

			public IAsyncResultProvider<T> AsyncResultProvider
			{
				get
				{
					return _asyncResultProvider;
				}
			}

			public AsyncTaskContext(AsyncTask<T> parent, IAsyncResultProvider<T> asyncResultProvider, IConsumer<T> consumer)
				: base(parent)
			{
				if (asyncResultProvider == null)
				{
					throw new ArgumentNullException("asyncResultProvider");
				}

				if (consumer == null)
				{
					throw new ArgumentNullException("consumer");
				}

				_asyncResultProvider = asyncResultProvider;
				_consumer = consumer;
			}
		}

		private abstract class AsyncTaskState : TaskState
		{
			protected readonly AsyncTaskContext Context;

			protected AsyncTaskState(AsyncTaskContext context)
			{
				if (context == null)
				{
					throw new ArgumentNullException("context");
				}

				Context = context;
			}
		}

		private class WaitingForStart : AsyncTaskState
		{
			public WaitingForStart(AsyncTaskContext context)
				: base(context)
			{
			}

			public override TaskStatus Status
			{
				get
				{
					return TaskStatus.WaitingForStart;
				}
			}

			public override void Run()
			{
				Context.ChangeState(new Started(Context));
			}

			public override void Stop()
			{
				Context.ChangeState(CreateTerminal(TaskStatus.Stopped));
			}
		}

		private class Started : AsyncTaskState
		{
			public override TaskStatus Status
			{
				get
				{
					return TaskStatus.Started;
				}
			}

			public Started(AsyncTaskContext context)
				: base(context)
			{
			}

			/// <summary>
			/// Subscribing before calling GetResultAsync means a result or timeout raised
			/// synchronously inside that call is still observed.
			/// </summary>
			public override void Activate()
			{
				var asyncResultProvider = Context.AsyncResultProvider;
				asyncResultProvider.ResultReceived += AsyncTaskResultReceived;
				asyncResultProvider.TimeoutElapsed+= AsyncTaskTimeoutElapsed;
				asyncResultProvider.GetResultAsync();
			}

			private void AsyncTaskTimeoutElapsed(object sender, EventArgs e)
			{
				ChangeState(CreateFailed("Timeout elapsed"));
			}

			public override void Stop()
			{
			  ChangeState(CreateTerminal(TaskStatus.Stopped));
			}

			private void AsyncTaskResultReceived(object sender, ResultReceivedEventArgs<T> e)
			{
				ChangeState(new Consuming(Context, e.Result));
			}

			/// <summary>
			/// Every exit from Started detaches both handlers first, so a later event from the
			/// provider cannot drive another transition.
			/// </summary>
			private void ChangeState(TaskState newState)
			{
				Context.AsyncResultProvider.TimeoutElapsed-= AsyncTaskTimeoutElapsed;
				Context.AsyncResultProvider.ResultReceived -= AsyncTaskResultReceived;
				Context.ChangeState(newState);
			}
		}

		private class Consuming : AsyncTaskState
		{
			private readonly T _result;

			public override TaskStatus Status
			{
				get
				{
					return TaskStatus.Started;
				}
			}

			public Consuming(AsyncTaskContext context, T result)
				: base(context)
			{
				_result = result;
			}

			public override void Activate()
			{
				// This runs on whichever thread raised ResultReceived, because Activate is called
				// from inside ChangeState.
				Context.Consumer.Consume(_result);
				Context.ChangeState(CreateTerminal(TaskStatus.Finished));
			}

			/// <summary>
			/// The empty override keeps a Stop during consumption from throwing the base
			/// InvalidOperationException.
			/// </summary>
			public override void Stop()
			{
			}
		}
	}
}
