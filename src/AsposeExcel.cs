/*
 * Writes a DataTable, GridPanel, ListViewEx or AdvTree to the first sheet of a new Aspose.Cells
 * workbook, or reads the first sheet of an existing file back as a DataTable. The two-argument
 * constructor creates the workbook and must be used before any DataTableToExcel overload. The
 * one-argument constructor only records a path for ExcelToDataTable, which loads its own workbook.
 * Each export writes a bold header in row 0 and one sheet row per source row from row 1, passes
 * every value through SetRowString, auto-fits the sheet and saves it to outfilename.
 */
using System;
using System.Data;
using Aspose.Cells;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;


namespace QQFightClassLibrary
{
	public class AsposeExcel
	{
		private string tempfilename = ss.sv.E();
        private Workbook ov;
		private string outfilename = ss.sv.E();
		private Worksheet os;
		public AsposeExcel(string outfilename, string tempfilename)
		{
			// The export target is set here, and os is bound to the new workbook's first sheet.
			this.outfilename=outfilename; 
            ov= new Workbook();
			os= ov.Worksheets[0];
		}
		public AsposeExcel(string fullfilename)
		{
			// ov and os stay null here, so only ExcelToDataTable can be called on an instance
			// built this way.
			this.tempfilename=fullfilename;
		}
		
		private void WriteTitle(DataTable dt)
		{
			//写标题栏
			Style tmpStyle=new Style();
			tmpStyle.Font.IsBold = true;
			for(int i=0;i<dt.Columns.Count;i++)
			{
				// Headers go in row 0, which is why the data writers below offset every row by
				// one.
				Aspose.Cells.Cell cell=os.Cells[0,i];
				cell.PutValue(dt.Columns[i].ColumnName);
				cell.SetStyle(tmpStyle);
			}
		}

        private void WriteRecord(DataTable dt)
		{
			for (int i = 0; i < dt.Rows.Count; ++i)
			{ 
				for (int j = 0; j < dt.Columns.Count; ++j)
				{ 
                    // Every value is written as a string, so numbers and dates land in the sheet
                    // as text.
                    string rowstring=SetRowString(dt.Rows[i][j].ToString());
					os.Cells[i + 1, j].PutValue(rowstring);
				}
			}
		}
		/// <summary>
		/// DataTable导出到excel文件
		/// </summary>
		/// <param name="obj">DataTable</param>
		public void DataTableToExcel(DataTable obj)
		{	
			WriteTitle(obj);   
			WriteRecord(obj);
			os.AutoFitColumns();
			os.AutoFitRows();
			ov.Save(outfilename);
		}

		private void WriteTitle(GridPanel obj)
		{
			//写标题栏
			Style tmpStyle=new Style();
			tmpStyle.Font.IsBold = true;
			for(int i=0;i<obj.Columns.Count;i++)
			{
				Aspose.Cells.Cell cell=os.Cells[0,i];
				cell.PutValue(obj.Columns[i].Name.Trim());
				cell.SetStyle(tmpStyle);
			}
		}

		private void WriteRecord(GridPanel obj)
		{
			for (int i = 0; i < obj.Rows.Count; ++i)
			{
				// Each row is cast to GridRow, and a cell whose Value is null throws a
				// NullReferenceException on ToString.
				GridRow gridRow=(GridRow) obj.Rows[i];
				for (int j = 0; j < obj.Columns.Count; ++j)
				{ 
					string rowstring=SetRowString(gridRow.Cells[j].Value.ToString());
					os.Cells[i + 1, j].PutValue(rowstring);
				}
			}
		}

		/// <summary>
		/// GridPanel导出到excel文件
		/// </summary>
		/// <param name="obj">GridPanel</param>
		public void DataTableToExcel(GridPanel obj)
		{	
			WriteTitle(obj);   
			WriteRecord(obj);			
			os.AutoFitColumns();
			os.AutoFitRows();
			ov.Save(outfilename);
		}

		private void WriteTitle(ListViewEx obj)
		{
			//写标题栏
			Style tmpStyle=new Style();
			tmpStyle.Font.IsBold = true;
			for(int i=0;i<obj.Columns.Count;i++)
			{
				Aspose.Cells.Cell cell=os.Cells[0,i];
				cell.PutValue(obj.Columns[i].Text);
				cell.SetStyle(tmpStyle);
			}
		}

		private void WriteRecord(ListViewEx obj)
		{
			for (int i = 0; i < obj.Items.Count; ++i)
			{ 
				for (int j = 0; j < obj.Columns.Count; ++j)
				{ 
					// Every item needs at least as many subitems as there are columns, or
					// SubItems[j] throws.
					string rowstring=SetRowString(obj.Items[i].SubItems[j].Text.ToString());
					os.Cells[i + 1, j].PutValue(rowstring);
				}
			}
		}
		/// <summary>
		/// ListViewEx导出到excel文件
		/// </summary>
		/// <param name="obj">ListViewEx</param>
		public void DataTableToExcel(ListViewEx obj)
		{	
			WriteTitle(obj);   
			WriteRecord(obj);
			os.AutoFitColumns();
			os.AutoFitRows();
			ov.Save(outfilename);
		}

		private void WriteTitle(AdvTree obj)
		{
			//写标题栏
			Style tmpStyle=new Style();
			tmpStyle.Font.IsBold = true;
			for(int i=0;i<obj.Columns.Count;i++)
			{
				Aspose.Cells.Cell cell=os.Cells[0,i];
				cell.PutValue(obj.Columns[i].Text);
				cell.SetStyle(tmpStyle);
			}
		}

		private void WriteRecord(AdvTree obj)
		{
			// Only top-level nodes are exported; child nodes are never visited.
			for (int i = 0; i < obj.Nodes.Count; ++i)
			{ 
				for (int j = 0; j < obj.Columns.Count; ++j)
				{ 
					string rowstring=SetRowString(obj.Nodes[i].Cells[j].Text);
					os.Cells[i + 1, j].PutValue(rowstring);
				}
			}
		}
		/// <summary>
		/// AdvTree导出到excel文件
		/// </summary>
		/// <param name="obj">AdvTree</param>
		public void DataTableToExcel(AdvTree obj)
		{	
			WriteTitle(obj);   
			WriteRecord(obj);
			os.AutoFitColumns();
			os.AutoFitRows();
			ov.Save(outfilename);
		}

	    private string SetRowString(string rowstring)
	    {
		    // The value is trimmed. If the trimmed text is longer than one character and starts
		    // with ss.sv.e(), the result is ss.sv.F() placed before the untrimmed original;
		    // otherwise the trimmed text is returned.
		    string emrowstring=rowstring.Trim();
		    if(emrowstring.Length>1 && emrowstring.Substring(0,1)==(ss.sv.e()))
		    {
			    emrowstring=ss.sv.F()+rowstring;
		    }
		    return emrowstring;
	    }
        public DataTable ExcelToDataTable()
        {
            ov = new Workbook(tempfilename);
            os = ov.Worksheets[0];
            Cells cs = os.Cells;
            // MaxDataRow and MaxDataColumn are zero-based, hence the +1 on each. The first row
            // becomes the column names, and every cell is read as a string.
            DataTable dt= cs.ExportDataTableAsString(0, 0, cs.MaxDataRow + 1, cs.MaxDataColumn + 1, true);
            return dt;
        }

    }
}
