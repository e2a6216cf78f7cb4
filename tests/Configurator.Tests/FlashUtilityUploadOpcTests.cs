using System;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using FlashUtility.UI;
using ICSharpCode.SharpZipLib.Zip;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Win.UI.Common.MainTabs;
using Xunit;

namespace Configurator.Tests
{
    public partial class FlashUtilityTabTests
    {
        // Flash Utility tab, "Upload OPC files" on an online controller node: the device manager (050) reads the OPC server's
        // definition zip from the controller's flash over FTP and unzips it into the OPC definition files folder.
        [Fact]
        public void UploadOpcFilesUnzipsTheControllersOpcDefinitionsIntoTheFolder()
        {
            string opcFiles = Path.Combine(_compactFlash, "OpcFiles");
            Directory.CreateDirectory(Path.Combine(_pec.Flash, "project/ContrIT/2"));
            using (var zip = ZipFile.Create(Path.Combine(_pec.Flash, "project/ContrIT/2/opc_def.zip")))
            {
                zip.BeginUpdate();
                zip.Add(new StaticDiskDataSource(Path.Combine(_compactFlash, "PcRunImg", "App.rrsXml")), "App.rrsXml");
                zip.CommitUpdate();
            }
            var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pecTarget.Open();
            var configuration = new PecConfiguration("pec-1", "PEC 1") { DeviceAddress = "127.0.0.1", OpcDAConnectionString = "", CopyOpcDefinitionFiles = true, OpcServerDefinitionFilesDirectory = opcFiles };
            using (var manager = new PecManager(configuration, new PecServiceProvider(new Lazy<IDeviceService>[0]), new IpAddressProvider()))
            using (var form = new Form())
            {
                var provider = new FlashUtilityProvider(new Lazy<IStatusControl>(() => new Status()), new Lazy<UpdateManager>(() => new UpdateManager(new PecTargetList(), new OperationRunner())));
                var tab = (Control)provider.GetModule();
                form.Controls.Add(tab);
                form.Show();
                ((IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new OnlinePec(pecTarget, manager));

                Find<Button>(tab, "btnCITapplUploadOPCFiles").PerformClick();
                var unzipped = new FileInfo(Path.Combine(opcFiles, "App.rrsXml"));
                Wait(() => { unzipped.Refresh(); return unzipped.Exists && unzipped.Length == "<rrs/>".Length; }); // (written once it has its length)
                Assert.Equal("<rrs/>", File.ReadAllText(unzipped.FullName));
            }
        }
    }
}
