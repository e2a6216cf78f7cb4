using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;

namespace Trending.Tests
{
    // A connected controller offering the given device services (the way a device manager hands them to the tabs).
    internal sealed class VirtualController : IDeviceManager
    {
        private readonly Services _services;

        public VirtualController(string id, params IDeviceService[] services)
        {
            DeviceId = id;
            _services = new Services(services);
            _services.Init(this);
        }

        public string DeviceId { get; private set; }
        public string DeviceManagerId { get { return "AC800-PEC"; } }
        public string DeviceName { get { return "PEC " + DeviceId; } }
        public CultureInfo TargetCulture { get { return null; } }
        public bool IsConnected { get { return true; } }
        public bool IsInitialized { get { return true; } }
        public bool IsOfflineController { get { return false; } }
        public IDeviceDataProvider DataProvider { get; set; }
        public IDeviceServiceProvider ServiceProvider { get { return _services; } }
        public event EventHandler<DeviceEventArgs> StatusChange { add { } remove { } }
        public event EventHandler<DeviceEventArgs> ConnectionStatusChange { add { } remove { } }
        public void Connect() { }
        public void Disconnect() { }
        public IDeviceInformation GetDeviceInformation() { return new DeviceInformationBase { DeviceName = DeviceName, DeviceId = DeviceId }; }
        public void GetDeviceSystemTime(ReadDeviceTimeCallbackHandler callback) { }
        public ConnectionStatus GetConnectionStatus() { return ConnectionStatus.Connected; }
        public ConnectionStatus GetConnectionStatus(string sourceId) { return ConnectionStatus.Connected; }
        public IEnumerable<string> GetSourceIds() { return Enumerable.Empty<string>(); }
        public void GetAndCopyOpcServerFiles() { }
        public void Dispose() { }

        private sealed class Services : DeviceServiceProviderBase
        {
            public Services(IEnumerable<IDeviceService> services) : base(services.Select(s => new Lazy<IDeviceService>(() => s)).ToList()) { }

            public override string DeviceTypeName { get { return "PEC"; } }
        }
    }

    // The controller's data (make the IDeviceDataProvider with GetTransparentProxy), of which the browsers read only the
    // device id and the descriptors of the points.
    internal sealed class DataProvider : RealProxy
    {
        private readonly Func<int, IDataPointDescriptor> _descriptor;
        public DataProvider(Func<int, IDataPointDescriptor> descriptor) : base(typeof(IDeviceDataProvider)) { _descriptor = descriptor; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object result = call.MethodName == "get_DeviceId" ? "pec1" : call.MethodName == "GetDescriptor" ? (object)_descriptor((int)call.Args[0]) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
