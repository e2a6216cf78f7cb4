/*
 * Implements ICollectionTask as a state machine whose current TaskState object supplies Status and
 * TextStatus and handles Run and Stop. Nested states change the current state through a
 * TaskContext, which forwards to the protected ChangeState. Any exception thrown by a state's Run
 * or Stop is logged and turns the task into Failed with the exception message. This includes the
 * InvalidOperationException that the base TaskState throws for an unsupported call.
 */
using RENLEZA.Core.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public abstract class StateMachineBasedTask : ICollectionTask
	{
		private readonly string _name;
		private readonly IEnumerable<ICollectionTask> _subtasks = Enumerable.Empty<ICollectionTask>();
		/// <summary>
		/// Null until the subclass constructor calls ChangeState, which Status, TextStatus, Run and
		/// Stop all require.
		/// </summary>
		private TaskState _taskState;

		public string TextStatus
		{
			get
			{
				return _taskState.TextStatus;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public IEnumerable<ICollectionTask> SubTasks
		{
			get
			{
				return _subtasks;
			}
		}

		public TaskStatus Status
		{
			get
			{
				return _taskState.Status;
			}
		}

		public event EventHandler<StatusChangedEventArgs> StatusChanged;

		protected virtual void OnCollectorStatusChanged(StatusChangedEventArgs e)
		{
			var statusChanged = StatusChanged;
			if (statusChanged != null)
			{
				statusChanged(this, e);
			}
		}

		protected StateMachineBasedTask(string name)
		{
			this._name = name;
		}

		protected void ChangeState(TaskState newState)
		{
			if (ReferenceEquals(_taskState, newState))
			{
				return;
			}

			_taskState = newState;

			// The event fires before Activate, so subscribers see Started before an Activate that
			// completes synchronously reports Finished.
			OnCollectorStatusChanged(new StatusChangedEventArgs(newState.Status));
			newState.Activate();
		}

		public void Run()
		{
			ExecuteOperation(_taskState.Run);
		}

		public void Stop()
		{
			ExecuteOperation(_taskState.Stop);
		}

		private void ExecuteOperation(Action operation)
		{
			try
			{
				operation();
			}
			catch (Exception ex)
			{
				CTLog.Instance.Log(ex);
				ChangeState(TaskState.CreateFailed(ex.Message));
			}
		}

		public virtual void Dispose()
		{
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", base.ToString(), _name);
		}

		protected abstract class TaskContext
		{
			private readonly StateMachineBasedTask _parent;

			protected TaskContext(StateMachineBasedTask parent)
			{
				if (parent == null)
				{
					throw new ArgumentNullException("parent");
				}

				this._parent = parent;
			}

			public void ChangeState(TaskState newState)
			{
				_parent.ChangeState(newState);
			}
		}
	}
}
