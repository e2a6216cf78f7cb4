/*
 * A blocking operation run by SynchronousTask that returns its result or failure details.
 */
namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public interface ISynchronousOperation<TResult>
	{
		SynchronousOperationResult<TResult> Execute();
	}
}
