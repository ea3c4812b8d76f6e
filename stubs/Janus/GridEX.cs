// Stand-in for the Janus GridEX data grid (a commercial WinForms suite no package serves), written
// from its callers over the DataGridView that Mono has: binding shows the rows, rows and cells give
// the bound values, the layout settings are kept, saved to a file and loaded back, the filter row
// filters the rows shown and the exporter writes them. Only the members the callers use are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean { Default, False, True }
    public enum BorderStyle { None, Flat }
    public enum TextAlignment { Near, Center, Far }
    public enum GridLineStyle { None, Single, Solid }
    public enum EnterKeyBehavior { None, NextCell, NextRow, ControlEnter }
    public enum VisualStyle { Standard, VS2005, Office2007, Office2010 }
    public enum TotalRowPosition { BottomScrollable, BottomFixed }
    public enum FocusStyle { None, Solid }
    public enum FocusCellDisplayMode { CellCaption, HighlightActive, UseFocusCellFormatStyle, UseSelectedFormatStyle, UseSelectedFormattingStyle }
    public enum TabKeyBehavior { ColumnNavigation, NextCell, ControlNavigation, NextControl, ControlToControl }
    public enum HideSelection { Highlight, HighlightInactive }
    public enum ScrollBars { None, Horizontal, Vertical, Both } // same values as the WinForms enum
    public enum GroupMode { Default, Collapsed }
    public enum Appearance { Flat }
    public enum ControlThemedAreas { None }
    [Flags] public enum ThemedArea { None = 0, ScrollBars = 1, EditControls = 2, Headers = 4, GroupByBox = 8, TreeGliphs = 16, ControlBorder = 32 }
    public enum FilterMode { None, Automatic }
    public enum FilterRowUpdateMode { WhenValueChanges }
    public enum FilterRowButtonStyle { }
    public enum BackgroundGradientMode { Solid, Vertical }
    public enum IncrementalSearchMode { OnTextChanging, StartsWith }
    public enum TriState { Empty, False, True }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);
    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
    public class RowLoadEventArgs : EventArgs { }
    public class ColumnActionEventArgs : EventArgs { }

    public class GridEXLayout { public string LayoutString { get; set; } }

    /// <summary>A format style; those that the grid can show write into its DataGridView styles.</summary>
    public class GridEXFormatStyle
    {
        readonly DataGridViewCellStyle s; readonly bool sel; readonly Func<Font> baseFont; Font selFont;
        internal GridEXFormatStyle(DataGridViewCellStyle style, bool selection, Func<Font> fallback) { s = style; sel = selection; baseFont = fallback; }
        public Color BackColor { get => sel ? s.SelectionBackColor : s.BackColor; set { if (sel) s.SelectionBackColor = value; else s.BackColor = value; } }
        public Color ForeColor { get => sel ? s.SelectionForeColor : s.ForeColor; set { if (sel) s.SelectionForeColor = value; else s.ForeColor = value; } }
        public Font Font { get => sel ? selFont : s.Font; set { if (sel) selFont = value; else s.Font = value; } }
        Font F => Font ?? baseFont();
        public float FontSize { set => Font = new Font(F.FontFamily, value, F.Style); }
        public string FontName { set => Font = new Font(value, F.Size, F.Style); }
        public TriState FontBold { set => Font = new Font(F, value == TriState.True ? F.Style | FontStyle.Bold : F.Style & ~FontStyle.Bold); }
        public int Alpha { get; set; }
        public Appearance Appearance { get; set; }
        public Color BackColorGradient { get; set; }
        public BackgroundGradientMode BackgroundGradientMode { get; set; }
    }

    public class GridEXControlStyle { public Color HoverBaseColor { get; set; } }

    public class GridEXColumn
    {
        internal readonly DataGridViewColumn col; readonly GridEX grid;
        internal GridEXColumn(GridEX g, DataGridViewColumn c) { grid = g; col = c; }
        public string Caption => col.HeaderText;
        public string DataMember => col.DataPropertyName;
        public bool Visible { get => col.Visible; set { col.Visible = value; grid.colState[col.Name] = new[] { value ? 1 : 0, col.Width }; } }
    }

    public class GridEXColumnCollection
    {
        readonly GridEX grid;
        internal GridEXColumnCollection(GridEX g) { grid = g; }
        public int Count => grid.Columns.Count;
        public GridEXColumn this[int i] => new GridEXColumn(grid, grid.Columns[i]);
    }

    public class GridEXSortKey
    {
        internal GridEXSortKey(GridEXColumn c, SortOrder o) { Column = c; SortOrder = o; }
        public GridEXColumn Column { get; }
        public SortOrder SortOrder { get; }
    }

    /// <summary>The sort keys are read from and written to the sort of the bound DataView.</summary>
    public class GridEXSortKeyCollection
    {
        readonly GridEX grid;
        internal GridEXSortKeyCollection(GridEX g) { grid = g; }
        List<string> Parts()
        {
            string sort = grid.View?.Sort;
            return string.IsNullOrWhiteSpace(sort) ? new List<string>() : sort.Split(',').Select(p => p.Trim()).ToList();
        }
        public int Count => Parts().Count;
        public GridEXSortKey this[int i]
        {
            get
            {
                string p = Parts()[i];
                bool desc = p.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
                string name = System.Text.RegularExpressions.Regex.Replace(p, @"\s+(ASC|DESC)$", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim('[', ']');
                DataGridViewColumn c = grid.Columns.Cast<DataGridViewColumn>().First(x => x.DataPropertyName == name);
                return new GridEXSortKey(new GridEXColumn(grid, c), desc ? SortOrder.Descending : SortOrder.Ascending);
            }
        }
        public void RemoveAt(int i)
        {
            List<string> parts = Parts();
            parts.RemoveAt(i);
            grid.View.Sort = string.Join(", ", parts);
            foreach (DataGridViewColumn c in grid.Columns) c.HeaderCell.SortGlyphDirection = SortOrder.None;
        }
    }

    public class GridEXTable
    {
        readonly GridEX grid;
        internal GridEXTable(GridEX g) { grid = g; Columns = new GridEXColumnCollection(g); SortKeys = new GridEXSortKeyCollection(g); }
        public GridEXColumnCollection Columns { get; }
        public GridEXSortKeyCollection SortKeys { get; }
        public Color GridLineColor { get => grid.GridColor; set => grid.GridColor = value; }
    }

    public class GridEXCell
    {
        readonly DataGridViewCell c;
        internal GridEXCell(DataGridViewCell cell) { c = cell; }
        public object Value => c.Value;
        public string Text { get => Convert.ToString(c.Value); set => c.Value = value; }
    }

    public class GridEXCellCollection
    {
        readonly DataGridViewRow r;
        internal GridEXCellCollection(DataGridViewRow row) { r = row; }
        public GridEXCell this[string columnKey] => new GridEXCell(r.Cells[columnKey]);
    }

    public class GridEXRow
    {
        internal GridEXRow(DataGridViewRow row) { Cells = new GridEXCellCollection(row); }
        public GridEXCellCollection Cells { get; }
    }

    public class GridEX : DataGridView
    {
        internal readonly Dictionary<string, int[]> colState = new Dictionary<string, int[]>(); // key -> visible, width
        readonly GridEXFormatStyle alt;
        readonly DataGridViewCellStyle altStyle = new DataGridViewCellStyle();
        string defaults;

        public GridEX()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            EnableHeadersVisualStyles = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            RowHeadersVisible = false;
            RootTable = new GridEXTable(this);
            alt = new GridEXFormatStyle(altStyle, false, () => Font);
            RowFormatStyle = new GridEXFormatStyle(DefaultCellStyle, false, () => Font);
            SelectedFormatStyle = new GridEXFormatStyle(DefaultCellStyle, true, () => Font);
            HeaderFormatStyle = new GridEXFormatStyle(ColumnHeadersDefaultCellStyle, false, () => Font);
            FocusCellFormatStyle = Own(); SelectedInactiveFormatStyle = Own(); TableHeaderFormatStyle = Own();
            TotalRowFormatStyle = Own(); FilterRowFormatStyle = Own(); GroupByBoxFormatStyle = Own();
            base.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellUpdated?.Invoke(this, new ColumnActionEventArgs()); };
            CurrentCellDirtyStateChanged += (s, e) => { if (IsCurrentCellDirty && base.CurrentCell != null) CellValueChanged?.Invoke(this, new ColumnActionEventArgs()); };
        }
        GridEXFormatStyle Own() => new GridEXFormatStyle(new DataGridViewCellStyle(), false, () => Font);

        public new event ColumnActionEventHandler CellValueChanged;
        public event ColumnActionEventHandler CellUpdated;
        public event RowLoadEventHandler FormattingRow;

        public GridEXTable RootTable { get; }
        public GridEXLayout DesignTimeLayout { get; set; }
        public GridEXControlStyle ControlStyle { get; } = new GridEXControlStyle();
        public GridEXFormatStyle RowFormatStyle { get; }
        public GridEXFormatStyle AlternatingRowFormatStyle => alt;
        public GridEXFormatStyle SelectedFormatStyle { get; }
        public GridEXFormatStyle SelectedInactiveFormatStyle { get; }
        public GridEXFormatStyle FocusCellFormatStyle { get; }
        public GridEXFormatStyle HeaderFormatStyle { get; }
        public GridEXFormatStyle TableHeaderFormatStyle { get; }
        public GridEXFormatStyle TotalRowFormatStyle { get; }
        public GridEXFormatStyle FilterRowFormatStyle { get; }
        public GridEXFormatStyle GroupByBoxFormatStyle { get; }

        bool alternating;
        public bool AlternatingColors { get => alternating; set { alternating = value; AlternatingRowsDefaultCellStyle = value ? altStyle : new DataGridViewCellStyle(); } }
        InheritableBoolean allowEdit = InheritableBoolean.True;
        public InheritableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; ReadOnly = value == InheritableBoolean.False; } }
        public bool AllowColumnDrag { get => AllowUserToOrderColumns; set => AllowUserToOrderColumns = value; }
        bool autoSort = true;
        public bool AutomaticSort { get => autoSort; set { autoSort = value; foreach (DataGridViewColumn c in Columns) c.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable; } }
        bool autoResize;
        public bool ColumnAutoResize { get => autoResize; set { autoResize = value; AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; } }
        public Color GridLineColor { get => GridColor; set => GridColor = value; }
        public new ScrollBars ScrollBars { get => (ScrollBars)base.ScrollBars; set => base.ScrollBars = (System.Windows.Forms.ScrollBars)value; }
        TabKeyBehavior tabKey;
        public TabKeyBehavior TabKeyBehavior { get => tabKey; set { tabKey = value; StandardTab = value != TabKeyBehavior.ColumnNavigation && value != TabKeyBehavior.NextCell; } }
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; BackgroundColor = value; } }
        public string BuiltInTextsData { get; set; }
        public EnterKeyBehavior EnterKeyBehavior { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public FilterRowUpdateMode FilterRowUpdateMode { get; set; }
        public FocusCellDisplayMode FocusCellDisplayMode { get; set; }
        public FocusStyle FocusStyle { get; set; }
        /// <summary>
        /// The count is only stored and no DataGridViewColumn is marked Frozen, so every column
        /// scrolls sideways, unlike Janus, which keeps that many leading columns fixed.
        /// </summary>
        public int FrozenColumns { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        /// <summary>
        /// No group-by box is drawn whatever this holds, unlike Janus, which shows a box above the
        /// grid where rows can be grouped; rows here are never grouped.
        /// </summary>
        public bool GroupByBoxVisible { get; set; }
        public GroupMode GroupMode { get; set; }
        public HideSelection HideSelection { get; set; }
        public IncrementalSearchMode IncrementalSearchMode { get; set; }
        public bool RecordNavigator { get; set; }
        public int ScrollBarWidth { get; set; }
        public InheritableBoolean TableHeaders { get; set; }
        public ThemedArea ThemedAreas { get; set; }
        /// <summary>
        /// Only stored: no totals row is added to the DataGridView, so TotalRowPosition and
        /// TotalRowFormatStyle have nothing to act on, unlike Janus, which shows a row of column
        /// totals.
        /// </summary>
        public InheritableBoolean TotalRow { get; set; }
        public TotalRowPosition TotalRowPosition { get; set; }
        public VisualStyle VisualStyle { get; set; }

        internal DataView View => DataSource as DataView ?? (DataSource as DataTable)?.DefaultView;

        /// <summary>Index of the current row, -1 when there is none; setting it moves to that row.</summary>
        public int Row
        {
            get => base.CurrentCell?.RowIndex ?? -1;
            set
            {
                if (value < 0 || Rows.Count == 0) { base.CurrentCell = null; return; }
                DataGridViewColumn c = ShownColumns().FirstOrDefault();
                if (c != null) base.CurrentCell = Rows[Math.Min(value, Rows.Count - 1)].Cells[c.Index];
            }
        }
        public new GridEXRow CurrentRow => base.CurrentRow == null ? null : new GridEXRow(base.CurrentRow);
        public GridEXRow GetRow() => CurrentRow;
        public object GetValue(string columnKey) => base.CurrentRow?.Cells[columnKey].Value;
        public GridEXColumn CurrentColumn => base.CurrentCell == null ? null : new GridEXColumn(this, Columns[base.CurrentCell.ColumnIndex]);
        public void CollapseGroups() { }   // rows are never grouped here
        public void CollapseRecords() { }

        internal List<DataGridViewColumn> ShownColumns() =>
            Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            DataGridViewColumn c = e.Column;
            DataColumn dc = View?.Table?.Columns[c.DataPropertyName ?? ""];
            if (dc != null) c.HeaderText = dc.Caption;
            if (!autoSort) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (colState.TryGetValue(c.Name, out int[] st)) { c.Visible = st[0] == 1; if (st[1] > 0) c.Width = st[1]; }
            base.OnColumnAdded(e);
        }
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count) FormattingRow?.Invoke(this, new RowLoadEventArgs());
            base.OnRowPrePaint(e);
        }
        // Enter follows EnterKeyBehavior: NextRow as the DataGridView does, NextCell moves along the row
        // and on to the next one, None and ControlEnter leave the current cell where it is.
        protected override bool ProcessDialogKey(Keys keyData) =>
            (keyData & Keys.KeyCode) == Keys.Enter && EnterKeyBehavior != EnterKeyBehavior.NextRow ? EnterKey() : base.ProcessDialogKey(keyData);
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) =>
            e.KeyCode == Keys.Enter && EnterKeyBehavior != EnterKeyBehavior.NextRow ? EnterKey() : base.ProcessDataGridViewKey(e);
        bool EnterKey()
        {
            if (IsCurrentCellInEditMode) EndEdit();
            if (EnterKeyBehavior != EnterKeyBehavior.NextCell || base.CurrentCell == null) return false;
            List<DataGridViewColumn> cols = ShownColumns();
            int c = cols.IndexOf(Columns[base.CurrentCell.ColumnIndex]) + 1, r = base.CurrentCell.RowIndex;
            if (c >= cols.Count) { c = 0; r++; }
            if (r < Rows.Count) base.CurrentCell = Rows[r].Cells[cols[c].Index];
            return true;
        }
        // ---- filter row: with FilterMode automatic, a box above each shown column's caption keeps the rows
        // whose text in that column contains what is typed there ----
        readonly Dictionary<string, TextBox> filters = new Dictionary<string, TextBox>();
        FilterMode filterMode;
        int filterHeight;
        public FilterMode FilterMode
        {
            get => filterMode;
            set
            {
                if (value == filterMode) return;
                filterMode = value;
                if (value == FilterMode.Automatic) { filterHeight = new TextBox { Font = Font }.Height; ColumnHeadersHeight += filterHeight; PlaceFilters(); return; }
                ColumnHeadersHeight -= filterHeight;
                foreach (TextBox box in filters.Values) box.Dispose();
                filters.Clear();
                Filter();
            }
        }
        void PlaceFilters()
        {
            if (filterMode != FilterMode.Automatic) return;
            foreach (DataGridViewColumn c in Columns)
            {
                if (!filters.TryGetValue(c.Name, out TextBox box))
                {
                    filters[c.Name] = box = new TextBox();
                    box.TextChanged += (s, e) => Filter();
                    Controls.Add(box);
                }
                Rectangle r = GetColumnDisplayRectangle(c.Index, false);
                if (!c.Visible) box.Text = "";
                if (box.Visible != r.Width > 0) box.Visible = r.Width > 0;
                if (box.Left != r.X || box.Top != 0 || box.Width != r.Width) box.SetBounds(r.X, 0, r.Width, 0, BoundsSpecified.Location | BoundsSpecified.Width);
            }
        }
        void Filter()
        {
            if (View != null)
                View.RowFilter = string.Join(" AND ", Columns.Cast<DataGridViewColumn>()
                    .Where(c => View.Table.Columns.Contains(c.DataPropertyName) && filters.ContainsKey(c.Name) && filters[c.Name].Text != "")
                    .Select(c => "CONVERT([" + c.DataPropertyName + "], 'System.String') LIKE '%"
                        + System.Text.RegularExpressions.Regex.Replace(filters[c.Name].Text, @"[\[\]*%]", "[$0]").Replace("'", "''") + "%'"));
        }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); PlaceFilters(); }
        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); if (filters.Count > 0) Filter(); }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (defaults == null) defaults = LayoutText(); }

        // ---- layout: font, row colours, grid lines, filter mode and each column's visibility and width ----
        static string Str(object v) => v == null ? "" : TypeDescriptor.GetConverter(v).ConvertToInvariantString(v);
        internal string LayoutText()
        {
            var sb = new StringBuilder();
            sb.Append("Font=").AppendLine(Str(Font));
            sb.Append("RowFont=").AppendLine(Str(RowFormatStyle.Font));
            sb.Append("RowForeColor=").AppendLine(Str(RowFormatStyle.ForeColor));
            sb.Append("RowBackColor=").AppendLine(Str(RowFormatStyle.BackColor));
            sb.Append("GridLineColor=").AppendLine(Str(GridColor));
            sb.Append("FilterMode=").AppendLine(FilterMode.ToString());
            var cols = new Dictionary<string, int[]>(colState);
            foreach (DataGridViewColumn c in Columns) cols[c.Name] = new[] { c.Visible ? 1 : 0, c.Width };
            foreach (var kv in cols) sb.Append("Column:").Append(kv.Key).Append('=').Append(kv.Value[0]).Append(',').AppendLine(kv.Value[1].ToString());
            return sb.ToString();
        }
        internal void ApplyLayout(string layout, bool reset)
        {
            if (reset) { colState.Clear(); foreach (DataGridViewColumn c in Columns) c.Visible = true; }
            var font = TypeDescriptor.GetConverter(typeof(Font)); var color = TypeDescriptor.GetConverter(typeof(Color));
            foreach (string line in layout.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string k = line.Substring(0, eq), v = line.Substring(eq + 1);
                switch (k)
                {
                    case "Font": if (v != "") Font = (Font)font.ConvertFromInvariantString(v); break;
                    case "RowFont": RowFormatStyle.Font = v == "" ? null : (Font)font.ConvertFromInvariantString(v); break;
                    case "RowForeColor": RowFormatStyle.ForeColor = (Color)color.ConvertFromInvariantString(v); break;
                    case "RowBackColor": RowFormatStyle.BackColor = (Color)color.ConvertFromInvariantString(v); break;
                    case "GridLineColor": GridColor = (Color)color.ConvertFromInvariantString(v); break;
                    case "FilterMode": FilterMode = (FilterMode)Enum.Parse(typeof(FilterMode), v); break;
                    default:
                        if (!k.StartsWith("Column:")) break;
                        string key = k.Substring(7); string[] p = v.Split(',');
                        int[] st = { int.Parse(p[0]), int.Parse(p[1]) };
                        colState[key] = st;
                        if (Columns.Contains(key)) { Columns[key].Visible = st[0] == 1; Columns[key].Width = st[1]; }
                        break;
                }
            }
        }
        string SettingsFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "GridEX", (FindForm()?.Name ?? "") + "." + Name + ".layout");
        /// <summary>Writes the current layout to this grid's settings file.</summary>
        public void SaveComponentSettings()
        {
            if (defaults == null) defaults = LayoutText();
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, LayoutText());
        }
        /// <summary>Applies the layout saved last for this grid, if any.</summary>
        public void LoadComponentSettings()
        {
            if (defaults == null) defaults = LayoutText();
            if (File.Exists(SettingsFile)) ApplyLayout(File.ReadAllText(SettingsFile), false);
        }
        /// <summary>Returns the grid to the layout it had when first shown (all columns visible).</summary>
        public void ResetComponentSettings()
        {
            if (defaults == null) defaults = LayoutText();
            ApplyLayout(defaults, true);
        }
    }

    /// <summary>A print document for the grid; it draws only what its PrintPage handlers draw.</summary>
    public class GridEXPrintDocument : PrintDocument
    {
        public GridEX GridEX { get; set; }
        /// <summary>
        /// ExpandFarColumn, PrintCollapsedRows and PrintHierarchical are stored and never read,
        /// unlike Janus, whose print document prints the grid's rows following these settings.
        /// </summary>
        public bool ExpandFarColumn { get; set; }
        public bool PrintCollapsedRows { get; set; }
        public bool PrintHierarchical { get; set; }
    }
}

