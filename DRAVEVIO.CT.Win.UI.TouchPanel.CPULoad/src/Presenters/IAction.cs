namespace RENLEZA.Framework.Plugins.UI
{
    /// <summary>
    /// A piece of work a presenter queues to run later on the UI thread.
    /// </summary>
    public interface IAction
    {
        void Execute();
    }
}
