using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	/// <summary>
	/// Base interface for a runnable collection task. Executes constrained operations in the background.
	/// Use this as a base for aggregating task collections.
	/// </summary>
	public interface ICollectionTask : ICollectionTaskBase
	{
		string TextStatus { get; }

		string Name { get; }

		void Run();

		void Stop();
	}

	public interface ICollectionTaskBase : IDisposable
	{
		TaskStatus Status { get; }

		/// <summary>
		/// Sub-tasks aggregated by this
		/// </summary>
		IEnumerable<ICollectionTask> SubTasks { get; }

		event EventHandler<StatusChangedEventArgs> StatusChanged;
	}

	public class StatusChangedEventArgs : EventArgs
	{
		private readonly TaskStatus _status;

		public TaskStatus Status
		{
			get { return _status; }
		}

		public StatusChangedEventArgs(TaskStatus status)
		{
			_status = status;
		}
	}
}
