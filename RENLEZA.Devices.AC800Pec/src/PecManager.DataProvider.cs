using System;
using System.Diagnostics;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.Opc.OpcClient;

namespace RENLEZA.Devices.AC800Pec
{
    public partial class PecManager
    {
        private readonly OpcManager _opcManager = new OpcManager();

        /// <summary>
        /// Gets the OPC manager of the ControlIT (OPC DA) data points; it stays unconnected without a connection string.
        /// </summary>
        public OpcManager OpcManager { get { return _opcManager; } }

        partial void CreateDataProvider(SimulinkDataHandler simulinkDataHandler)
        {
            if (!string.IsNullOrEmpty(_configuration.OpcDAConnectionString))
            {
                try
                {
                    _opcManager.Connect(_configuration.OpcHostAddress, _configuration.OpcDAConnectionString);
                }
                catch (Exception e)
                {
                    CTLog.Instance.Log(string.Format("Connecting '{0}' to the OPC DA server failed.", DeviceName), e, TraceEventType.Error);
                }
            }
            _dataProvider = new PecDataProvider(this, simulinkDataHandler);
        }
    }
}
