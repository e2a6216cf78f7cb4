/*
 * Base for operations run by SynchronousTask: subclasses implement ExecuteInternal and build their
 * results with Success or Failure.
 */
using System;
using RENLEZA.Core.Log;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public abstract class SynchronousOperation<TResult> : ISynchronousOperation<TResult>
	{
		protected abstract SynchronousOperationResult<TResult> ExecuteInternal();

		public SynchronousOperationResult<TResult> Execute()
		{
			try
			{
				// Any exception from ExecuteInternal is logged and returned as a failed result
				// that carries it, so callers receive a result instead of a throw.
				return ExecuteInternal();
			}
			catch (Exception e)
			{
				CTLog.Instance.Log(e);
				return Failure(e);
			}
		}

		protected SynchronousOperationResult<TResult> Success(TResult result)
		{
			return SynchronousOperationResult<TResult>.CreateSuccessful(result);
		}

		protected SynchronousOperationResult<TResult> Failure(Exception exception = null, string errorMessage = null)
		{
			return SynchronousOperationResult<TResult>.CreateFailed(exception, errorMessage);
		}
	}
}
