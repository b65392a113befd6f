// Stand-in for ReoGrid (unvell.ReoGrid): only the members MaterialEditForm and its designer use,
// written from those callers. The control shows its first worksheet as an editable DataGridView
// with numbered rows and one rectangular selection; a cell holds exactly what was set or typed,
// and a cell never set, or deleted, reads null. Delete, outside cell editing,
// empties the selected cells; deleting rows leaves at least one row. A resized sheet makes its first
// cell current, so its rows show from the top.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using unvell.ReoGrid.DataFormat;

namespace unvell.ReoGrid
{
    /// <summary>
    /// Imitates a ReoGrid control that holds one worksheet, shown as a DataGridView and reached
    /// through Worksheet, Cell and the small header and range types.
    /// </summary>
    public class ReoGridControl : Control
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
        /// <summary>
        /// The four context menu strips are only stored and are never attached or shown, unlike
        /// ReoGrid, which opens them from its headers and sheet tabs.
        /// </summary>
        public ContextMenuStrip ColumnHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip LeadHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip RowHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip SheetTabContextMenuStrip { get; set; }
        public object Script { get; set; }
        /// <summary>
        /// The sheet tab settings are only stored, since this stub has no tab bar, unlike ReoGrid,
        /// where SheetTabVisible shows or hides the tabs.
        /// </summary>
        public bool SheetTabNewButtonVisible { get; set; }
        public bool SheetTabVisible { get; set; }
        public int SheetTabWidth { get; set; }
        public bool ShowScrollEndSpacing { get; set; }

