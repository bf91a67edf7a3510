/*
 * STAND-IN for the paid Aspose.Cells library, which cannot be had. Only the members that
 * AsposeExcel calls, each handed on to ClosedXML. Rows and columns are zero-based here, as the
 * caller counts them; ClosedXML counts from one.
 */
using System.Data;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly XLWorkbook book;

        public Workbook()
        {
            book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            Worksheets = new WorksheetCollection(book);
        }

        public Workbook(string path)
        {
            book = new XLWorkbook(path);
            Worksheets = new WorksheetCollection(book);
        }

        public WorksheetCollection Worksheets { get; }

        public void Save(string path) { book.SaveAs(path); }
    }

    public class WorksheetCollection
    {
        private readonly XLWorkbook book;
        internal WorksheetCollection(XLWorkbook book) { this.book = book; }
        public Worksheet this[int index] { get { return new Worksheet(book.Worksheet(index + 1)); } }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet sheet;
        internal Worksheet(IXLWorksheet sheet) { this.sheet = sheet; Cells = new Cells(sheet); }
        public Cells Cells { get; }
        public void AutoFitColumns() { sheet.ColumnsUsed().AdjustToContents(); }
        public void AutoFitRows() { sheet.RowsUsed().AdjustToContents(); }
    }

    public class Cells
    {
        private readonly IXLWorksheet sheet;
        internal Cells(IXLWorksheet sheet) { this.sheet = sheet; }

        public Cell this[int row, int column] { get { return new Cell(sheet.Cell(row + 1, column + 1)); } }

        public int MaxDataRow
        {
            get { var used = sheet.RangeUsed(); return used == null ? -1 : used.RangeAddress.LastAddress.RowNumber - 1; }
        }

        public int MaxDataColumn
        {
            get { var used = sheet.RangeUsed(); return used == null ? -1 : used.RangeAddress.LastAddress.ColumnNumber - 1; }
        }

        // Every value is read as text; with firstRowIsNames the first row gives the column names.
        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool firstRowIsNames)
        {
            var table = new DataTable();
            for (int j = 0; j < totalColumns; j++)
                table.Columns.Add(firstRowIsNames ? this[firstRow, firstColumn + j].Text : null);
            for (int i = firstRowIsNames ? 1 : 0; i < totalRows; i++)
            {
                var row = table.NewRow();
                for (int j = 0; j < totalColumns; j++)
                    row[j] = this[firstRow + i, firstColumn + j].Text;
                table.Rows.Add(row);
            }
            return table;
        }
    }

    public class Cell
    {
        private readonly IXLCell cell;
        internal Cell(IXLCell cell) { this.cell = cell; }
        internal string Text { get { return cell.GetString(); } }
        public void PutValue(string value) { cell.SetValue(value); }
        public void SetStyle(Style style) { cell.Style.Font.Bold = style.Font.IsBold; }
    }

    public class Style
    {
        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public bool IsBold { get; set; }
    }
}
