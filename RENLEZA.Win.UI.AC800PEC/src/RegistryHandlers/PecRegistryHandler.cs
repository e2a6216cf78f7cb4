/*
 * Makes online PEC controllers available as targets. A device is taken when its manager id equals
 * "AC800-PEC", and Create wraps a full FTP PEC target in a combined target. That target saves
 * runtime data on a pool thread through the offline data processing service and the shared
 * OperationRunner. It can reconnect by reloading the device while updates are locked, and it
 * throttles unforced updates while SOAP is unreachable.
 */
using System;
using System.Diagnostics;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers
{
	[PluginNamespaceFilter(@"CT.Win.UI.AC800PEC.RegistryHandlers.*::*")]
	internal class PecRegistryHandler : CtRegistryHandler<IOnlineCombinedPecTarget>
	{
        #region Constructors & Fields & Properties

        private readonly IOfflineDataProcessing _offlineDataProcessing;
        private readonly OperationRunner _operationRunner;

        protected override string FactoryName { get { return "AC800-PEC"; } }
        protected IOfflineDataProcessing OfflineDataProcessing { get { return _offlineDataProcessing; } }

        public PecRegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList, IOfflineDataProcessing offlineDataProcessing, OperationRunner operationRunner)
            : base(environment, pecTargetList)
        {
            if (offlineDataProcessing == null)
                throw new ArgumentNullException("offlineDataProcessing");
            if (operationRunner == null)
                throw new ArgumentNullException("operationRunner");
            _offlineDataProcessing = offlineDataProcessing;
            _operationRunner = operationRunner;
        }

        #endregion

        #region Registry

        protected override bool IsDeviceSupported(IDeviceManager deviceManager)
        {
            // An exact string match, so any other id, including "AC800-PEC-OFFLINE", is not
            // handled here.
            return deviceManager.DeviceManagerId == FactoryName;
        }

	    protected override IOnlineCombinedPecTarget Create(IDeviceManager deviceManager)
	    {
	        IPecTarget pecTarget = PecTargetFactory.CreateFullFtpPecTarget(deviceManager.DeviceId);
		    return new OnlineCombinedPecTarget(OfflineDataProcessing, pecTarget, deviceManager, Environment, _operationRunner);
	    }

        #endregion

        private class OnlineCombinedPecTarget : CtCombinedPecTarget, IOnlineCombinedPecTarget
		{
			private readonly IOfflineDataProcessing _offlineDataProcessing;
			private readonly OperationRunner _operationRunner;
			/// <summary>
			/// Counts the time spent unreachable across unforced updates. It is stopped on entry to
			/// each update and restarted only when SOAP is still down.
			/// </summary>
			private readonly Stopwatch _updateWatch = new Stopwatch();

	        public OnlineCombinedPecTarget(IOfflineDataProcessing offlineDataProcessing, IPecTarget pecTarget, IDeviceManager deviceManager, ICTEnvironment environment, OperationRunner operationRunner)
		        : base(pecTarget, deviceManager, environment)
	        {
		        _offlineDataProcessing = offlineDataProcessing;
		        _operationRunner = operationRunner;
	        }

	        /// <summary>
	        /// Returns at once. The save operation is created and run on a pool thread, so its
	        /// progress and errors never reach this caller directly.
	        /// </summary>
	        public void SaveRuntimeData(string targetZipFile)
			{
                ThreadPool.QueueUserWorkItem(state =>
                    {
                        IOperation operation = _offlineDataProcessing.CreateSaveOfflineDataOperation(DeviceManager, targetZipFile);
                        _operationRunner.RunOperation(operation);
                    });
			}

	        /// <summary>
	        /// LockUpdateFlag is cleared in finally even if the reload throws, and UpdateInThread
	        /// is then always called.
	        /// </summary>
	        public void Reconnect(UpdateManager updateManager)
	        {
	            if (updateManager == null)
	                throw new ArgumentNullException("updateManager");
	            try
	            {
	                PecTarget.LockUpdateFlag = true;
	                // The reloaded manager replaces DeviceManager. The finally block reads
	                // DeviceManager afterwards, so it uses the new id on success and the old one
	                // on failure.
	                DeviceManager = DeviceInitializer.ReloadDeviceInternal(Environment, DeviceManager, true);
	            }
	            finally
	            {
	                PecTarget.LockUpdateFlag = false;
	                updateManager.UpdateInThread(DeviceManager.DeviceId, true);
	            }
	        }

			#region Update

			/// <summary>
			/// Forced calls go straight to the base update. Unforced calls while SOAP is down are
			/// skipped until the accumulated time reaches PesimisticRebootTime; then one base
			/// update runs and the count restarts. For example, with a 60 s limit and calls every
			/// 10 s, roughly every sixth call reaches the base update.
			/// </summary>
			protected override void UpdateUnlocked(bool forced)
			{
				if (forced == false)
				{
					_updateWatch.Stop();
					var pecTarget = (IFtpPecTarget)PecTarget;
					if (!pecTarget.IsSoapAvailable())
					{
						if (_updateWatch.Elapsed >= pecTarget.PesimisticRebootTime)
						{
							base.UpdateUnlocked(false);
							_updateWatch.Reset();
						}
						else
						{
							_updateWatch.Start();
						}
						return;
					}
					// SOAP is reachable again, so the count is cleared and the next outage is
					// timed from zero.
					_updateWatch.Reset();
				}
				base.UpdateUnlocked(forced);
			}

			#endregion
		}
	}
}
