namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;

    using PECConfigurator.BL.Core;

    using RENLEZA.Core.Log;

    /// <summary>
    /// An operation on a device's runtime data that reports its progress as status bar events under its identification.
    /// </summary>
    public abstract class DataProcessingOperation : IOperation
    {
        protected DataProcessingOperation(string identification)
        {
            Identification = identification;
        }

        public event EventHandler<StatusControlEventArgs> StatusControlEvent;

        public string Identification { get; private set; }

        public abstract void Execute();

        protected void AddStatus(string text)
        {
            RaiseStatusControlEvent(StatusControlEventType.Add, Identification, 0, text);
        }

        protected void UpdateStatus(string text, string identification)
        {
            RaiseStatusControlEvent(StatusControlEventType.Update, identification, 0, text);
        }

        protected void RemoveStatus()
        {
            RaiseStatusControlEvent(StatusControlEventType.Remove, Identification, 0, null);
        }

        protected void RaiseIncreaseEvent(int steps, string identification)
        {
            RaiseStatusControlEvent(StatusControlEventType.Increase, identification, steps, null);
        }

        protected void Log(string message)
        {
            CTLog.Instance.Log(message);
        }

        protected void Log(Exception exception, string identification = null)
        {
            CTLog.Instance.Log(identification ?? Identification, exception);
        }

        private void RaiseStatusControlEvent(StatusControlEventType type, string identification, int value, string text)
        {
            var handler = StatusControlEvent;
            if (handler != null)
            {
                handler(this, new StatusControlEventArgs(type, identification, value, text, text, false));
            }
        }
    }
}
