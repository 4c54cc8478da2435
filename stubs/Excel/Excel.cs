// Stand-in for Microsoft.Office.Interop.Excel: the members exportButton_Click uses, saved as .xlsx by EPPlus.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public enum XlSaveConflictResolution
    {
        xlUserResolution = 1
    }

    /// <summary>As in the interop assembly, `new Application()` creates its CoClass.</summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
        void Quit();
    }

    /// <summary>No Excel window: Visible is only kept.</summary>
    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public bool Visible { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>A new workbook with one sheet, "Sheet1".</summary>
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public interface _Workbook
    {
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly ExcelPackage package = new ExcelPackage();
        private readonly Worksheet sheet;

        internal Workbook()
        {
            sheet = new Worksheet(package.Workbook.Worksheets.Add("Sheet1"));
        }

        public object ActiveSheet
        {
            get { return sheet; }
        }

        public bool Saved { get; set; }

        /// <summary>Writes the workbook to Filename as .xlsx; the other arguments are not used.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            package.SaveAs(new FileInfo((string)Filename));
            Saved = true;
        }

        /// <summary>Closes without saving; this stand-in only writes through SaveAs.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            package.Dispose();
        }
    }

    public class Worksheet
    {
        private readonly ExcelWorksheet sheet;

        internal Worksheet(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.Name; }
            set { sheet.Name = value; }
        }

        /// <summary>All cells of the sheet: Cells[row, column].</summary>
        public Range Cells
        {
            get { return new Range(sheet, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns); }
        }

        /// <summary>All rows of the sheet: Rows[row, Missing.Value] is one row.</summary>
        public Range Rows
        {
            get { return Cells; }
        }

        /// <summary>Range["A:A", Type.Missing].</summary>
        public RangeByAddress Range
        {
            get { return new RangeByAddress(sheet); }
        }
    }

    /// <summary>Stands in for the indexed property Worksheet.Range[Cell1, Cell2], which C# cannot declare.</summary>
    public class RangeByAddress
    {
        private readonly ExcelWorksheet sheet;

        internal RangeByAddress(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>The range at the address Cell1 (e.g. "A:A"); Cell2 is not used.</summary>
        public Range this[object Cell1, object Cell2]
        {
            get
            {
                ExcelAddress address = new ExcelAddress((string)Cell1);
                return new Range(sheet, address.Start.Row, address.Start.Column, address.End.Row, address.End.Column);
            }
        }
    }

    /// <summary>A block of cells, from row/column to row/column (1-based).</summary>
    public class Range
    {
        private readonly ExcelWorksheet sheet;
        private readonly int fromRow, fromColumn, toRow, toColumn;

        internal Range(ExcelWorksheet sheet, int fromRow, int fromColumn, int toRow, int toColumn)
        {
            this.sheet = sheet;
            this.fromRow = fromRow;
            this.fromColumn = fromColumn;
            this.toRow = toRow;
            this.toColumn = toColumn;
        }

        /// <summary>
        /// [row, column] is one cell, relative to this range; [row, Missing.Value] is a whole row of it.
        /// Setting writes the cell's value.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = fromRow + Convert.ToInt32(RowIndex) - 1;
                if (ColumnIndex is Missing)
                {
                    return new Range(sheet, row, fromColumn, row, toColumn);
                }
                int column = fromColumn + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
            set
            {
                sheet.Cells[fromRow + Convert.ToInt32(RowIndex) - 1, fromColumn + Convert.ToInt32(ColumnIndex) - 1].Value = value;
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        /// <summary>The whole columns this range touches.</summary>
        public Range EntireColumn
        {
            get { return new Range(sheet, 1, fromColumn, ExcelPackage.MaxRows, toColumn); }
        }

        /// <summary>Width in characters, set on every column of the range.</summary>
        public object ColumnWidth
        {
            get { return sheet.Column(fromColumn).Width; }
            set
            {
                for (int column = fromColumn; column <= toColumn; column++)
                {
                    sheet.Column(column).Width = Convert.ToDouble(value);
                }
            }
        }

        internal ExcelRange Block
        {
            get { return sheet.Cells[fromRow, fromColumn, toRow, toColumn]; }
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            get { return range.Block.Style.Font.Bold; }
            set { range.Block.Style.Font.Bold = Convert.ToBoolean(value); }
        }
    }
}
