using System;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.VirtualController;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using Tabs.Tests;
using Xunit;

namespace MainProgram.Tests
{
    // Controller > Create batch project adds a virtual device that the registry handler's update connects;
    // it lists the controller's signals, and its model files are in the saved settings for the next start.
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class BatchProjectJobTests
    {
        [Fact]
        public void BatchProjectDeviceComesOnlineWithTheControllersSignals()
        {
            string flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(flash, "data"));
            File.WriteAllText(Path.Combine(flash, "data", "signals.xml"), "<Signals xmlns=\"urn:pecv1-webservices\">"
                + "<FullSignalInfo><uiGlobalId>1</uiGlobalId><sName>PumpSpeed</sName><uiGroup>1</uiGroup></FullSignalInfo>"
                + "<FullSignalInfo><uiGlobalId>2</uiGlobalId><sName>ValveOpen</sName><eType>SoapDtBoolean</eType><uiGroup>2</uiGroup></FullSignalInfo></Signals>");
            var bootstraper = new Bootstraper();
            int port;
            using (var standIn = ModuleTabsTests.StartStandIn(flash, out port))
            {
                IOnlineCombinedPecTarget controller = null;
                IVirtualCombinedPecTarget device = null;
                VirtualDeviceRegistryHandler virtualDevices = null;
                PecRegistryHandler controllers = null;
                string folder = null;
                try
                {
                    UiThreadPosts.PostsToThisThread();
                    bootstraper.Init();
                    var environment = bootstraper.Resolve<ICTEnvironment>();
                    controllers = new PecRegistryHandler(environment, MainPecTargetList.GetInstance(), bootstraper.Resolve<IOfflineDataProcessing>(), bootstraper.Resolve<OperationRunner>());
                    controller = controllers.Add("t35 rig");
                    var settings = environment.DeviceConfigurations.GetItems().Single(c => c.DeviceId == "t35 rig").DeviceSettings;
                    settings.UpdateOrCreate("DeviceAddress", "127.0.0.1");
                    settings.UpdateOrCreate("SoapPortNumber", port);
                    controller.DeviceManager.Connect();
                    ProjectTreeJobTests.Pump(() => controller.DeviceManager.IsInitialized);
                    virtualDevices = new VirtualDeviceRegistryHandler(environment, MainPecTargetList.GetInstance());

                    var directories = new BatchProjectDirectoryHelper(bootstraper.Resolve<AppEnvironmentSettingsProvider>());
                    folder = directories.CreateTargetDirectory("t35 rig");

                    new BatchProjectCreator(directories, bootstraper.Resolve<ITransientRecorderModelFileCreator>(), virtualDevices, controller, bootstraper.Resolve<IDialogsService>()).Execute();
                    device = (IVirtualCombinedPecTarget)MainPecTargetList.GetInstance().Find("Vt35 rig");
                    ProjectTreeJobTests.Pump(() => { device.Update(false); return device.PecTarget.OnlineStatus == OnlineStatus.Online; });

                    Assert.Equal(OnlineStatus.Online, device.PecTarget.OnlineStatus);
                    Assert.Equal(new[] { "PumpSpeed", "ValveOpen" }, new[] { 1, 2 }.Select(id => device.DeviceManager.DataProvider.GetDescriptor(id).Name));
                    Assert.Contains("t35 rig/Parameters/Parameters.snapshot", File.ReadAllText(environment.Configuration.ConfigurationFile));
                }
                finally
                {
                    if (device != null) virtualDevices.Remove(device);
                    if (controller != null) controllers.Remove(controller);
                    if (folder != null) Directory.Delete(folder, true);
                    bootstraper.Dispose();
                    standIn.Kill();
                    Directory.Delete(flash, true);
                }
            }
        }
    }
}
