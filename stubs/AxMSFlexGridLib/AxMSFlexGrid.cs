// 替身 / STAND-IN: this file stands in for the MSFlexGrid ActiveX control (AxMSFlexGridLib and
// MSFlexGridLib), which exists only on Windows. It draws a plain grid of text cells on a WinForms
// control: sizes are in twips (15 to a pixel), a click or the arrow keys move the current cell,
// a double-click raises DblClick and a key raises KeyPressEvent with its keyAscii. Only the
// members that frmSymbols calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MSFlexGridLib
{
    public enum FocusRectSettings { flexFocusNone, flexFocusHeavy }
    public enum HighLightSettings { flexHighlightNever }
}

namespace AxMSFlexGridLib
{
    public class DMSFlexGridEvents_KeyPressEvent
    {
        public short keyAscii;
        public DMSFlexGridEvents_KeyPressEvent(short keyAscii) { this.keyAscii = keyAscii; }
    }

    public delegate void DMSFlexGridEvents_KeyPressEventHandler(object sender, DMSFlexGridEvents_KeyPressEvent e);

    /// <summary>
    /// 表格：行列、列宽行高（缇）、单元格文字、当前单元格
    /// </summary>
    public class AxMSFlexGrid : ScrollableControl, ISupportInitialize
    {
        /// <summary>
        /// This stub fixes 15 twips to a pixel, which is right only at 96 dpi; MSFlexGrid converts
        /// twips by the screen's actual resolution.
        /// </summary>
        private const int TwipsPerPixel = 15;
        private int rows = 2, cols = 2, row, col;
        private int[] colWidths = new int[2];
        private int[] rowHeights = new int[2];
        private string[,] text = new string[2, 2];
        /// <summary>列的对齐：0-8 依次为左上、左中、左下、中上、中中、中下、右上、右中、右下；未设置（flexAlignGeneral）为左中</summary>
        private readonly Dictionary<int, short> colAlignments = new Dictionary<int, short>();

        public event EventHandler DblClick;
        public event DMSFlexGridEvents_KeyPressEventHandler KeyPressEvent;

        public AxMSFlexGrid()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
        }

        /// <summary>设计器保存的 ActiveX 状态：这里只保存，不使用</summary>
        public AxHost.State OcxState { get; set; }
        /// <summary>
        /// FixedCols and FixedRows are only stored, so this stub draws fixed cells like any other,
        /// unlike MSFlexGrid, which draws fixed rows and columns in their own fixed colour.
        /// </summary>
        public int FixedCols { get; set; }
        public int FixedRows { get; set; }
        public MSFlexGridLib.FocusRectSettings FocusRect { get; set; }
        public MSFlexGridLib.HighLightSettings HighLight { get; set; }

        public int Rows { get { return rows; } set { ResizeGrid(value, cols); } }
        public int Cols { get { return cols; } set { ResizeGrid(rows, value); } }
        public int Row { get { return row; } set { row = Math.Max(0, Math.Min(value, rows - 1)); Invalidate(); } }
        public int Col { get { return col; } set { col = Math.Max(0, Math.Min(value, cols - 1)); Invalidate(); } }

        public void set_ColWidth(int index, int value) { colWidths[index] = value; UpdateScroll(); }
        public void set_RowHeight(int index, int value) { rowHeights[index] = value; UpdateScroll(); }
        public void set_ColAlignment(int index, short value) { colAlignments[index] = value; Invalidate(); }
        public void set_TextMatrix(int r, int c, string value) { text[r, c] = value; Invalidate(); }
        public string get_TextMatrix(int r, int c) { return text[r, c] ?? ""; }

        /// <summary>清除全部单元格的文字</summary>
        public void Clear()
        {
            text = new string[rows, cols];
            Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void ResizeGrid(int newRows, int newCols)
        {
            string[,] t = new string[newRows, newCols];
            int[] w = new int[newCols], h = new int[newRows];
            for (int r = 0; r < newRows; r++) h[r] = r < rows ? rowHeights[r] : 0;
            for (int c = 0; c < newCols; c++) w[c] = c < cols ? colWidths[c] : 0;
            for (int r = 0; r < Math.Min(rows, newRows); r++)
                for (int c = 0; c < Math.Min(cols, newCols); c++) t[r, c] = text[r, c];
            rows = newRows; cols = newCols; text = t; colWidths = w; rowHeights = h;
            row = Math.Min(row, Math.Max(0, rows - 1));
            col = Math.Min(col, Math.Max(0, cols - 1));
            UpdateScroll();
        }

        /// <summary>
        /// A width or height of 0 falls back to 960 or 240 twips in this stub, whereas MSFlexGrid
        /// hides a column or row whose width or height is set to 0.
        /// </summary>
        private int ColPixels(int c) { return (colWidths[c] > 0 ? colWidths[c] : 960) / TwipsPerPixel; }
        private int RowPixels(int r) { return (rowHeights[r] > 0 ? rowHeights[r] : 240) / TwipsPerPixel; }

        private void UpdateScroll()
        {
            int w = 0, h = 0;
            for (int c = 0; c < cols; c++) w += ColPixels(c);
            for (int r = 0; r < rows; r++) h += RowPixels(r);
            AutoScrollMinSize = new Size(w, h);
            Invalidate();
        }

        private Rectangle Cell(int r, int c)
        {
            int x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
            for (int i = 0; i < c; i++) x += ColPixels(i);
            for (int i = 0; i < r; i++) y += RowPixels(i);
            return new Rectangle(x, y, ColPixels(c), RowPixels(r));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int c = 0; c < cols; c++)
            {
                short a;
                if (!colAlignments.TryGetValue(c, out a) || a < 0 || a > 8) a = 1;
                StringFormat format = new StringFormat { Alignment = (StringAlignment)(a / 3), LineAlignment = (StringAlignment)(a % 3) };
                for (int r = 0; r < rows; r++)
                {
                    Rectangle cell = Cell(r, c);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, cell);
                    if (text[r, c] != null) e.Graphics.DrawString(text[r, c], Font, SystemBrushes.WindowText, cell, format);
                }
            }
            if (FocusRect != MSFlexGridLib.FocusRectSettings.flexFocusNone && rows > 0 && cols > 0)
            {
                Rectangle cur = Cell(row, col);
                cur.Inflate(-1, -1);
                using (Pen pen = new Pen(Color.Black, FocusRect == MSFlexGridLib.FocusRectSettings.flexFocusHeavy ? 2 : 1))
                    e.Graphics.DrawRectangle(pen, cur);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    if (Cell(r, c).Contains(e.Location)) { row = r; col = c; Invalidate(); }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DblClick != null) DblClick(this, e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || k == Keys.Enter || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left) Col = col - 1;
            else if (e.KeyCode == Keys.Right) Col = col + 1;
            else if (e.KeyCode == Keys.Up) Row = row - 1;
            else if (e.KeyCode == Keys.Down) Row = row + 1;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (KeyPressEvent != null) KeyPressEvent(this, new DMSFlexGridEvents_KeyPressEvent((short)e.KeyChar));
        }
    }
}