        public ReoGridControl()
        {
            var sheet = new Worksheet(this);
            Worksheets.Add(sheet);
            Controls.Add(sheet.View);
        }
    }

    public class Worksheet
    {
        internal readonly DataGridView View = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect,
        };
        readonly Control owner;
        string name;

        bool widening;

        internal Worksheet(Control owner)
        {
            this.owner = owner;
            View.SelectionChanged += (o, e) =>
            {
                if (widening || !View.IsHandleCreated) return;
                widening = true;
                View.BeginInvoke((Action)SelectRectangle);
            };
            View.KeyDown += (o, e) =>
            {
                if (e.KeyCode != Keys.Delete || View.IsCurrentCellInEditMode) return;
                foreach (DataGridViewCell c in View.SelectedCells) if (!c.ReadOnly) c.Value = null;
                e.Handled = true;
            };
        }

        /// <summary>ReoGrid has one selection range: once the grid has changed its selection, the selected cells are widened to the rectangle around them.</summary>
        void SelectRectangle()
        {
            widening = false;
            if (View.SelectedCells.Count == 0) return;
            var r = SelectionRange;
            for (int row = r.Row; row < r.Row + r.Rows; row++)
                for (int c = r.Col; c < r.Col + r.Cols; c++)
                    if (!View[c, row].Selected) View[c, row].Selected = true;
        }

        void NumberRows()
        {
            foreach (DataGridViewRow r in View.Rows) r.HeaderCell.Value = (r.Index + 1).ToString();
        }

        public string Name { get { return name ?? owner.Name; } set { name = value; } }
        public int RowCount { get { return View.RowCount; } }
        public Headers<ColumnHeader> ColumnHeaders { get { return new Headers<ColumnHeader>(i => new ColumnHeader(View.Columns[i])); } }
        public Headers<RowHeader> RowHeaders { get { return new Headers<RowHeader>(i => new RowHeader(View.Rows[i])); } }
        public CellAccessor Cells { get { return new CellAccessor(View); } }

        public void Resize(int rows, int cols)
        {
            View.ColumnCount = cols;
            if (View.RowCount > 0) View.CurrentCell = View[0, 0];   // Mono keeps the scroll offset when rows go
            View.RowCount = rows;
            NumberRows();
        }

        public void SetColumnsWidth(int col, int count, int width)
        {
            for (int c = col; c < col + count; c++) View.Columns[c].Width = width;
        }

        /// <summary>
        /// Does nothing here whatever flag is passed, unlike ReoGrid, which sets the data format of
        /// every cell in the range.
        /// </summary>
        public void SetRangeDataFormat(RangePosition range, CellDataFormatFlag flag, object arg)
        {
            // 書式は文字列のみ: セルには入力したものをそのまま持つ
        }

        public void SetRangeStyles(RangePosition range, WorksheetRangeStyle style)
        {
            for (int r = range.Row; r < range.Row + range.Rows && r < View.RowCount; r++)
                for (int c = range.Col; c < range.Col + range.Cols && c < View.ColumnCount; c++)
                {
                    var cs = View[c, r].Style;
                    if ((style.Flag & PlainStyleFlag.HorizontalAlign) != 0)
                        cs.Alignment = style.HAlign == ReoGridHorAlign.Right ? DataGridViewContentAlignment.MiddleRight
                            : style.HAlign == ReoGridHorAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    if ((style.Flag & PlainStyleFlag.FontSize) != 0)
                        cs.Font = new Font((cs.Font ?? View.Font).FontFamily, style.FontSize);
                }
        }

        /// <summary>選択セルを囲む範囲。選択がなければ現在のセル、それもなければ先頭のセル。</summary>
        public RangePosition SelectionRange
        {
            get
            {
                var cells = View.SelectedCells.Cast<DataGridViewCell>().ToList();
                if (cells.Count == 0 && View.CurrentCell != null) cells.Add(View.CurrentCell);
                if (cells.Count == 0) return new RangePosition(0, 0, 1, 1);
                int r0 = cells.Min(c => c.RowIndex), r1 = cells.Max(c => c.RowIndex);
                int c0 = cells.Min(c => c.ColumnIndex), c1 = cells.Max(c => c.ColumnIndex);
                return new RangePosition(r0, c0, r1 - r0 + 1, c1 - c0 + 1);
            }
        }

        public void InsertRows(int row, int count)
        {
            if (count > 0) View.Rows.Insert(row, count);
            NumberRows();
        }

        public void DeleteRows(int row, int count)
        {
            for (int i = 0; i < count && row < View.RowCount; i++) View.Rows.RemoveAt(row);
            if (View.RowCount == 0) View.Rows.Add();
            NumberRows();
        }

        public bool EndEdit(EndEditReason reason)
        {
            return reason == EndEditReason.NormalFinish ? View.EndEdit() : View.CancelEdit();
        }

        /// <summary>Header of one column or row, made when it is indexed.</summary>
        public class Headers<T>
        {
            readonly Func<int, T> header;
            internal Headers(Func<int, T> header) { this.header = header; }
            public T this[int i] { get { return header(i); } }
        }

        public class ColumnHeader
        {
            readonly DataGridViewColumn column;
            internal ColumnHeader(DataGridViewColumn c) { column = c; }
            public string Text { get { return column.HeaderText; } set { column.HeaderText = value; } }
        }

        public class RowHeader
        {
            readonly DataGridViewRow row;
            internal RowHeader(DataGridViewRow r) { row = r; }
            public int Height { get { return row.Height; } set { row.Height = value; } }
        }

        public class CellAccessor
        {
            readonly DataGridView view;
            internal CellAccessor(DataGridView v) { view = v; }
            public Cell this[int row, int col] { get { return new Cell(view[col, row]); } }
        }
    }

    public class Cell
    {
        readonly DataGridViewCell cell;
        internal Cell(DataGridViewCell c) { cell = c; }
        public object Data { get { return cell.Value is DBNull ? null : cell.Value; } set { cell.Value = value; } }
        public bool IsReadOnly { get { return cell.ReadOnly; } set { cell.ReadOnly = value; } }
    }

    public struct RangePosition
    {
        public int Row, Col, Rows, Cols;
        public RangePosition(int row, int col, int rows, int cols) { Row = row; Col = col; Rows = rows; Cols = cols; }
    }

    public class WorksheetRangeStyle
    {
        public PlainStyleFlag Flag;
        public ReoGridHorAlign HAlign;
        public float FontSize;
    }

    [Flags]
    public enum PlainStyleFlag { None = 0, HorizontalAlign = 1, FontSize = 2 }

    public enum ReoGridHorAlign { General, Left, Center, Right }

    public enum EndEditReason { NormalFinish, Cancel }
}

namespace unvell.ReoGrid.DataFormat
{
    public enum CellDataFormatFlag { General, Text }
}

namespace unvell.ReoGrid.CellTypes
{
    // 名前空間のみ使用される
    internal class CellTypesPlaceholder { }
}

namespace unvell.ReoGrid.Formula
{
    // 名前空間のみ使用される
    internal class FormulaPlaceholder { }
}
