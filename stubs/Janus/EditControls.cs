// Stand-in for the Janus edit controls, buttons, group box and tab control (a commercial WinForms
// suite no package serves), written from their callers over the TextBox, ComboBox, Button, GroupBox
// and TabControl that Mono has. Settings with no plain WinForms look are kept as given.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBase : TextBox
    {
        BorderStyle border = BorderStyle.Flat;
        public new BorderStyle BorderStyle
        {
            get => border;
            set { border = value; base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        TextAlignment align;
        public TextAlignment TextAlignment
        {
            get => align;
            set { align = value; TextAlign = value == TextAlignment.Far ? HorizontalAlignment.Right : value == TextAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
        }
        public Font ButtonFont { get; set; }
    }
    public class EditBox : EditBase { }
    public class NumericEditBox : EditBase { }

    public class MultiColumnComboDropDown
    {
        readonly ComboBox box;
        internal MultiColumnComboDropDown(ComboBox b) { box = b; }
        public int Width { get => box.DropDownWidth; set => box.DropDownWidth = Math.Max(1, value); }
    }

    /// <summary>A combo over a bound list: no row is selected after binding; the selected row is the one
    /// whose text the box shows (none when the text names no row), and Value is its ValueMember value.</summary>
    public class MultiColumnCombo : ComboBox, ISupportInitialize
    {
        /// <summary>
        /// The drop-down is the ComboBox's own single list of display texts, not the multi-column
        /// grid that Janus's MultiColumnCombo drops down, so the columns a DesignTimeLayout
        /// describes are kept but never drawn.
        /// </summary>
        public MultiColumnCombo() { DropDownList = new MultiColumnComboDropDown(this); }
        public override int SelectedIndex
        {
            get { int i = base.SelectedIndex; return i != -1 && GetItemText(Items[i]) == Text ? i : FindStringExact(Text); }
            set { base.SelectedIndex = value; if (value == -1) base.SelectedIndex = -1; } // Mono's first -1 on a bound list lands on row 0
        }
        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); SelectedIndex = -1; }
        protected override void OnDisplayMemberChanged(EventArgs e) { base.OnDisplayMemberChanged(e); SelectedIndex = -1; }
        protected override void OnValueMemberChanged(EventArgs e) { base.OnValueMemberChanged(e); SelectedIndex = -1; }
        public void BeginInit() { }
        public void EndInit() { }
        public object Value => SelectedIndex == -1 ? null : FilterItemOnProperty(Items[SelectedIndex], ValueMember);
        public MultiColumnComboDropDown DropDownList { get; }
        public GridEXLayout DesignTimeLayout { get; set; }
        public ControlThemedAreas ControlThemedAreas { get; set; }
        public Color FlatBorderColor { get; set; }
        BorderStyle border = BorderStyle.Flat;
        public BorderStyle BorderStyle { get => border; set { border = value; FlatStyle = value == BorderStyle.Flat ? FlatStyle.Flat : FlatStyle.Standard; } }
        public TextAlignment TextAlignment { get; set; }
    }
}

namespace Janus.Windows.UI
{
    public enum VisualStyle { Standard, Office2007, Office2010 }
    public enum Appearance { Normal, Flat }
    public enum TriState { Empty, False, True }
    public enum Office2007ColorScheme { Default, Custom }
}

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle { Standard, Office2010 }
}

namespace Janus.Windows.UI.Tab
{
    public class UITab : TabControl { }
    public class UITabPage : TabPage { }
}

namespace Janus.Windows.EditControls
{
    using Janus.Windows.UI;

    public enum ImageHorizontalAlignment { Near, Center, Far }
    public enum ImageVerticalAlignment { Near, Center, Far }

    public class UIFormatStyle
    {
        public Color ForeColor { get; set; }
        public TriState FontBold { get; set; }
    }
    public class UIStateStyles
    {
        public UIFormatStyle FormatStyle { get; } = new UIFormatStyle();
        public UIFormatStyle SelectedFormatStyle { get; } = new UIFormatStyle();
    }

    public class UIButton : Button
    {
        public UIFormatStyle ActiveFormatStyle { get; } = new UIFormatStyle();
        public UIStateStyles StateStyles { get; } = new UIStateStyles();
        public Janus.Windows.UI.Appearance Appearance { get => FlatStyle == FlatStyle.Flat ? Janus.Windows.UI.Appearance.Flat : Janus.Windows.UI.Appearance.Normal; set => FlatStyle = value == Janus.Windows.UI.Appearance.Flat ? FlatStyle.Flat : FlatStyle.Standard; }
        public Color FlatBorderColor { get => FlatAppearance.BorderColor; set => FlatAppearance.BorderColor = value; }
        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }
        public ImageVerticalAlignment ImageVerticalAlignment { get; set; }
        public Office2007ColorScheme Office2007ColorScheme { get; set; }
        public Color Office2007CustomColor { get; set; }
        public bool ShowFocusRectangle { get; set; } = true;
        protected override bool ShowFocusCues => ShowFocusRectangle && base.ShowFocusCues;
        public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public Color BorderColor { get; set; }
        public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }
    }

    public class UIComboBoxTextBox
    {
        readonly ComboBox box;
        internal UIComboBoxTextBox(ComboBox b) { box = b; }
        public void SelectAll() => box.SelectAll();
    }
    public class UIComboBox : ComboBox
    {
        public UIComboBox() { TextBox = new UIComboBoxTextBox(this); }
        public UIComboBoxTextBox TextBox { get; }
    }
}
