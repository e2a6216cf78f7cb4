using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common;
using DRAVEVIO.PLCRC.Common.Forms;
using Xunit;

namespace UiCommon.Tests
{
    public class GridTests
    {
        public class Row
        {
            public string Name { get; set; }
            public decimal Value { get; set; }
        }

        // The grid's data source: it applies the filter fields the grid sets, through LambdaBuilder.
        private class FilteredRows : BindingList<Row>, IFilter
        {
            private readonly Row[] _all;

            public FilteredRows(params Row[] all)
                : base(all.ToList())
            {
                _all = all;
                Filter = new FilterFieldCollection();
            }

            public FilterFieldCollection Filter { get; private set; }

            public void SuspendFiltering()
            {
            }

            public void ResumeFiltering()
            {
                Func<Row, bool> keep = Filter.Count == 0 ? (r => true) : new LambdaBuilder<Row>().CreateLambda(Filter);
                ClearItems();
                foreach (var row in _all.Where(keep))
                    Add(row);
            }
        }

        [Fact]
        public void FilterTypedInColumnHeaderHidesNonMatchingRows()
        {
            var grid = new FilteredDataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false };
            var column = new FilteredDataGridTextBoxColumn { DataPropertyName = "Name" };
            grid.Columns.Add(column);
            grid.DataSource = new BindingSource(new FilteredRows(new Row { Name = "Pump1" }, new Row { Name = "Valve" }, new Row { Name = "pump2" }), null);
            grid.BindingContext = new BindingContext();
            Assert.Equal(3, grid.Rows.Count);

            column.Filter = new FilterInfo(FilterOperator.Like, "pu*");

            Assert.Equal(new[] { "Pump1", "pump2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Row)r.DataBoundItem).Name).ToArray());
        }

        [Fact]
        public void ExpandingAndCollapsingANodeShowsAndHidesItsChildRows()
        {
            var grid = new TreeGridView();
            grid.AddColumn("Name", "Name");
            var folder = grid.Nodes.Add("Folder");
            folder.Nodes.Add("A");
            folder.Nodes.Add("B");
            grid.Nodes.Add("Leaf");
            grid.RefreshView();
            Assert.Equal(2, grid.RowCount);

            folder.Expand();
            Assert.Equal(4, grid.RowCount);
            Assert.Equal(new[] { "Folder", "A", "B", "Leaf" }, Enumerable.Range(0, 4).Select(i => grid.GetNodeAtRow(i).Text).ToArray());

            folder.Collapse();
            Assert.Equal(2, grid.RowCount);
            Assert.Equal("Leaf", grid.GetNodeAtRow(1).Text);
        }

        [Theory]
        [InlineData("de-DE", "01.03.2024 | 15.03.2024", "2024-03-15T23:59:59.999")]
        [InlineData("en-US", "3/1/2024 | 3/15/2024 10:30 PM", "2024-03-15T22:30:59.999")]
        [InlineData("en-US", "1/2024 | 3/2024", "2024-03-31T23:59:59.999")]
        public void DateRangeFilterEndsAtTheEnteredUpperBound(string culture, string text, string expectedEnd)
        {
            var oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                var control = new FilterDateTimeControl();
                FilterValue range = null;
                control.FilterValueChanged += (s, e) => range = e.Value;

                control.Filter = new FilterInfo(FilterOperator.Range, text);

                Assert.Equal(DateTime.Parse(expectedEnd, System.Globalization.CultureInfo.InvariantCulture), range[FilterValueIndex.Second]);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            }
        }

        [Fact]
        public void RemovedChildNodeLeavesTheGrid()
        {
            var grid = new TreeGridView();
            grid.AddColumn("Name", "Name");
            var folder = grid.Nodes.Add("Folder");
            folder.Nodes.Add("A");
            var b = folder.Nodes.Add("B");
            folder.Expand();
            Assert.Equal(3, grid.RowCount);

            b.Remove();

            Assert.Equal(2, grid.RowCount);
        }

        [Fact]
        public void UpKeyInAnEmptyFilteredGridDoesNotThrow()
        {
            var grid = new FilteredDataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false };
            grid.Columns.Add(new FilteredDataGridTextBoxColumn { DataPropertyName = "Name" });
            grid.DataSource = new BindingSource(new FilteredRows(), null);
            grid.BindingContext = new BindingContext();
            Assert.Null(grid.CurrentCell);

            typeof(FilteredDataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new KeyEventArgs(Keys.Up) });
        }

        [Fact]
        public void NumericFilterReadsTheNumberInTheRegionalFormat()
        {
            var oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var oldUiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var grid = new FilteredDataGridView { AutoGenerateColumns = false, AllowUserToAddRows = false };
                var column = new FilteredNumericBoxDataGridViewColumn { DataPropertyName = "Value" };
                grid.Columns.Add(column);
                grid.DataSource = new BindingSource(new FilteredRows(new Row { Name = "A", Value = 1.5m }, new Row { Name = "B", Value = 15m }), null);
                grid.BindingContext = new BindingContext();

                column.Filter = new FilterInfo(FilterOperator.Equality, "1,5");

                Assert.Equal(new[] { "A" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Row)r.DataBoundItem).Name).ToArray());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = oldUiCulture;
            }
        }
    }
}
