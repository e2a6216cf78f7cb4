/*
 * Runs a batch of recorder configurations against devices on a background task and reports results
 * through the command and configuration nodes, not through exceptions. ExecuteBatch starts
 * RunOperation on the thread pool, then continues on the caller's scheduler to log any fault and
 * invoke the finished callback. RunOperation handles the commands one after another: it takes the
 * registry's device manager or creates a temporary one, which it disposes afterwards, and, if the
 * device offers ITrecManager, hands the command to ConfigureTrecs. ConfigureTrecs applies each
 * recorder configuration in turn and waits on the shared AutoResetEvent for its asynchronous
 * status callback before moving to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// Encapsulates the logic to execute the batch operations.
    /// </summary>
    internal class BatchExecutor : IDisposable
    {
        #region Fields

        /// <summary>
        /// The command nodes
        /// </summary>
        private readonly IList<BatchCommandNode> _commandNodes;
        /// <summary>
        /// The device manager creator
        /// </summary>
        private readonly BasicDeviceManagerCreator _deviceManagerCreator = new BasicDeviceManagerCreator();
        /// <summary>
        /// The registry
        /// </summary>
        private readonly IDeviceRegistry _registry;
        /// <summary>
        /// The stop wait handle
        /// </summary>
        private readonly AutoResetEvent _stopWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// The task
        /// </summary>
        private Task _task;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchExecutor" /> class.
        /// </summary>
        /// <param name="commandNodes">The command nodes.</param>
        /// <param name="registry">The registry.</param>
        /// <exception cref="System.ArgumentNullException">commandNodes or registry is null</exception>
        public BatchExecutor(IList<BatchCommandNode> commandNodes, IDeviceRegistry registry)
        {
            if (commandNodes == null)
            {
                throw new ArgumentNullException("commandNodes");
            }
            if (registry == null)
            {
                throw new ArgumentNullException("registry");
            }
            _commandNodes = commandNodes;
            _registry = registry;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // ExecuteBatch leaves the continuation in _task, so that is what gets disposed here;
            // Task.Dispose throws InvalidOperationException while the task is not yet completed,
            // and that case is logged instead of rethrown.
            try
            {
                _task.Dispose();
            }
            catch (InvalidOperationException ex)
            {
                CTLog.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Executes the batch.
        /// </summary>
        /// <param name="executionFinished">The execution finished.</param>
        /// <param name="scheduler">The scheduler.</param>
        public void ExecuteBatch(Action executionFinished, TaskScheduler scheduler)
        {
            // Task.Factory.StartNew without a scheduler uses the default scheduler, so
            // RunOperation, including its blocking waits, runs on a pool thread and not on the
            // calling thread.
            _task = Task.Factory.StartNew(RunOperation);
            // _task is overwritten with the continuation, which runs on the passed scheduler
            // whether the operation succeeded or faulted.
            _task = _task.ContinueWith(task =>
                                    {
                                        // Logging task.Exception observes the fault; the finished
                                        // callback below is still invoked after a failure.
                                        if (task.IsFaulted)
                                        {
                                            CTLog.Instance.Log(task.Exception);
                                        }
                                        // Only the continuation is kept in _task, so the
                                        // antecedent task is disposed here.
                                        task.Dispose();
                                        executionFinished.Invoke();
                                    }, scheduler);
        }

        /// <summary>
        /// Runs the operation.
        /// </summary>
        public void RunOperation()
        {
            foreach (BatchCommandNode commandNode in _commandNodes)
            {
                string deviceId = commandNode.DeviceId;
                bool isManagerCreated;
                // isManagerCreated records whether this method owns the manager, which decides
                // whether the finally block disposes it.
                IDeviceManager device = ConnectToDevice(deviceId, out isManagerCreated);

                IDeviceDataProvider dataProvider;
                try
                {                    
                    // Reading DataProvider can throw DeviceNotInitializedException for a device
                    // that is not connected; catching it lets the batch continue with a null
                    // provider, for which GetDataPointDescriptor builds descriptors from ids
                    // alone.
                    dataProvider = device.DataProvider;
                }
                catch (DeviceNotInitializedException ex)
                {
                    CTLog.Instance.Log("Batch execution on not connected device", ex);
                    dataProvider = null;
                }

                try
                {
                IDeviceServiceProvider provider = device.ServiceProvider;

                // A device without the recorder service gets only a command-level message; its
                // configuration nodes are left untouched.
                if (!provider.ProvidesService<ITrecManager>())
                {
                    commandNode.Message.Value = String.Format(Properties.Resources.DeviceCantBeConfigiured, deviceId);
                }
                else
                {
                    ITrecManager trecManager = provider.GetDeviceService<ITrecManager>();
                    try
                    {
                        TransientRecorderCollection deviceRecorders = trecManager.GetRecorders();
                        // An empty recorder collection is reported as a connection failure, and no
                        // configuration is attempted.
                        if (deviceRecorders.Count == 0)
                        {
                            commandNode.Message.Value = String.Format(Properties.Resources.UnableToConnectToDevice, deviceId);
                        }
                        else
                        {
                            ConfigureTrecs(deviceRecorders, commandNode, trecManager, dataProvider);
                        }
                    }
                    finally
                    {
                        // the TREC manager is the device's own service: it is released with the device
                    }
                }
                // A command counts as correct only when every configuration node succeeded and no
                // command-level message was set; for example, three nodes with one recorder
                // missing give false. All returns true on an empty list, so a command with no
                // configurations and no message is correct.
                commandNode.IsCorrect.Value = commandNode.ConfigNodes.All(p => p.IsCorrect.Value) && String.IsNullOrEmpty(commandNode.Message.Value);
                }
                finally
                {
                // Only a manager created by ConnectToDevice is disposed; managers taken from the
                // registry are left to the registry.
                if (isManagerCreated)
                {
                    device.Dispose();
                }
                }
            }
        }

        /// <summary>
        /// Configures the TRECS.
        /// </summary>
        /// <param name="deviceRecorders">The device recorders.</param>
        /// <param name="batchCommand">The batch command.</param>
        /// <param name="trecManager">The trec manager.</param>
        /// <param name="dataProvider">Device data provider</param>
        private void ConfigureTrecs(TransientRecorderCollection deviceRecorders, BatchCommandNode batchCommand, ITrecManager trecManager, IDeviceDataProvider dataProvider)
        {
            // Configuration nodes are handled strictly one at a time because they all share the
            // single _stopWaitHandle.
            foreach (BatchTransRecConfigNode batchRecorderConfig in batchCommand.ConfigNodes)
            {
                TrecConfigurationStatusHandler configurationStatusHandler = null;
                // The loop variable is copied so that the lambda below captures this iteration's
                // node.
                BatchTransRecConfigNode localConfig = batchRecorderConfig;
                ITransientRecorder recorder = deviceRecorders.FirstOrDefault(p => p.RecorderId == localConfig.Id);
                // Recorders are matched by RecorderId; a configuration whose recorder is not on
                // the device gets a message and is skipped, so its IsCorrect is never set here.
                if (recorder == null)
                {
                    localConfig.Message.Value = String.Format(Properties.Resources.UnableToFindRecorderOnDevice, batchRecorderConfig.Id,
                                                        batchCommand.DeviceId);
                    continue;
                }

                ITrecConfiguration configuration = FillConfiguration(recorder, localConfig.Configuration, dataProvider);
                try
                {
                    // The handler is built fresh on each iteration; on any status other than
                    // Success it writes a message to this node and logs it, and in every case it
                    // signals _stopWaitHandle so that the wait below is released.
                    trecManager.SetConfiguration(configuration,
                                                 configurationStatusHandler ??
                                                 (configurationStatusHandler =
                                                  (requestResult =>
                                                   {
                                                       if (requestResult.Status != DataRequestStatus.Success)
                                                       {
                                                           String message = String.Format(
                                                               Properties.Resources.UnableToConfigureTrec,
                                                               requestResult.Recorder.Name,
                                                               requestResult.Configuration.DeviceId);
                                                           localConfig.Message.Value = message;
                                                           CTLog.Instance.Log(message);
                                                       }
                                                       _stopWaitHandle.Set();
                                                   })));
                    // Blocks the worker until the status handler signals; the AutoResetEvent
                    // resets itself when it releases, so each iteration waits for its own
                    // callback, and a callback that runs before this line leaves the event set and
                    // WaitOne returns at once.
                    _stopWaitHandle.WaitOne();
                }
                catch (ArgumentException ex)
                {
                    // An ArgumentException from SetConfiguration becomes the node's message, and
                    // no wait happens on that path.
                    localConfig.Message.Value = ex.Message;
                }

                // Success is decided only by the absence of a message, which both the failure
                // callback and the exception path set.
                if (String.IsNullOrEmpty(localConfig.Message.Value))
                {
                    localConfig.IsCorrect.Value = true;
                }
            }
        }

        /// <summary>
        /// Fills the configuration.
        /// </summary>
        /// <param name="recorder">The recorder.</param>
        /// <param name="trecConfiguration">The trec configuration.</param>
        /// <param name="dataProvider">Device data provider</param>
        /// <returns>the True REC configuration</returns>
        private static ITrecConfiguration FillConfiguration(ITransientRecorder recorder, BatchTransRecConfig trecConfiguration, IDeviceDataProvider dataProvider)
        {
            // Starts from a clone of the recorder's current configuration, so any setting the
            // batch does not carry keeps the device's value; the three timing values are always
            // copied.
            ITrecConfiguration configuration = recorder.GetCurrentConfigurationClone();
            configuration.PreTriggerItemCount = trecConfiguration.PreTriggerItemCount;
            configuration.SamplingInterval = trecConfiguration.SamplingInterval;
            configuration.LogSize = trecConfiguration.LogSize;
            // Cancel and trigger signals are replaced only in Configurable mode, and only when the
            // batch gives a value; a null leaves the clone's signal as it was.
            if (configuration.ConfigurationMode == ConfigurationMode.Configurable)
            {
                if (trecConfiguration.CancelSignal != null)
                {
                    configuration.CancelSignal = GetDataPointDescriptor(trecConfiguration.CancelSignal.Value, dataProvider);
                }
                if (trecConfiguration.TriggerSignal != null)
                {
                    configuration.TriggerSignal = GetDataPointDescriptor(trecConfiguration.TriggerSignal.Value, dataProvider);
                }
            }

            FillDataPoints(configuration, trecConfiguration);
            return configuration;
        }

        private static IDataPointDescriptor GetDataPointDescriptor(int dataPointId, IDeviceDataProvider dataProvider)
        {
            // With a data provider the full descriptor comes from the device; without one, because
            // the device was not initialised, a descriptor is built from the id alone.
            if (dataProvider != null)
            {
                return dataProvider.GetDescriptor(dataPointId);
            }
            return new DataPointDescriptor(dataPointId);
        }

        /// <summary>
        /// Fills the data points.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="trecConfiguration">The trec configuration.</param>
        private static void FillDataPoints(ITrecConfiguration configuration, BatchTransRecConfig trecConfiguration)
        {
            // In any mode other than Configurable the recorded data points stay as cloned from the
            // device.
            if (configuration.ConfigurationMode != ConfigurationMode.Configurable)
            {
                return;
            }

            // The list is cleared and rebuilt in ascending channel order; for example, signals on
            // channels 3, 1 and 2 are added as 1, 2, 3, each with a bare descriptor made from its
            // id.
            configuration.RecordedDataPoints.Clear();
            foreach (SimpleSignalConfig signal in trecConfiguration.SignalConfigs.OrderBy(p => p.Channel))
            {
                var listedDataPoint = new ListedDataPoint((int)signal.Channel, new DataPointDescriptor((int)signal.Id));
                configuration.RecordedDataPoints.Add(listedDataPoint);
            }
        }

        /// <summary>
        /// Connects to the device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="isManagerCreated">if set to <c>true</c> [is manager created].</param>
        private IDeviceManager ConnectToDevice(string deviceId, out bool isManagerCreated)
        {
            IDeviceManager result;
            // A device unknown to the registry gets a new manager from the creator, and the caller
            // must dispose it; a known device reuses the registry's manager.
            if (!_registry.ContainsDevice(deviceId))
            {
                result = _deviceManagerCreator.CreateManager(deviceId, _registry);
                isManagerCreated = true;
            }
            else
            {
                result = _registry.GetDeviceManager(deviceId);
                isManagerCreated = false;
            }
            return result;
        }

        #endregion Methods
    }
}
