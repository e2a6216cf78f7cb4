/*
 * Runs an ISynchronousOperation and passes its result to an IConsumer through a state machine. Run
 * moves WaitingForStart to Started, whose Activate executes the operation on the calling thread.
 * It then either consumes the result and finishes, or fails with the operation's error message.
 * Stop before Run ends the task in Stopped.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public class SynchronousTask<TResult> : StateMachineBasedTask
	{
		public SynchronousTask(string name, ISynchronousOperation<TResult> operation, IConsumer<TResult> consumer)
			: base(name)
		{
			ChangeState(new WaitingForStart(new SyncTaskContext(this), operation, consumer));
		}

		private class SyncTaskContext : TaskContext
		{
			public SyncTaskContext(SynchronousTask<TResult> parent)
				: base(parent)
			{
			}
		}

		private abstract class SyncTaskState : TaskState
		{
			private readonly SyncTaskContext _context;

			protected SyncTaskContext Context
			{
				get
				{
					return _context;
				}
			}

			protected SyncTaskState(SyncTaskContext context)
			{
				if (context == null)
				{
					throw new ArgumentNullException("context");
				}

				_context = context;
			}
		}

		private class WaitingForStart : SyncTaskState
		{
			private readonly ISynchronousOperation<TResult> _operation;
			private readonly IConsumer<TResult> _consumer;

			public WaitingForStart(SyncTaskContext context, ISynchronousOperation<TResult> operation, IConsumer<TResult> consumer)
				: base(context)
			{
				// These are stored unchecked. Nulls are rejected only when Run builds Started, and
				// StateMachineBasedTask turns that ArgumentNullException into a Failed state.
				_operation = operation;
				_consumer = consumer;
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
				Context.ChangeState(new Started(Context, _operation, _consumer));
			}

			public override void Stop()
			{
				Context.ChangeState(CreateTerminal(TaskStatus.Stopped));
			}
		}

		private class Started : SyncTaskState
		{
			private readonly ISynchronousOperation<TResult> _operation;
			private readonly IConsumer<TResult> _consumer;

			public override TaskStatus Status
			{
				get
				{
					return TaskStatus.Started;
				}
			}

			public Started(SyncTaskContext context, ISynchronousOperation<TResult> operation, IConsumer<TResult> consumer)
				: base(context)
			{
				if (operation == null)
				{
					throw new ArgumentNullException("operation");
				}

				if (consumer == null)
				{
					throw new ArgumentNullException("consumer");
				}

				_operation = operation;
				_consumer = consumer;
			}

			public override void Activate()
			{
				var result = _operation.Execute();
				if (!result.IsSuccessful)
				{
					// When the failure carries only an exception, as from SynchronousOperation's
					// catch path, ErrorMessage is null and the text ends after the colon.
					Context.ChangeState(CreateFailed(string.Format("Operation could not be completed: {0}", result.ErrorMessage)));
					return;
				}

				// An exception from Consume propagates up through Run and is turned into Failed by
				// StateMachineBasedTask.
				_consumer.Consume(result.Result);
				Context.ChangeState(CreateTerminal(TaskStatus.Finished));
			}

			/// <summary>
			/// The empty override keeps a Stop that arrives while Activate runs from throwing the
			/// base InvalidOperationException; the operation is not interrupted.
			/// </summary>
			public override void Stop()
			{
			}
		}
	}
}
