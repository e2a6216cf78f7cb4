using System;
using System.Threading;
using System.Threading.Tasks;
using DRAVEVIO.CT.Plugins.TasksCore;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    /// <summary>
    /// Provides an abstraction layer to asynchronous services from the Common Office application layer.
    /// The provided functionality includes handling the ResultReceived event and a Timeout event that is fired
    /// if the result cannot be provided in timely manner.
    /// </summary>
    public abstract class DeviceServiceResultProvider<TService, TResult> : IAsyncResultProvider<TResult> 
        where TService : class, IDeviceService
    {
        private readonly TService _service;

        private EventHandler<ResultReceivedEventArgs<TResult>> _resultReceived;

        public event EventHandler<ResultReceivedEventArgs<TResult>> ResultReceived
        {
            add
            {
                _resultReceived += value;
                ResultEventHandlerAdded(value);
            }
            remove
            {
                _resultReceived -= value;
                ResultEventHandlerRemoved(value);
            }
        }

        private readonly EventWaitHandle _timeoutEvent = new ManualResetEvent(false);

        public event EventHandler TimeoutElapsed;

        protected TService Service { get { return _service; } }

        /// <summary>
        /// Max waiting time for resolving the result.
        /// </summary>
        protected abstract TimeSpan Timeout { get; }

        /// <summary>
        /// Raises the timeout event.
        /// </summary>
        private void OnTimeoutElapsed(EventArgs e)
        {
            var handlers = this.TimeoutElapsed;
            if (handlers != null)
            {
                handlers(this, e);
            }
        }

        /// <summary>
        /// Raises the result resolved event.
        /// </summary>
        protected void OnResultReceived(TResult result)
        {
            _timeoutEvent.Set();
            var handlers = _resultReceived;
            if (handlers != null)
            {
                handlers(this, new ResultReceivedEventArgs<TResult>(result));
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DeviceServiceResultProvider{TService, TResult}"/>.
        /// </summary>
        protected DeviceServiceResultProvider(TService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            _service = service;
        }

        /// <summary>
        /// See <see cref="IAsyncResultProvider{TResult}.GetResultAsync"/>.
        /// Starts a countdown task that ends with a Timeout Event if the service takes too much time to resolve.
        /// </summary>
        public void GetResultAsync()
        {
            StartTimeoutCountdown();
            GetResultAsyncInternal();
        }

        private void StartTimeoutCountdown()
        {
            _timeoutEvent.Reset();
            // Creates and starts a task that will wait on the ManualResetEvent timeout.
            Task.Factory.StartNew(() =>
                {
                    // Return if we received the result before the event is triggered.
                    if (_timeoutEvent.WaitOne(this.Timeout))
                    {
                        return;
                    }
                    this.OnTimeoutElapsed(EventArgs.Empty);
                });
        }

        /// <summary>
        /// The method should call the available methods from the service in order to retrieve the device object.
        /// </summary>
        protected abstract void GetResultAsyncInternal();

        protected virtual void ResultEventHandlerAdded(EventHandler<ResultReceivedEventArgs<TResult>> eventHandler)
        {
        }

        protected virtual void ResultEventHandlerRemoved(EventHandler<ResultReceivedEventArgs<TResult>> eventHandler)
        {
        }
    }
}
