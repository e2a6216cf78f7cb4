/*
 * Makes offline controllers available as PEC targets and loads their saved runtime data from a zip
 * archive. IsDeviceSupported accepts device managers flagged as offline controllers, and Create
 * wraps each one in a combined target built around an IPecTarget that cannot connect: its status
 * members return fixed neutral values and its other members throw NotSupportedException. The
 * combined target's LoadRuntimeData queues work on the thread pool, and that work runs a
 * LoadRuntimeDataOperation through the shared OperationRunner. The operation unpacks the archive
 * into a new temp folder, hands that folder to each IOfflineDeviceService of the device, and then
 * deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform._Model.Devices;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using ICSharpCode.SharpZipLib.Zip;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfiguration;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Validation;
using PECConfigurator.BL.Core.Target.PecTargetFactory;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers
{
	[PluginNamespaceFilter(@"CT.Win.UI.AC800PEC.RegistryHandlers.*::*")]
	internal class OfflineDeviceRegistryHandler : CtRegistryHandler<IOfflineCombinedPecTarget>
    {
		#region Constructor & Fields & Properties

	    /// <summary>
	    /// Shared by every combined target this handler creates. Create passes it on so all
	    /// runtime-data loads go through the same runner.
	    /// </summary>
	    private readonly OperationRunner _operationRunner;
        protected override string FactoryName { get { return "AC800-PEC-OFFLINE"; } }

        public OfflineDeviceRegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList, OperationRunner operationRunner)
            : base(environment, pecTargetList)
        {
            // Rejected at construction, so a missing runner fails here and not later when the
            // first target is created.
            if (operationRunner == null)
                throw new ArgumentNullException("operationRunner");
	        _operationRunner = operationRunner;
        }

		#endregion

		#region Registry

        /// <summary>
        /// Selection rests on the device manager's offline flag, not on a match against
        /// FactoryName.
        /// </summary>
        protected override bool IsDeviceSupported(IDeviceManager deviceManager)
        {
            return deviceManager.IsOfflineController;
        }

        protected override IOfflineCombinedPecTarget Create(IDeviceManager deviceManager)
	    {
           // The inner target gets only the device id. Everything device-specific reaches the
           // combined target through deviceManager and Environment.
           return new OfflineCombinedPecTarget(_operationRunner, new OfflinePecTarget(deviceManager.DeviceId), deviceManager, Environment);
	    }

	    #endregion

        /// <summary>
        /// IPecTarget for a controller with no connection. Its read-only status members report
        /// default State, Undefined online and sync status, ErrorStatus.Ok and no exception.
        /// Configuration, file, update and access members throw NotSupportedException, so offline
        /// code paths must not call them.
        /// </summary>
        private class OfflinePecTarget : IPecTarget
        {
            private readonly RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider _serviceProvider;
            private readonly string _identification;

            public string Identification { get { return _identification; } }
            public State State
            {
                get { return default(State); }
                set { throw new NotSupportedException(); }
            }
            public OnlineStatus OnlineStatus { get { return OnlineStatus.Undefined; } }
            public SyncStatus SyncStatus { get { return SyncStatus.Undefined; } }
            /// <summary>
            /// Required by IPecTarget. This class never raises it.
            /// </summary>
            public event PecTargetEventHandler PecTargetEvent;
            public ErrorStatus ErrorStatus
            {
                get { return ErrorStatus.Ok; }
                set { throw new NotSupportedException(); }
            }
            public TargetType Type { get { return TargetType.OfflineTarget; } }
            public IPecConfiguration Configuration { get { throw new NotSupportedException(); } }
            public IPecTargetAccess TargetAccess { get { throw new NotSupportedException(); } }
            public RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider ServicesProvider { get { return _serviceProvider; } }
            public bool IsOpen { get { throw new NotSupportedException(); } }
            public Exception Exception
            {
                get { return null; }
                set { throw new NotSupportedException(); }
            }
            public IValidator Validator { get { throw new NotSupportedException(); } }
            public bool RebootFlag
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }
            public bool LockUpdateFlag
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public OfflinePecTarget(string identification)
            {
                _identification = identification;
                // Each target gets its own provider. That provider's GetService throws, so any
                // service lookup through ServicesProvider fails with NotSupportedException.
                _serviceProvider = new OfflineServicesProvider();
            }

            public void Open()
            {
                throw new NotSupportedException();
            }

            public void ReadConfig()
            {
                throw new NotSupportedException();
            }

            public void Update(bool forced)
            {
                throw new NotSupportedException();
            }

            public void WriteConfig()
            {
                throw new NotSupportedException();
            }

            public void AddFpgaFile(string sourceFile, string destFile, bool compressFile)
            {
                throw new NotSupportedException();
            }

            public void RemoveFile(string filename)
            {
                throw new NotSupportedException();
            }

            public PecDeviceLinkStatusEntry[] CheckUpdateStatus()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Holds nothing that needs releasing.
            /// </summary>
            public void Dispose()
            {

            }

            /// <summary>
            /// Empty provider for the offline target. Its events are never raised, and every
            /// GetService call throws.
            /// </summary>
            private class OfflineServicesProvider : RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider
            {
                public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.ServiceEventArgs> ServiceAdded;
                public event EventHandler<RENLEZA.Core.Platform._Model.Devices.Services.ServiceEventArgs> ServiceRemoved;

                public T GetService<T>() where T : class, RENLEZA.Core.Platform._Model.Devices.Services.IService
                {
                    throw new NotSupportedException();
                }

                public void Dispose()
                {

                }
            }
        }

        /// <summary>
        /// Combined target for offline devices. It adds loading of runtime data from an archive and
        /// replaces Update with a no-op.
        /// </summary>
        private class OfflineCombinedPecTarget : CtCombinedPecTarget, IOfflineCombinedPecTarget
        {
            private readonly OperationRunner _operationRunner;

            public OfflineCombinedPecTarget(OperationRunner operationRunner, IPecTarget pecTarget, IDeviceManager deviceManager, ICTEnvironment environment)
                : base(pecTarget, deviceManager, environment)
            {
                if (operationRunner == null)
                    throw new ArgumentNullException("operationRunner");
                _operationRunner = operationRunner;
            }

            /// <summary>
            /// Returns at once, and the archive is processed on a pool thread. The caller gets no
            /// completion signal from this method; progress shows only through the operation's
            /// status reporting.
            /// </summary>
            public void LoadRuntimeData(string zipArchivePath)
            {
                ThreadPool.QueueUserWorkItem(state =>
                    {
                        if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
                        Thread.CurrentThread.Name = "CT.Core.OfflineDataProcessing.OfflineDataProcessing.LoadRuntimeDataInThread";
                        // A new operation is built for each call, so overlapping loads each
                        // extract into their own temp folder.
                        var operation = new LoadRuntimeDataOperation(zipArchivePath, DeviceManager);
                        _operationRunner.RunOperation(operation);
                    });
            }

            /// <summary>
            /// Left empty, so the base update logic never runs for offline targets.
            /// </summary>
            public override void Update(bool forced)
            {
            }

            /// <summary>
            /// Unpacks one archive and feeds it to the device's offline services, reporting
            /// progress under the device id passed to the base class.
            /// </summary>
            private class LoadRuntimeDataOperation : DataProcessingOperation
            {
                private readonly string _zipArchivePath;
                private readonly IDeviceManager _deviceManager;

                public LoadRuntimeDataOperation(string zipArchivePath, IDeviceManager deviceManager)
                    : base(deviceManager.DeviceId)
                {
                    if (zipArchivePath == null)
                        throw new ArgumentNullException("zipArchivePath");
                    _zipArchivePath = zipArchivePath;
                    _deviceManager = deviceManager;
                }

                /// <summary>
                /// The finally block removes the temp folder whether creation, extraction or
                /// loading succeeded or failed. A failed delete is logged as an IOException and not
                /// rethrown.
                /// </summary>
                public override void Execute()
                {
                    string tempFolder = null;
                    try
                    {
                        // A new GUID as folder name keeps concurrent loads for the same or
                        // different devices from sharing a folder.
                        tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                        try
                        {
                            Directory.CreateDirectory(tempFolder);
                            Log("Extracting offline zip file to: " + tempFolder);
                        }
                        catch (Exception ex)
                        {
                            // If the folder cannot be created, the error is logged and nothing is
                            // extracted. The finally block then deletes only a folder that
                            // actually exists.
                            CTLog.Instance.Log(Identification, ex);
                            return;
                        }

                        LoadRuntimeData(tempFolder);
                    }
                    finally
                    {
                        // The null check covers a failure in GetTempPath or Combine, which happens
                        // before tempFolder is assigned.
                        if (tempFolder != null && Directory.Exists(tempFolder))
                        {
                            try
                            {
                                Directory.Delete(tempFolder, true);
                            }
                            catch (IOException ex)
                            {
                                Log(ex, null);
                            }
                        }
                    }
                }

                /// <summary>
                /// Failures are handled at two levels. If extraction or service enumeration throws,
                /// the whole load stops and shows a failure status. If one service throws, that
                /// error is logged and the remaining services still load.
                /// </summary>
                private void LoadRuntimeData(string tempFolder)
                {
                    try
                    {
                        AddStatus("Collecting data...");
                        var fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                        // The archive is fully extracted before any service runs, so every service
                        // reads the same unpacked tree.
                        fastZip.ExtractZip(_zipArchivePath, tempFolder, "");

                        var services = _deviceManager.ServiceProvider.GetDeviceServices<IOfflineDeviceService>();
                        // The step total is the service count plus one; for example, three
                        // services announce 4 steps.
                        RaiseIncreaseEvent(services.Count() + 1, Identification);
                        foreach (var service in services)
                        {
                            try
                            {
                                UpdateStatus(string.Format("Loading data: {0}", service.Title), Identification);
                                service.LoadRuntimeData(tempFolder);
                            }
                            catch (Exception ex)
                            {
                                Log(ex, Identification);
                            }
                        }
                        // Reached only when extraction and the loop finish. On the failure path
                        // the "Loading runtime data failed" message is shown instead and is not
                        // removed here.
                        RemoveStatus();
                    }
                    catch (Exception ex)
                    {
                        Log(ex, Identification);
                        UpdateStatus("Loading runtime data failed. See log for details", Identification);
                    }
                }
            }
        }
    }
}