namespace Janus.Windows.GridEX.Export
{
    /// <summary>Writes the grid's shown columns and rows as an Excel XML spreadsheet.</summary>
    public class GridEXExporter
    {
        public GridEX GridEX { get; set; }
        /// <summary>
        /// Never read: Export writes plain values with no colours or fonts, unlike Janus's
        /// exporter, which carries the grid's format styles into the file when this is set.
        /// </summary>
        public bool IncludeFormatStyle { get; set; }
        public void Export(Stream stream)
        {
            var w = new StreamWriter(stream, new UTF8Encoding(false));
            w.Write("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n<Worksheet ss:Name=\"Sheet1\"><Table>\n");
            List<DataGridViewColumn> cols = GridEX.ShownColumns();
            void Cell(object v)
            {
                bool num = v is byte || v is short || v is int || v is long || v is float || v is double || v is decimal;
                w.Write("<Cell><Data ss:Type=\"" + (num ? "Number" : "String") + "\">"
                    + System.Security.SecurityElement.Escape(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)) + "</Data></Cell>");
            }
            w.Write("<Row>"); foreach (var c in cols) Cell(c.HeaderText); w.Write("</Row>\n");
            foreach (DataGridViewRow r in GridEX.Rows)
            {
                w.Write("<Row>"); foreach (var c in cols) Cell(r.Cells[c.Index].Value); w.Write("</Row>\n");
            }
            w.Write("</Table></Worksheet>\n</Workbook>\n");
            w.Flush();
        }
    }
}
