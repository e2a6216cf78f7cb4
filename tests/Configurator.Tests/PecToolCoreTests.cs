using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.TargetConfigurationElements;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>The PecTool core jobs of 015 on targets opened as the program opens them, against the stand-in.</summary>
    [Collection("StandIn")]
    public class PecToolCoreTests
    {
        private readonly StandIn _pec;
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public PecToolCoreTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(100);
        }

        [Fact]
        public void ArchiveIsComparedWithTheController()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/sys/release.txt"] = "5.1.1.5/78";

            using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
            using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "newer.zip", files)))
            {
                pec.Open();
                pec.ReadConfig();
                archive.Open();
                archive.ReadConfig();

                var differences = new TargetComparer(new UpdateManager(new PecTargetList(), new OperationRunner())).Compare(archive, pec).Where(d => !d.EqualArchive);

                var release = Assert.Single(differences);
                Assert.Equal("5.1.1.5/78", release.ArchiveValue);
                Assert.Equal("5.1.1.4/77", release.TargetValue);
            }
        }

        [Fact]
        public void StatusOfListedTargetsIsUpdated()
        {
            var list = new PecTargetList();
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            list.Add(new CombinedPecTarget(pec));
            var updateManager = new UpdateManager(list, new OperationRunner());

            updateManager.StartUpdateTimer();
            WaitFor(() => pec.OnlineStatus == OnlineStatus.Online);
            updateManager.StopUpdateTimer();

            Assert.Equal(OnlineStatus.Online, pec.OnlineStatus);
            list.Dispose();
        }

        [Fact]
        public void ConfigurationIsStoredOnTheControllerBeforeTheRedundantLinkCheck()
        {
            var list = new PecTargetList();
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pec.Open();
            pec.ReadConfig();
            list.Add(new CombinedPecTarget(pec));
            var port = pec.Configuration.IpConfiguration.IpConfig.IpPortConfig[0];
            port.IpAddr = port.IpAddr; // shown in the configurator's grid: no change
            Assert.Equal(SyncStatus.Sync, pec.SyncStatus);
            var acInit = pec.Configuration.Commands.Single(c => c.Routine.Value == "AC_Init");
            ((ArgInt)acInit.Arg[0].Item).Value.Value = 70;
            Assert.Equal(SyncStatus.HostChanged, pec.SyncStatus); // Store configuration is offered

            new OnlineTargetWriter(list, new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19080)),
                new Lazy<PECConfigurator.PecScanner.BL.IPecScanner>(() => new PECConfigurator.PecScanner.BL.ModelContainerBasedPecScanner(new PecScannerTests.LoopbackSettings())))
                .WriteInThread("127.0.0.1");
            WaitFor(() => _pec.Read("flash/sys/config/SoftwareConfig.xml").Contains("Arg0=\"70\"")); // then the redundant-link check scans and finds no pair

            Assert.Contains("Arg0=\"70\"", _pec.Read("flash/sys/config/SoftwareConfig.xml"));
            WaitFor(() => pec.SyncStatus == SyncStatus.Sync);
            Assert.Equal(SyncStatus.Sync, pec.SyncStatus);
            list.Dispose();
        }

        [Fact]
        public void SystemDownloadWritesTheArchiveAndSystemRebootRebootsTheController()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/project/app.bin"] = "system application";
            string zip = ArchiveBuilder.Write(_dir, "system.zip", files);
            var list = new PecTargetList();
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pec.Open();
            list.Add(new CombinedPecTarget(pec));
            list.Add(new ArchiveTarget(PecTargetFactory.CreateZipPecTarget(zip)));
            var system = new DRAVEVIO.CT.PecTool.Core.SystemDownload.SystemDownloadManager(list, new UpdateManager(list, new OperationRunner()),
                new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19080)));

            Assert.Empty(system.SystemDownload(new System.Collections.Generic.Dictionary<string, string> { { "127.0.0.1", zip } }, false));
            Assert.True(ThreadPoolManager.WaitAllThreadsFinished(60000));
            system.SystemReboot(new System.Collections.Generic.List<string> { "127.0.0.1" });
            WaitFor(() => _pec.Calls.Contains("Telnet reboot"));

            Assert.Equal("system application", _pec.Read("flash/project/app.bin"));
            Assert.Contains("SOAP 19080 GetCompleteData", _pec.Calls);
            Assert.Contains("Telnet reboot", _pec.Calls); // the reboot target is opened FTP-only, so the shell reboots it
        }

        // System reboot of two controllers (the second one offline): the status bar's "System Reboot running..." is removed once, when both are done
        [Fact]
        public void SystemRebootOfTwoControllersEndsItsStatusOnce()
        {
            var list = new PecTargetList();
            var runner = new OperationRunner();
            int removed = 0;
            bool offlineFailed = false;
            runner.StatusControlEvent += (sender, e) =>
            {
                if (e.EventType == PECConfigurator.BL.Core.StatusControlEventType.Remove && e.Identification == "SystemReboot") Interlocked.Increment(ref removed);
                if (e.Identification == "127.0.0.2" && e.InformationText == "Error during reboot") offlineFailed = true;
            };
            var system = new DRAVEVIO.CT.PecTool.Core.SystemDownload.SystemDownloadManager(list, new UpdateManager(list, runner),
                new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19080)));

            system.SystemReboot(new System.Collections.Generic.List<string> { "127.0.0.1", "127.0.0.2" });
            WaitFor(() => offlineFailed); // both reboots were handed on before

            Assert.Equal(1, removed);
        }

        private sealed class ArchiveTarget : CombinedPecTarget, IArchiveCombinedPecTarget
        {
            public ArchiveTarget(IPecTarget archive) : base(archive) { }
            public IReadOnlyPecTargetList RelatedPecs { get; } = new PecTargetList();
            public bool HasAnyRelations => false;
            public bool IsInRelationWith(string ipAddress) => false;
            public void RemoveArchivePecRelation(ICombinedPecTarget pecTarget) { }
            public void AddArchivePecRelation(string ipAddress) { }
        }
    }
}
