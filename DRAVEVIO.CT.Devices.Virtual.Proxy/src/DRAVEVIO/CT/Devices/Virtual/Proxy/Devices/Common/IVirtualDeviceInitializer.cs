using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;
using RENLEZA.Device.Identification;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Deals with the initialization of a virtual device.
    /// </summary>
    /// <remarks>
    /// The use of a separate initialization component is useful in many cases which includes:
    /// - The design of a unit test (it eases mocking of the device instance because it makes its initialization fairly easy to be mocked);
    /// - It supports design of device element with specialized life cycle (eg. some element with a stop method, which is only invoked while the device is being globally stopped);
    /// - In the case of complex systems, where various elements shall be put on a specific order in the object initializer call list, this kind of structure helps in the straightforward definition of such order.
    /// </remarks>
    /// <typeparam name="TDeviceConfiguration">The static configuration type that applies for a given virtual device.</typeparam>
    internal interface IVirtualDeviceInitializer<in TDeviceConfiguration>
    {
        /// <summary>
        /// Performs the actual device preparation by creating and designing all elements which compose the device.
        /// </summary>
        void PrepareDevice(TDeviceConfiguration configuration);
    }
}
