/*
 * Background service that switches between the Running and NotRunning states according to the
 * settings. Both states are created once in the constructor and share the settings container, and
 * the service passes itself to Running as the context that supplies its dependencies. When the
 * current state raises IsValidChanged, the service picks the one state whose IsValid is true and
 * swaps it in, deactivating the old state before activating the new one. A state is chosen and
 * activated in the constructor, so collection can begin as soon as the service is built.
 */
using System;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Plugins.DeviceDataCollection;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core;
using System.Linq;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Win.PlugIns.SystemMemory.SystemMemoryLogicStates;
using RENLEZA.Win.PlugIns.SystemMemory.TrecCache;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    internal sealed class SystemMemoryService: IBackgroundService, SystemMemoryLogicStates.ISystemMemoryStateContext
    {
        private SystemMemoryState _currentState;

        private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
        private readonly IOfflineDataProcessing _offlineDataProcessing;
        private readonly IModelContainer<SystemMemorySettings> _settingsProvider;
        private readonly OperationRunner _operationRunner;
        private readonly Lazy<ITrecCacheOwner> _trecCacheOwner;

        readonly SystemMemoryState[] _allStates;


        /// <summary>
        /// Explicit implementations make these dependencies reachable only through the context
        /// interface.
        /// </summary>
        OperationRunner SystemMemoryLogicStates.ISystemMemoryStateContext.OperationRunner => _operationRunner;
        Lazy<IDeviceRegistry> SystemMemoryLogicStates.ISystemMemoryStateContext.LazyDeviceRegistry => _lazyDeviceRegistry;
        IOfflineDataProcessing SystemMemoryLogicStates.ISystemMemoryStateContext.OfflineDataProcessing => _offlineDataProcessing;
        Lazy<ITrecCacheOwner> SystemMemoryLogicStates.ISystemMemoryStateContext.TrecCacheOwner => _trecCacheOwner;

        /// <summary>
        /// Assigning the current state again is ignored, so handlers are not attached twice. The
        /// old state is unhooked before it is deactivated, so it can no longer trigger a switch.
        /// The new state is hooked before Activate, so a change raised during activation is still
        /// seen.
        /// </summary>
        private SystemMemoryState CurrentState
        {
            get { return _currentState; }
            set
            {
                if (ReferenceEquals(_currentState, value)) { return; }

                if (value == null) { throw new ArgumentNullException("value"); }

                if (_currentState != null)
                {
                    _currentState.IsValidChanged -= CurrentStateIsValidChanged;
                    _currentState.Deactivate();
                }

                _currentState = value;
                _currentState.IsValidChanged += CurrentStateIsValidChanged;

                _currentState.Activate();
                
            }
        }

        public SystemMemoryService(Lazy<IDeviceRegistry> lazyDeviceRegistry, Lazy<ITrecCacheOwner> trecCacheOwner, IOfflineDataProcessing offlineDataProcessing, IModelContainer<SystemMemorySettings> currentSettingsProvider, OperationRunner operationRunner)
        {
            if (lazyDeviceRegistry == null) { throw new ArgumentNullException("lazyDeviceRegistry"); }
            if (offlineDataProcessing == null) { throw new ArgumentNullException("offlineDataProcessing"); }
            if (currentSettingsProvider == null) { throw new ArgumentNullException("currentSettingsProvider"); }
            if (operationRunner == null) { throw new ArgumentNullException("operationRunner"); }
            if (trecCacheOwner == null) { throw new ArgumentNullException("trecCacheOwner"); }

            _lazyDeviceRegistry = lazyDeviceRegistry;
            _offlineDataProcessing = offlineDataProcessing;
            _operationRunner = operationRunner;
            _trecCacheOwner = trecCacheOwner;
            _settingsProvider = currentSettingsProvider;

            _allStates = new SystemMemoryState[]
            {
                new Running(this, _settingsProvider),
                new NotRunning(_settingsProvider)
            };

            UpdateCurrentState();
        }

        private void CurrentStateIsValidChanged(object sender, EventArgs e)
        {
            UpdateCurrentState();
        }

        private void UpdateCurrentState()
        {
            // Single throws if no state or more than one state is valid. Running is valid when
            // enabled and NotRunning when disabled, so exactly one matches.
            CurrentState = _allStates.Single(state => state.IsValid());
        }

        /// <summary>
        /// Disposes only the current state; the other state was either never activated or was
        /// deactivated when it was swapped out.
        /// </summary>
        public void Dispose()
        {
            CurrentState.IsValidChanged -= CurrentStateIsValidChanged;
            CurrentState.Dispose();
        }
    }
}
