namespace DRAVEVIO.CT.Plugins.TasksCore
{
	using System;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// High-level task runner status
	/// </summary>
	public enum TaskStatus
	{
		/// <summary>
		/// Not yet started
		/// </summary>
		WaitingForStart = 0,
		/// <summary>
		/// Started, not yet completed
		/// </summary>
		Started = 1,
		/// <summary>
		/// Successfully finished
		/// </summary>
		Finished = 2,
		/// <summary>
		/// Failed or functioning incorrectly
		/// </summary>
		Failed = 3,
		/// <summary>
		/// Stop called, still doing stop navigation
		/// </summary>
		Stopping = 4,
		/// <summary>
		/// Force stopped
		/// </summary>
		Stopped = 5
	}

	public static class TaskExtensions
	{
		public static bool IsTerminal(this TaskStatus status)
		{
			var terminalStatuses = new[] { TaskStatus.Failed, TaskStatus.Finished, TaskStatus.Stopped };
			return terminalStatuses.Contains(status);
		}
	}
}
