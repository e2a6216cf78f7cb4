/*
 * Builds a live data point metadata store from whichever of the device's two group trees, OPC and
 * Simulink, are available, registering each non-null tree as a root group.
 */
using System;

using RENLEZA.Core.Platform;

using RENLEZA.Devices.AC800Pec.Net.Simulink;

namespace RENLEZA.Devices.AC800Pec
{
    internal class LiveDataPointMetaDataProviderBuilder : IDataPointMetaDataProviderBuilder
    {
        private readonly SimulinkDataHandler _simulinkDataHandler;
        private readonly PecManager _manager;

        public LiveDataPointMetaDataProviderBuilder(SimulinkDataHandler simulinkDataHandler, PecManager manager)
        {
            if (simulinkDataHandler == null)
            {
                throw new ArgumentNullException("simulinkDataHandler");
            }
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            _simulinkDataHandler = simulinkDataHandler;
            _manager = manager;
        }

        public IDataPointMetaDataProvider Build()
        {
            DataModelStore result = new DataModelStore();
            // Both browses run on every Build call; OPC may come from a cached snapshot file and
            // is null when OPC is not configured, leaving only Simulink points registered.
            IDataPointGroup opcItems = new OpcDataBrowser(_manager).Browse();
            if (opcItems != null)
            {
                result.RegisterRootGroup(opcItems);
            }
               
            IDataPointGroup simulinkItems = _simulinkDataHandler.Browse();
            if (simulinkItems != null)
            {
                result.RegisterRootGroup(simulinkItems);
            }

            return result;
        }
    }
}
