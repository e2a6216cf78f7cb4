using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.GridView;
using Xunit;

namespace UiCommon.Tests
{
    // Table views of the main window (scanned controllers, links, FPGA files): each update shows the new source only,
    // and only the user's edits are reported.
    public class DataGridViewTests
    {
        private class NamesView : AbstractDataGridView<string[]>
        {
            public readonly List<object> Edits = new List<object>();

            public NamesView()
                : base(new DataGridView())
            {
            }

            protected override bool SetupDataTable(string[] names)
            {
                AddColumnToDataTable("Name", typeof(string));
                foreach (string name in names)
                {
                    DataRow row = NewRowDataTable();
                    row["Name"] = name;
                    AddRowToDataTable(row);
                }
                return GetNumDataTableRows() > 0;
            }

            protected override void SetupGridView()
            {
            }

            protected override void DataTableColumnChanged(object sender, DataColumnChangeEventArgs e)
            {
                Edits.Add(e.ProposedValue);
            }
        }

        [Fact]
        public void UpdateReplacesTheRowsAndOnlyEditsAreReported()
        {
            var view = new NamesView();
            view.Update(new[] { "pec-1", "pec-2" });

            Assert.True(view.Update(new[] { "pec-3" }));
            Assert.Equal(new[] { "pec-3" }, view.DataTable.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            Assert.Empty(view.Edits);

            view.DataTable.Rows[0]["Name"] = "pec-4";
            Assert.Equal(new object[] { "pec-4" }, view.Edits);
            Assert.False(view.Update(new string[0]));
        }

        // A value that fails to format while the grid paints raises no box (it would on every repaint); a value the user
        // commits that can't be parsed, and a rejected edit (the FPGA files' check), are shown.
        [Fact]
        public void OnlyCommitAndParseErrorsShowABox()
        {
            var view = new NamesView();
            view.Update(new[] { "pec-1" });
            int shown = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Data Error");
                if (box != null)
                {
                    shown++;
                    box.Controls.OfType<Button>().First().PerformClick();
                }
            };
            timer.Start();
            using (var form = new Form())
            {
                form.Controls.Add(view.GridView);
                form.Show();
                Error(view, DataGridViewDataErrorContexts.Display | DataGridViewDataErrorContexts.Formatting);
                Assert.Equal(0, shown);
                Error(view, DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.Commit | DataGridViewDataErrorContexts.CurrentCellChange);
                Assert.Equal(1, shown);
                Error(view, DataGridViewDataErrorContexts.CurrentCellChange);
                Assert.Equal(2, shown);
            }
            timer.Dispose();
        }

        private static void Error(NamesView view, DataGridViewDataErrorContexts context)
        {
            typeof(AbstractDataGridView<string[]>).GetMethod("GridViewDataError", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view, new object[] { view.GridView, new DataGridViewDataErrorEventArgs(new FormatException("bad value"), 0, 0, context) });
        }
    }
}
