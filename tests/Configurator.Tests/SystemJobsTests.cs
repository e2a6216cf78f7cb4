using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using ICSharpCode.SharpZipLib.Zip;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>The main window's system jobs on a project archive (as the project tree holds it) against the stand-in.</summary>
    [Collection("StandIn")]
    public class SystemJobsTests
    {
        private readonly StandIn _pec;
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public SystemJobsTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
        }

        // Archive > Reload configuration reads the archive (system backup takes only archives read), the backup writes
        // the controller's files into it, and the next status read reads the rewritten archive again
        [Fact]
        public void ReloadedArchiveIsBackedUpFromItsControllerAndReadAgain()
        {
            File.WriteAllText(Path.Combine(_pec.Flash, "project", "app.bin"), "on controller");
            string zip = ArchiveBuilder.Write(_dir, "project.zip", ArchiveBuilder.Pec800Files());
            var archive = PecTargetFactory.CreateZipPecTarget(zip);
            archive.Update(true);
            Assert.Equal(SyncStatus.Sync, archive.SyncStatus);
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pec.Open();

            Assert.True(new UpdateManager(new PecTargetList(), new OperationRunner()).UploadInThread(archive, pec));
            Assert.True(ThreadPoolManager.WaitAllThreadsFinished(60000));
            archive.Update(false);

            Assert.Equal(ErrorStatus.Ok, archive.ErrorStatus);
            Assert.NotNull(archive.Configuration);
            using (var written = new ZipFile(zip))
                Assert.Equal("on controller", new StreamReader(written.GetInputStream(written.GetEntry("flash/project/app.bin"))).ReadToEnd());
            pec.Dispose();
            archive.Dispose();
        }

        // Archives > System download: once the archive is in its controller, the archive is idle again and the system jobs free
        [Fact]
        public void SystemDownloadLeavesTheArchiveIdleAndTheSystemJobsFree()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/project/app.bin"] = "downloaded";
            string zip = ArchiveBuilder.Write(_dir, "download.zip", files);
            var list = new PecTargetList();
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pec.Open();
            list.Add(new CombinedPecTarget(pec));
            var archive = new ProjectArchive(PecTargetFactory.CreateZipPecTarget(zip));
            list.Add(archive);
            var system = new SystemDownloadManager(list, new UpdateManager(list, new OperationRunner()),
                new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19080)));

            Assert.Empty(system.SystemDownload(new Dictionary<string, string> { { "127.0.0.1", zip } }, false));
            var watch = Stopwatch.StartNew();
            while (system.SystemDownloadActive && watch.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(100);

            Assert.Equal("downloaded", _pec.Read("flash/project/app.bin"));
            Assert.False(system.SystemDownloadActive);
            Assert.Equal(State.Idle, archive.PecTarget.State);
            list.Dispose();
        }

        // System download with no controller ticked: nothing is downloaded, and the system jobs are free again
        [Fact]
        public void SystemDownloadOfNothingLeavesTheSystemJobsFree()
        {
            var list = new PecTargetList();
            var system = new SystemDownloadManager(list, new UpdateManager(list, new OperationRunner()),
                new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19080)));

            Assert.Empty(system.SystemDownload(new Dictionary<string, string>(), false));

            Assert.False(system.SystemDownloadActive);
        }

        private sealed class ProjectArchive : CombinedPecTarget, IArchiveCombinedPecTarget
        {
            public ProjectArchive(IPecTarget archive) : base(archive) { }
            public IReadOnlyPecTargetList RelatedPecs { get; } = new PecTargetList();
            public bool HasAnyRelations => true;
            public bool IsInRelationWith(string ipAddress) => ipAddress == "127.0.0.1";
            public void RemoveArchivePecRelation(ICombinedPecTarget pecTarget) { }
            public void AddArchivePecRelation(string ipAddress) { }
        }
    }
}
