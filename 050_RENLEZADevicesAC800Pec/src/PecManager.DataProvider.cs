using RENLEZA.Devices.AC800Pec.Net.Simulink;

namespace RENLEZA.Devices.AC800Pec
{
    public partial class PecManager
    {
        partial void CreateDataProvider(SimulinkDataHandler simulinkDataHandler)
        {
            _dataProvider = new PecDataProvider(this, simulinkDataHandler);
        }
    }
}
