/*
 * Immutable outcome of an ISynchronousOperation, built through the two factory methods.
 */
using System;

namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public struct SynchronousOperationResult<TResult>
	{
		private readonly TResult _result;
		private readonly string _errorMessage;
		private readonly Exception _exception;

		private SynchronousOperationResult(TResult result, string errorMessage, Exception exception)
		{
			_result = result;
			_errorMessage = errorMessage;
			_exception = exception;
		}

		public TResult Result
		{
			get
			{
				return _result;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
		}

		public Exception Exception
		{
			get
			{
				return _exception;
			}
		}

		public bool IsSuccessful
		{
			get
			{
				// Success means neither error field is set; a result from CreateSuccessful always
				// qualifies, since both are null.
				return _errorMessage == null && _exception == null;
			}
		}

		public static SynchronousOperationResult<TResult> CreateSuccessful(TResult result)
		{
			return new SynchronousOperationResult<TResult>(result, null, null);
		}

		public static SynchronousOperationResult<TResult> CreateFailed(Exception exception = null, string errorMessage = null)
		{
			// A failed result holds default(TResult), for example null for reference types or 0
			// for int, so read Result only after checking IsSuccessful.
			return new SynchronousOperationResult<TResult>(default(TResult), errorMessage, exception);
		}
	}
}
