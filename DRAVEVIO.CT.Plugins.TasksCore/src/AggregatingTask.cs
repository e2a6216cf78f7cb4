/*
 * Combines a set of child ICollectionTask objects into one task whose Status is derived from
 * theirs. Run first computes an initial status and subscribes to every child's StatusChanged, then
 * starts each child's Run on a thread-pool task. Each later child change recomputes the aggregate
 * under a lock, and StatusChanged is raised only when the result differs. Stop and Dispose are
 * forwarded to all children, and Dispose also removes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	/// <summary>
	/// Base class for ICollectionTask aggregation. 
	/// It groups several ICollectionTask objects and manages their related statuses. 
	/// </summary>
	public class AggregatingTask : ICollectionTask
	{
		/// <summary>
		/// Empty when built with the name-only constructor; subclasses may fill it through Subtasks
		/// before Run, because the status rules and the forwarding all read it.
		/// </summary>
		private readonly List<ICollectionTask> _subtasks = new List<ICollectionTask>();
		private readonly string _name;
		private TaskStatus _state;
		private readonly object _statusLock = new object();

		public virtual string TextStatus => string.Empty;

		public string Name => _name;

		/// <summary>
		/// Sub-tasks aggregated by this
		/// </summary>
		public IEnumerable<ICollectionTask> SubTasks => Subtasks;

		public TaskStatus Status
		{
			get
			{
				return _state;
			}
			set
			{
				if (_state == value)
				{
					return;
				}

				_state = value;
				OnCollectorStatusChanged(new StatusChangedEventArgs(value));
			}
		}

		protected List<ICollectionTask> Subtasks => _subtasks;

		public event EventHandler<StatusChangedEventArgs> StatusChanged;

		protected virtual void OnCollectorStatusChanged(StatusChangedEventArgs e)
		{
			var statusChanged = StatusChanged;
			if (statusChanged != null)
			{
				statusChanged(this, e);
			}
		}

		public AggregatingTask(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			_name = name;
		}

		public AggregatingTask(string name, IEnumerable<ICollectionTask> subtasks)
			: this(name)
		{
			if (subtasks == null)
			{
				throw new ArgumentNullException("subtasks");
			}

			_subtasks = new List<ICollectionTask>(subtasks);

			if (!_subtasks.Any())
			{
				throw new ArgumentException("No subtasks provided", "subtasks");
			}
		}

		/// <summary>
		/// Gets called when the status of any of the subtasks changes.
		/// </summary>
		private void HandleTasksStatus()
		{
			// Children may report from different threads, so computing and assigning the aggregate
			// happens one caller at a time here.
			lock (_statusLock)
			{
				Status = ComputeCurrentState();
			}
		}

		/// <summary>
		/// The checks run in order: all waiting gives WaitingForStart, any non-terminal child gives
		/// Started, all Stopped gives Stopped, and anything else gives Finished. For example, one
		/// Failed and one Finished child give Finished. With no children every All check is true,
		/// so the result is WaitingForStart.
		/// </summary>
		protected virtual TaskStatus ComputeCurrentState()
		{
			if (AllTasksHaveStatus(TaskStatus.WaitingForStart))
			{
				return TaskStatus.WaitingForStart;
			}

			if (!HaveAllSubtasksTerminated())
			{
				return TaskStatus.Started;
			}

			if (AllTasksHaveStatus(TaskStatus.Stopped))
			{
				return TaskStatus.Stopped;
			}

			return TaskStatus.Finished;
		}

		private bool AllTasksHaveStatus(TaskStatus status)
		{
			return SubTasks.All(task => task.Status == status);
		}

		public virtual void Run()
		{
			BindToSubtasks();


			// Run returns without waiting for the children; AttachedToParent only links these
			// tasks to an enclosing task if Run itself executes inside one.
			ForAllTasks(task => System.Threading.Tasks.Task.Factory.StartNew(task.Run, TaskCreationOptions.AttachedToParent));
		}

		public void Stop()
		{
			ForAllTasks(task => task.Stop());
		}

		private bool HaveAllSubtasksTerminated()
		{
			return Subtasks.All(task => task.Status.IsTerminal());
		}

		private void BindToSubtasks()
		{
			HandleTasksStatus();
			ForAllTasks(task => task.StatusChanged += TaskStatusChanged);
		}

		private void TaskStatusChanged(object sender, StatusChangedEventArgs e)
		{
			HandleTasksStatus();
		}

		private void ForAllTasks(Action<ICollectionTask> taskAction)
		{
			foreach (var subtask in Subtasks)
			{
				taskAction(subtask);
			}
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", base.ToString(), _name);
		}

		public void Dispose()
		{
			ForAllTasks(
				task =>
				{
					task.StatusChanged -= TaskStatusChanged;
					task.Dispose();
				});
		}
	}
}
