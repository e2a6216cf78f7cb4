using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers
{
    /// <summary>
    /// Keeps the virtual (batch) devices of the device registry in the project's target list, under the
    /// "Virtual Devices" node.
    /// </summary>
    internal class VirtualDeviceRegistryHandler : CtRegistryHandler<IVirtualCombinedPecTarget>
    {
        protected override string FactoryName { get { return "SoapContractManager_Batch_Device"; } }

        public VirtualDeviceRegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList)
            : base(environment, pecTargetList)
        {
        }

        protected override bool IsDeviceSupported(IDeviceManager deviceManager)
        {
            return deviceManager.DeviceManagerId == FactoryName;
        }

        protected override IVirtualCombinedPecTarget Create(IDeviceManager deviceManager)
        {
            return new VirtualCombinedPecTarget(new VirtualPecTarget(deviceManager), deviceManager, Environment);
        }
    }
}
