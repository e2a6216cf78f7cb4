using System.IO;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using Xunit;

namespace UiCommon.Tests
{
    // Export of recorded logs: the dialog proposes the file with the .logs extension; the folder and file name the user
    // leaves in it, and the remarks, are what the export writes.
    public class ExportLogsDialogTests
    {
        [Fact]
        public void ProposesALogsFileAndGivesTheChosenFolderNameAndRemarks()
        {
            var folder = Path.GetTempPath();
            using (var dialog = new PecToolEditorProvider().GetExportLogsDialog(Path.Combine(folder, "run1"), "first run"))
            {
                Assert.Equal("run1.logs", dialog.FileName);

                ((ExportLogsDialog)dialog).FullPath = Path.Combine(folder, "logs", "run2.logs");

                Assert.Equal(Path.Combine(folder, "logs"), dialog.FolderName);
                Assert.Equal("run2.logs", dialog.FileName);
                Assert.Equal("first run", dialog.Remarks);
            }
        }
    }
}
