// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): only the members TVAMS calls. A workbook
// is read (read-only) through the ExcelDataReader package; cells keep the values ExcelDataReader gives.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Platform argument of Workbooks.Open; kept for the call's shape.</summary>
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlWindows = 2,
        xlMSDOS = 3
    }

    /// <summary>The Excel application: holds the workbooks opened through it.</summary>
    public class ApplicationClass
    {
        private readonly Workbooks _workbooks;

        public ApplicationClass()
        {
            _workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>The workbook opened last and not closed, or null.</summary>
        public Workbook ActiveWorkbook
        {
            get { return _workbooks.Last; }
        }

        /// <summary>Closes every workbook.</summary>
        public void Quit()
        {
            _workbooks.CloseAll();
        }
    }

    /// <summary>The open workbooks of an application.</summary>
    public class Workbooks
    {
        private readonly List<Workbook> _open = new List<Workbook>();
        private readonly ApplicationClass _application;

        internal Workbooks(ApplicationClass application)
        {
            _application = application;
        }

        internal Workbook Last
        {
            get { return _open.Count == 0 ? null : _open[_open.Count - 1]; }
        }

        /// <summary>Opens a .xls or .xlsx file read-only; the other arguments keep Excel's signature.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            List<Worksheet> sheets = new List<Worksheet>();
            using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
            Workbook book = new Workbook(this, sheets);
            _open.Add(book);
            return book;
        }

        internal void Remove(Workbook book)
        {
            _open.Remove(book);
        }

        internal void CloseAll()
        {
            _open.Clear();
        }
    }

    /// <summary>Workbook interface of the interop assembly.</summary>
    public interface _Workbook
    {
        object ActiveSheet { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    /// <summary>A workbook read into memory; its first sheet is the active one.</summary>
    public class Workbook : _Workbook
    {
        private readonly Workbooks _owner;
        private readonly List<Worksheet> _sheets;

        internal Workbook(Workbooks owner, List<Worksheet> sheets)
        {
            _owner = owner;
            _sheets = sheets;
        }

        public object ActiveSheet
        {
            get { return _sheets.Count == 0 ? null : _sheets[0]; }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            _owner.Remove(this);
        }
    }

    /// <summary>Worksheet interface of the interop assembly.</summary>
    public interface _Worksheet
    {
        Range Cells { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    /// <summary>One sheet: cell (1,1) is A1.</summary>
    public class Worksheet : _Worksheet
    {
        private readonly List<object[]> _rows;

        internal Worksheet(List<object[]> rows)
        {
            _rows = rows;
        }

        /// <summary>All cells; index it with [row, column].</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>The rectangle from Cell1 to Cell2, both given as A1 references.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            int row1, col1, row2, col2;
            ParseA1(Convert.ToString(Cell1), out row1, out col1);
            ParseA1(Cell2 == null || Cell2 is System.Reflection.Missing ? Convert.ToString(Cell1) : Convert.ToString(Cell2), out row2, out col2);
            return new Range(this, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
        }

        internal object ValueAt(int row, int column)
        {
            if (row > _rows.Count || column > _rows[row - 1].Length)
                return null;
            object value = _rows[row - 1][column - 1];
            return value == DBNull.Value ? null : value;
        }

        private static void ParseA1(string reference, out int row, out int column)
        {
            string text = reference.Replace("$", "").Trim().ToUpperInvariant();
            int i = 0;
            column = 0;
            while (i < text.Length && char.IsLetter(text[i]))
                column = column * 26 + (text[i++] - 'A' + 1);
            if (column == 0 || i == text.Length)
                throw new ArgumentException("Bad cell reference: " + reference);
            row = int.Parse(text.Substring(i));
        }
    }

    /// <summary>A rectangle of cells of a sheet.</summary>
    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _row1, _col1, _row2, _col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            _sheet = sheet;
            _row1 = row1;
            _col1 = col1;
            _row2 = row2;
            _col2 = col2;
        }

        /// <summary>The same cells.</summary>
        public Range Cells
        {
            get { return this; }
        }

        /// <summary>The cell at [row, column], counted from this range's first cell.</summary>
        public Range this[object row, object column]
        {
            get
            {
                int r = _row1 + Convert.ToInt32(row) - 1, c = _col1 + Convert.ToInt32(column) - 1;
                return new Range(_sheet, r, c, r, c);
            }
        }

        /// <summary>Value of the first cell, with dates as OLE automation numbers.</summary>
        public object Value2
        {
            get
            {
                object value = _sheet.ValueAt(_row1, _col1);
                return value is DateTime ? ((DateTime)value).ToOADate() : value;
            }
        }

        /// <summary>
        /// Value of a single cell, or a 1-based [rows, columns] array for a larger range. A time of
        /// day without a date comes back as its day fraction, as Excel gives it.
        /// </summary>
        public object get_Value(object RangeValueDataType = null)
        {
            if (_row1 == _row2 && _col1 == _col2)
                return Read(_row1, _col1);
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { _row2 - _row1 + 1, _col2 - _col1 + 1 }, new[] { 1, 1 });
            for (int r = _row1; r <= _row2; r++)
                for (int c = _col1; c <= _col2; c++)
                    values[r - _row1 + 1, c - _col1 + 1] = Read(r, c);
            return values;
        }

        private object Read(int row, int column)
        {
            object value = _sheet.ValueAt(row, column);
            if (value is DateTime && ((DateTime)value).Year < 1900)
                return ((DateTime)value).ToOADate();
            return value;
        }
    }
}
