/*
 * Wraps each command of the batch in a node, hands the resulting list to an executor, and starts
 * the run from the constructor. The window binds to the nodes, a selection and a finished flag.
 * The completion callback is scheduled on the synchronization context captured at construction, so
 * IsExecuted is set on that thread. Close hands false to the supplied callback, and Dispose
 * releases the executor.
 */
namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    #region ExecuteBatchViewModel
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using DRAVEVIO.CT.WPF.Common;
    using DRAVEVIO.CT.WPF.Common.Commands;
    using RENLEZA.Framework.Plugins.Devices;
    using Model;
    using INotifyPropertyChanged = System.ComponentModel.INotifyPropertyChanged;

    public class ExecuteBatchViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Starts false by default and is set true only by the executor's completion callback.
        /// </summary>
        private readonly ObjectProperty<bool> _isExecuted = new ObjectProperty<bool>();

        /// <summary>
        /// Filled once in the constructor in the batch's command order. The same list instance is
        /// passed to the executor, so the bound nodes are the ones it runs.
        /// </summary>
        private readonly IList<BatchCommandNode> _commandNodes = new List<BatchCommandNode>();

        private readonly BatchExecutor _batchExecutor;

        private readonly ICommand _close;

        private readonly Action<bool> _closeAction;

        private BatchCommandNode _selectedCommandNode;

        public ExecuteBatchViewModel(Model.Batch batch, Action<bool> closeAction, IDeviceRegistry registry)
        {
            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }

            if (closeAction == null)
            {
                throw new ArgumentNullException("closeAction");
            }

            if (registry == null)
            {
                throw new ArgumentNullException("registry");
            }

            _closeAction = closeAction;
            // Close always passes false. What the flag means is left to the caller's callback.
            _close = new CTSimpleCommand(() => _closeAction.Invoke(false));
            foreach (var command in batch.BatchCommands)
            {
                _commandNodes.Add(new BatchCommandNode(command));
            }

            _batchExecutor = new BatchExecutor(_commandNodes, registry);
            // FromCurrentSynchronizationContext throws InvalidOperationException when the thread
            // has no synchronization context, so the view model must be built on such a thread,
            // such as the WPF dispatcher thread.
            _batchExecutor.ExecuteBatch(() => { IsExecuted.Value = true; }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        public ObjectProperty<bool> IsExecuted
        {
            get { return _isExecuted; }
        }

        public IList<BatchCommandNode> CommandNodes
        {
            get { return _commandNodes; }
        }

        public BatchCommandNode SelectedCommandNode
        {
            get
            {
                return _selectedCommandNode;
            }

            set
            {
                // Notifying only on an actual change keeps re-selecting the same node from raising
                // redundant events.
                if (_selectedCommandNode != value)
                {
                    _selectedCommandNode = value;
                    OnPropertyChanged("SelectedCommandNode");
                }
            }
        }

        public ICommand Close
        {
            get { return _close; }
        }

        public void Dispose()
        {
            // The executor is the only resource released here. The nodes and IsExecuted keep their
            // current values.
            _batchExecutor.Dispose();
        }

        /// <summary>
        /// Represents a subscribe event for <see cref="System.ComponentModel.PropertyChangedEventHandler" />.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises a PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying to a local means a handler removed on another thread between the check and
            // the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #endregion
}
