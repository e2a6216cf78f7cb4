/*
 * Backs the batch generator view by keeping a list of device nodes for the registered devices
 * whose manager id is "SoapContractManager_Batch_Device". The list is rebuilt from scratch
 * whenever the registry reports a device registered or removed, or a listed device changes status,
 * and each rebuild is marshalled onto the synchronisation context captured at construction.
 * OkCommand writes the selected recorders of the listed devices to an XML batch file, while
 * SaveProject writes all supported devices to a zipped project through BatchProjectWriter. Dispose
 * detaches every event handler this class attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Serialization;
using DRAVEVIO.CT.WPF.Common.Commands;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Util.Logs.Serialization;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using Microsoft.Win32;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel
{
    /// <summary>
    /// View model for batch generation.
    /// </summary>
    internal class BatchGeneratorViewModel : IDisposable
    {
        #region Fields

        /// <summary>
        /// Managers currently subscribed to StatusChange, kept so that ClearDeviceManagers can
        /// unsubscribe exactly those before a rebuild or on Dispose.
        /// </summary>
        private readonly IList<IDeviceManager> _deviceManagers = new List<IDeviceManager>();
        /// <summary>
        /// The device registry
        /// </summary>
        private readonly IDeviceRegistry _deviceRegistry;
        /// <summary>
        /// The GUI context
        /// </summary>
        private readonly SynchronizationContext _guiContext;
        /// <summary>
        /// The nodes
        /// </summary>
        private readonly ObservableCollection<DeviceNode> _nodes;
        private readonly BatchProjectWriter _writer = new BatchProjectWriter();
        /// <summary>
        /// The task scheduler
        /// </summary>
        private readonly TaskScheduler _taskScheduler;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchGeneratorViewModel" /> class.
        /// </summary>
        /// <param name="deviceRegistry">The device registry.</param>
        /// <exception cref="System.ArgumentNullException">deviceRegistry</exception>
        public BatchGeneratorViewModel(IDeviceRegistry deviceRegistry)
        {
            if (deviceRegistry == null)
            {
                throw new ArgumentNullException("deviceRegistry");
            }
            // FromCurrentSynchronizationContext throws InvalidOperationException when the thread
            // has no synchronization context, so the view model has to be constructed on the UI
            // thread.
            _taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            _deviceRegistry = deviceRegistry;
            _deviceRegistry.DeviceRegistered += _deviceRegistry_DeviceRegistered;
            // Removal is routed to the same handler as registration, since both just rebuild the
            // whole node list.
            _deviceRegistry.DeviceRemoved += _deviceRegistry_DeviceRegistered;
            OkCommand = new CTSimpleCommand(SaveBatchFile);
            SaveProject = new CTSimpleCommand(SaveProjectFile);
            _nodes = new ObservableCollection<DeviceNode>();
            // Captured for deviceManager_StatusChange, which posts its rebuild back to this
            // context.
            _guiContext = SynchronizationContext.Current;
            FillNodes();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the nodes.
        /// </summary>
        /// <value>The nodes.</value>
        public ObservableCollection<DeviceNode> Nodes
        {
            get { return _nodes; }
        }

        public ICommand OkCommand { get; private set; }

        public ICommand SaveProject { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            _deviceRegistry.DeviceRegistered -= _deviceRegistry_DeviceRegistered;
            _deviceRegistry.DeviceRemoved -= _deviceRegistry_DeviceRegistered;
            ClearDeviceManagers();
        }

        /// <summary>
        /// Save project
        /// </summary>
        private void SaveProjectFile()
        {
            // Cancelling the dialog or choosing a blank name returns before anything is written.
            var saveFileDialog = new SaveFileDialog { DefaultExt = String.Format("*.{0}", "PecToolBatchProject") };

            saveFileDialog.Filter = String.Format("{0}|*.{1}", Properties.Resources.BatchProjectFiles, "PecToolBatchProject");
            if (saveFileDialog.ShowDialog() != true || String.IsNullOrWhiteSpace(saveFileDialog.FileName))
            {
                return;
            }
            // The project takes every supported device, independent of which recorders are
            // selected in the view.
            IEnumerable<IDeviceManager> deviceManagers = GetSupportedDevices();

            // FileMode.Create overwrites an existing file; the using block disposes the ZipStore
            // once the writer finishes.
            using (var zipStore = new ZipStore(new FileStream(saveFileDialog.FileName, FileMode.Create)))
            {
                _writer.SaveBatchProject(deviceManagers, zipStore);                
            }
        }

        /// <summary>
        /// Handles the DeviceRegistered event of the _deviceRegistry control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DeviceManagerEventArgs" /> instance containing the event data.</param>
        private void _deviceRegistry_DeviceRegistered(object sender, DeviceManagerEventArgs e)
        {
            // Registry events may be raised on any thread, so the rebuild is queued as a task on
            // the scheduler captured in the constructor.
            Task.Factory.StartNew(() => FillNodes(),
                                  CancellationToken.None,
                                  TaskCreationOptions.None,
                                  _taskScheduler);
        }

        private IEnumerable<IDeviceManager> GetSupportedDevices()
        {
            return _deviceRegistry.GetRegisteredDevices()
                                  .Where(
                                      deviceManager => deviceManager.DeviceManagerId == "SoapContractManager_Batch_Device");
        }

        /// <summary>
        /// Fills the nodes.
        /// </summary>
        private void FillNodes()
        {
            // Old subscriptions are removed first so that a manager that is still registered is
            // not subscribed twice; because every node is recreated, recorder selections made in
            // the view start unselected again after each rebuild.
            ClearDeviceManagers();
            Nodes.Clear();
            foreach (IDeviceManager deviceManager in GetSupportedDevices())
            {
                deviceManager.StatusChange += deviceManager_StatusChange;
                _deviceManagers.Add(deviceManager);
                Nodes.Add(new DeviceNode(deviceManager));                
            }
        }

        private void ClearDeviceManagers()
        {
            foreach (IDeviceManager deviceManager in _deviceManagers)
            {
                deviceManager.StatusChange -= deviceManager_StatusChange;
            }
            _deviceManagers.Clear();
        }

        private void deviceManager_StatusChange(object sender, DeviceEventArgs e)
        {
            // Post queues the rebuild asynchronously on the captured context and returns without
            // waiting for it.
            _guiContext.Post(
                _ =>
                {
                    FillNodes();
                    return;
                }, null);
        }

        /// <summary>
        /// Saves the batch.
        /// </summary>
        private void SaveBatchFile()
        {
            var openFileDialog = new SaveFileDialog {  Filter = String.Format("{0}|*.{1}", Properties.Resources.BatchFiles, "pectoolbatch")};
            if (openFileDialog.ShowDialog() != true || String.IsNullOrWhiteSpace(openFileDialog.FileName))
            {
                return;
            }

            Model.Batch batch = BatchConfigurationFromDeviceNodes();
            var xmlSerializer = new XmlSerializer(typeof(Model.Batch));
            // OpenFile opens the chosen file for writing; the using statement closes it after the
            // batch is serialised as XML.
            var stream = openFileDialog.OpenFile();
            using(stream)
                xmlSerializer.Serialize(stream, batch);
        }

        /// <summary>
        /// Batches the configuration from device nodes.
        /// </summary>
        private Model.Batch BatchConfigurationFromDeviceNodes()
        {
            var batch = new Model.Batch();
            // Only devices with at least one selected recorder produce a command, each holding one
            // configuration per selected recorder; for example, device A with two of three
            // recorders selected gives one command with two configurations, and device B with none
            // is left out.
            foreach (DeviceNode nodes in Nodes.Where(p => p.TransientRecorderNodes.Any(g => g.IsSelected)))
            {
                var batchCommand = new BatchCommand { DeviceId = nodes.DeviceId };
                batch.BatchCommands.Add(batchCommand);
                foreach (var transientRecorder in nodes.TransientRecorderNodes.Where(p => p.IsSelected))
                {
                    BatchTransRecConfig trecConfig = transientRecorder.GetConfiguration();
                    batchCommand.TrecConfigurations.Add(trecConfig);
                }
            }

            return batch;
        }
        #endregion Methods
    }
}
