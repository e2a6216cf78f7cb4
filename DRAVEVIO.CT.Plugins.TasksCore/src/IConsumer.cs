/*
 * Receives the successful result of an AsyncTask or SynchronousTask.
 */
namespace DRAVEVIO.CT.Plugins.TasksCore
{
	public interface IConsumer<T>
	{
		void Consume(T result);
	}
}
