using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DRAVEVIO.CT.Common.WinForms.Parameters.Events;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using Xunit;

namespace Parameters.Tests
{
    // Snapshot mode of the Parameters tab: a second snapshot is opened and the user switches between the two.
    public class SnapshotModeTests
    {
        [Fact]
        public void ASecondSnapshotIsOpenedAndTheUserSwitchesBetweenTheTwo()
        {
            var folder = SnapshotFiles.Folder();
            string first = SnapshotFiles.Write(Path.Combine(folder, "first.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 1.5));
            string second = SnapshotFiles.Write(Path.Combine(folder, "second.snapshot"), "1.0", (1, CTDataType.Double, DPAccess.ReadWrite, 2.5));
            var shownNames = new List<string>();
            ICollection<SnapshotDataProvider> listed = null;
            var selector = FakeView.Create<ISnapshotSelector>((name, args) =>
            {
                if (name == "UpdateList") { listed = (ICollection<SnapshotDataProvider>)args[0]; }
                return null;
            });
            var tab = FakeView.Create<IParametersTab>((name, args) =>
            {
                switch (name)
                {
                    case "get_SnapshotSelector": return selector;
                    case "LoadSnapshotFromFile": return second;
                    case "ShowProgressDialog": ((Action)args[0])(); return null;
                    case "SetSnapshotName": shownNames.Add((string)args[0]); return null;
                    default: return null;
                }
            });
            var mode = new SnapshotMode(new UserGroupHandler(), new ParametersCache(), new XmlSnapshotReader(first), FakeView.Create<IDataPointFormatter>());
            mode.Init(tab);

            FakeView.Raise(tab.ReadSnapshotButton, "Click", EventArgs.Empty);

            Assert.Equal(second, shownNames.Last());
            FakeView.Raise(selector, "BeforeSnapshotsListShown", EventArgs.Empty);
            Assert.Equal(new[] { second, first }, listed.Select(p => p.Reader.FileName));

            FakeView.Raise(selector, "SnapshotSelected", new SnapshotSelectedEventArgs(listed.Last()));

            Assert.Equal(first, shownNames.Last());
        }
    }
}
