/*
 * Provides a task that is Failed from creation and carries a caller-supplied name and failure
 * text. It has no subtasks, and Run, Stop and Dispose do nothing. StatusChanged is never raised,
 * so the task can sit in a task list where a real task could not be built. Create is the only way
 * to construct it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	/// <summary>
	/// Use this when you don't have a valid task to represent the situation.
	/// </summary>
	public class FailedTask : ICollectionTask
	{
		private readonly string _name;
		private readonly string _textStatus;
		private readonly IEnumerable<ICollectionTask> _subtasks = Enumerable.Empty<ICollectionTask>();

		public TaskStatus Status
		{
			get
			{
				return TaskStatus.Failed;
			}
		}

		public string TextStatus
		{
			get
			{
				return _textStatus;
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

		public event EventHandler<StatusChangedEventArgs> StatusChanged;

		private FailedTask(string name, string textStatus)
		{
			_name = name;
			_textStatus = textStatus;
		}

		public void Run()
		{
		}

		public void Stop()
		{
		}

		public void Dispose()
		{
		}

		public static ICollectionTask Create(string name, string failureReason)
		{
			return new FailedTask(name, failureReason);
		}
	}
}
