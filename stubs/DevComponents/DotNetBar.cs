/*
 * STAND-IN for the paid DevComponents DotNetBar controls, which cannot be had. Only what
 * AsposeExcel uses: a GridPanel's columns and rows, a ListViewEx (a plain WinForms ListView) and
 * an AdvTree's columns and top-level nodes. The constructors let callers fill them in.
 */
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridPanel
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridRow> Rows { get; } = new List<GridRow>();
    }

    public class GridColumn
    {
        public GridColumn(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class GridRow
    {
        public GridRow(params object[] values) { Cells = values.Select(v => new GridCell(v)).ToList(); }
        public List<GridCell> Cells { get; }
    }

    public class GridCell
    {
        public GridCell(object value) { Value = value; }
        public object Value { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ListViewEx : System.Windows.Forms.ListView
    {
    }
}

namespace DevComponents.AdvTree
{
    public class AdvTree
    {
        public List<TreeColumn> Columns { get; } = new List<TreeColumn>();
        public List<Node> Nodes { get; } = new List<Node>();
    }

    public class TreeColumn
    {
        public TreeColumn(string text) { Text = text; }
        public string Text { get; set; }
    }

    public class Node
    {
        public Node(params string[] texts) { Cells = texts.Select(t => new NodeCell(t)).ToList(); }
        public List<NodeCell> Cells { get; }
    }

    public class NodeCell
    {
        public NodeCell(string text) { Text = text; }
        public string Text { get; set; }
    }
}
