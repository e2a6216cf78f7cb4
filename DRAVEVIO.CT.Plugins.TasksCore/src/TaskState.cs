/*
 * Base for the states of a StateMachineBasedTask. Each state reports a Status and an optional
 * TextStatus, and overrides Run, Stop and Activate for the transitions it allows. Run and Stop
 * throw InvalidOperationException unless overridden. The nested Terminal class represents
 * Finished, Failed and Stopped, and ignores further Run and Stop calls.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public abstract class TaskState : IEquatable<TaskState>
	{
		private string _textStatus;

		public string TextStatus
		{
			get
			{
				return _textStatus ?? string.Empty;
			}
			protected set
			{
				_textStatus = value;
			}
		}

		public abstract TaskStatus Status { get; }

		public virtual void Activate()
		{
		}

		public virtual void Run()
		{
			RaiseInvalidOperationException();
		}

		public virtual void Stop()
		{
			RaiseInvalidOperationException();
		}

		private static void RaiseInvalidOperationException()
		{
			throw new InvalidOperationException("Operation not valid in current state");
		}

		public bool Equals(TaskState other)
		{
			// Compares Status only, so two distinct states that both report Started are equal.
			return other != null && Status == other.Status;
		}

		protected internal static TaskState CreateTerminal(TaskStatus status)
		{
			// The text is the enum name; for example, TaskStatus.Stopped gives "Stopped".
			return new Terminal(status, status.ToString());
		}
		protected internal static TaskState CreateFailed(string failureReason)
		{
			return new Terminal(TaskStatus.Failed, failureReason);
		}

		public override string ToString()
		{
			return Status.ToString();
		}

		/// <summary>
		/// Terminal states are Failed, Stopped and Finished
		/// </summary>
		private class Terminal : TaskState
		{
			private readonly TaskStatus _status;

			public override TaskStatus Status
			{
				get
				{
					return _status;
				}
			}

			public Terminal(TaskStatus status, string textStatus)
			{
				_status = status;
				TextStatus = textStatus;
			}

			public override void Run()
			{
			}

			public override void Stop()
			{
			}
		}
	}
}
