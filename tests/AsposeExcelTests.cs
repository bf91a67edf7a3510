using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    // Each export writes a header and the rows to .xlsx; ExcelToDataTable reads the same cells back.
    public class AsposeExcelTests
    {
        static readonly string[] Header = { "Name", "Code" };
        static readonly string[][] Rows = { new[] { "alice", "007" }, new[] { "bob", "12" } };

        static DataTable RoundTrip(Action<AsposeExcel> export)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                export(new AsposeExcel(path, ""));
                return new AsposeExcel(path).ExcelToDataTable();
            }
            finally { File.Delete(path); }
        }

        static void AssertCells(DataTable read, string[] header, string[][] rows)
        {
            Assert.Equal(header, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(rows, read.Rows.Cast<DataRow>().Select(r => r.ItemArray.Cast<string>().ToArray()).ToArray());
        }

        [Fact]
        public void DataTable_RoundTrips()
        {
            var dt = new DataTable();
            foreach (var h in Header) dt.Columns.Add(h);
            foreach (var r in Rows) dt.Rows.Add(r);
            AssertCells(RoundTrip(x => x.DataTableToExcel(dt)), Header, Rows);
        }

        [Fact]
        public void EmptyDataTable_ExportsHeaderOnly()
        {
            var dt = new DataTable();
            foreach (var h in Header) dt.Columns.Add(h);
            AssertCells(RoundTrip(x => x.DataTableToExcel(dt)), Header, new string[0][]);
        }

        [Fact]
        public void GridPanel_RoundTrips()
        {
            var grid = new GridPanel();
            foreach (var h in Header) grid.Columns.Add(new GridColumn(h));
            foreach (var r in Rows) grid.Rows.Add(new GridRow(r.Cast<object>().ToArray()));
            AssertCells(RoundTrip(x => x.DataTableToExcel(grid)), Header, Rows);
        }

        [Fact]
        public void ListViewEx_RoundTrips()
        {
            var list = new ListViewEx();
            foreach (var h in Header) list.Columns.Add(h);
            foreach (var r in Rows) list.Items.Add(new ListViewItem(r));
            AssertCells(RoundTrip(x => x.DataTableToExcel(list)), Header, Rows);
        }

        [Fact]
        public void AdvTree_RoundTrips()
        {
            var tree = new AdvTree();
            foreach (var h in Header) tree.Columns.Add(new TreeColumn(h));
            foreach (var r in Rows) tree.Nodes.Add(new Node(r));
            AssertCells(RoundTrip(x => x.DataTableToExcel(tree)), Header, Rows);
        }
    }
}
