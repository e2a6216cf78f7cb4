using System.IO;
using System.Linq;
using RENLEZA.Win.UI.Common;
using Xunit;

namespace UiCommon.Tests
{
    // File and address boxes with history (installer, flash utility, com configuration): the last used entry comes first,
    // the list keeps at most the set number, and a box given the same file later shows the saved list.
    public class HistoryComboBoxTests
    {
        [Fact]
        public void RecentEntriesComeFirstAreBoundedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "history.xml");
            try
            {
                using (var box = new HistoryComboBox { Name = "cmbFile", NumberMaxHistoryItems = 2, HistoryFile = file })
                {
                    box.Add("a.cfg");
                    box.Add("b.cfg");
                    box.Add("a.cfg");
                    box.Add("c.cfg");
                    box.SaveHistory();
                }
                using (var box = new HistoryComboBox { HistoryFile = file })
                {
                    Assert.Equal(new[] { "c.cfg", "a.cfg" }, box.Items.Cast<string>());
                    Assert.Equal("c.cfg", box.Text);
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void HistoryFileWithoutAFolderIsSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string current = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(folder);
            try
            {
                Directory.SetCurrentDirectory(folder);
                using (var box = new HistoryComboBox { Name = "cmbIp", HistoryFile = "IP_history.xml" })
                {
                    box.Add("10.0.0.5");
                    box.SaveHistory();
                }
                using (var box = new HistoryComboBox { HistoryFile = "IP_history.xml" })
                {
                    Assert.Equal(new[] { "10.0.0.5" }, box.Items.Cast<string>());
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
                Directory.Delete(folder, true);
            }
        }
    }
}
