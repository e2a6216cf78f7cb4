using System;
using System.IO;
using System.Xml.Serialization;
using Autofac;
using Autofac.Core;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;

namespace VirtualDevices.Tests
{
    // A virtual device made by its module's factory (found in the device registry) from tiny files in a temp folder.
    internal sealed class RunningDevice : IDisposable
    {
        private readonly IContainer _container;
        private readonly IDeviceFactory _factory;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "virtual-" + Guid.NewGuid().ToString("N"));
        public readonly SoapConfiguration Configuration;
        public readonly IDeviceManager Manager;
        public readonly SOAPInterfaceV1 Client = new SOAPInterfaceV1();
        public string LogFile { get { return Path.Combine(Folder, "log", "7.speed.log"); } }

        public RunningDevice(IModule module, string managerId, Action<SoapConfiguration, string> configure = null)
        {
            Directory.CreateDirectory(Path.Combine(Folder, "log"));
            Directory.CreateDirectory(Path.Combine(Folder, "load"));
            var group = new DataPointGroup(1, "Signals");
            group.AddDataPointDescriptor(new DataPointDescriptor(7) { Name = "Speed", Unit = "rpm", DataType = CTDataType.Double, MaxValue = 100 });
            group.AddDataPointDescriptor(new DataPointDescriptor(8) { Name = "Mode", DataType = CTDataType.Int16, MaxValue = 10 });
            var model = new StringWriter();
            new XmlSerializer(typeof(DataPointGroup)).Serialize(model, group);
            string groupXml = model.ToString().Substring(model.ToString().IndexOf("?>", StringComparison.Ordinal) + 2);
            File.WriteAllText(Path.Combine(Folder, "model.xml"), "<snapshot><data-model>" + groupXml + "</data-model></snapshot>");
            File.WriteAllText(Path.Combine(Folder, "values.xml"), "<snapshot><data><data-point id=\"8\" ts=\"2020-01-01T00:00:00Z\" val=\"3\" /></data></snapshot>");
            File.WriteAllText(LogFile, "42;" + new DateTime(2020, 1, 1).Ticks + Environment.NewLine);
            File.WriteAllText(Path.Combine(Folder, "events.xml"), "<events>"
                + "<event-descriptor qualified-name=\"10\" source=\"PEC\"><name>Overspeed</name><type>Warning</type></event-descriptor>"
                + "<event-descriptor qualified-name=\"11\" source=\"PEC\"><name>Started</name><type>Information</type></event-descriptor></events>");
            File.WriteAllText(Path.Combine(Folder, "simulated.xml"), "<events><event id=\"10\">Overspeed</event><event id=\"11\">Started</event></events>");
            var loadSerializer = new XmlSerializer(typeof(DeviceLoadSnapshot));
            foreach (var load in new[] { 10.0, 20.0 })
            {
                using (var file = File.Create(Path.Combine(Folder, "load", load + ".xml")))
                {
                    loadSerializer.Serialize(file, new DeviceLoadSnapshot { TotalLoad = load });
                }
            }

            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.Register(c => new PecServiceProviderFactory(c.Resolve<IComponentContext>()));
            builder.RegisterModule(module);
            _container = builder.Build();
            _factory = _container.Resolve<IDeviceRegistry>().GetDeviceFactory(managerId);
            Configuration = (SoapConfiguration)_factory.GetDefaultConfiguration(managerId);
            Configuration.SetPropertyValue("DataModelFile", Path.Combine(Folder, "model.xml"));
            Configuration.SetPropertyValue("LogSnapshotFile", Path.Combine(Folder, "values.xml"));
            Configuration.SetPropertyValue("LogSnapshotDir", Path.Combine(Folder, "log"));
            Configuration.SetPropertyValue("EventModelFile", Path.Combine(Folder, "events.xml"));
            Configuration.SetPropertyValue("SimulatedEventsFile", Path.Combine(Folder, "simulated.xml"));
            Configuration.SetPropertyValue("SimulatedEventsInterval", 1.0);
            Configuration.SetPropertyValue("LoadSnapshotDir", Path.Combine(Folder, "load"));
            if (configure != null)
            {
                configure(Configuration, Folder);
            }
            Manager = _factory.CreateManager(Configuration);
        }

        // Starts the device's SOAP endpoints as the manager's Connect does, without the manager's own connection.
        public void Start()
        {
            _factory.GetType().GetMethod("PrepareDevice").Invoke(_factory, new object[] { Configuration });
            Client.Url = "http://127.0.0.1:" + Configuration.SoapPort;
        }

        public void Dispose()
        {
            Manager.Dispose();
            _container.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
