/*
 * Lets the user change the font, colours, column visibility and filter mode of a Janus GridEX
 * passed in by the caller. The constructor copies the grid's current font and colours into four
 * fields. The font and colour buttons change only those fields and the sample text box until Ok or
 * Save writes them back to the grid. Ticking a column node or the filter checkbox changes the grid
 * at once. Save also persists the grid's component settings, and Reset restores them and reloads
 * the fields from the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace Sandough
{
    public partial class frmgridxsetting : Form
    {
        private Panel panel1;
        private TextBox txtsample;
        private Button btnDgLineColor;
        private Button btnBgColor;
        private Button btnFontColor;
        private Button btnFont;
        private FontDialog fontDialog1;
        private ColorDialog colorDialog1;
        private Button btnOk;
        private Button btnCancel;
        private Button btnSave;
        private Button btnReset;
        private TreeView trv1;
        private CheckBox cb1;
        /// <summary>
        /// Pending values, kept between dialog picks and the next Ok, Save or Reset; the grid does
        /// not see them before then.
        /// </summary>
        private Color gridlinecolor;
        private Color gridFontColor;
        private Color gridBgColor;
        private System.Drawing.Font gridFont;

        Janus.Windows.GridEX.GridEX gridxTemp;
        public frmgridxsetting(Janus.Windows.GridEX.GridEX gridx)
        {
            InitializeComponent();
            gridxTemp = gridx;
            gridlinecolor = gridxTemp.RootTable.GridLineColor;
            gridFontColor = gridxTemp.RowFormatStyle.ForeColor;
            gridFont = gridxTemp.Font;
            gridBgColor = gridxTemp.RowFormatStyle.BackColor;
        }

        /// <summary>
        /// Opens the colour dialog with the custom-colour section expanded and returns the picked
        /// colour.
        /// </summary>
        private Color getColor(Color current)
        {
            DialogResult ret = DialogResult.None;
            colorDialog1.FullOpen = true;
            Color c = current;
            ret = colorDialog1.ShowDialog();
            // On Cancel the current colour comes back, so the caller keeps it.
            if (ret != DialogResult.Cancel)
            {
                c = colorDialog1.Color;
            }

            return c;
        }
        /// <summary>
        /// Returns whatever font the dialog holds once it closes, whatever button closed it;
        /// btnFont_Click seeds the dialog first.
        /// </summary>
        private System.Drawing.Font getfont()
        {
            fontDialog1.ShowDialog();
            System.Drawing.Font font = fontDialog1.Font;
            return font;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            // Seeding the dialog makes it open on the pending font rather than on its previous
            // one.
            fontDialog1.Font = gridFont;
            gridFont = getfont();
            // The sample text box previews the choice; the grid is not touched yet.
            txtsample.Font = gridFont;
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            gridFontColor = getColor(gridFontColor);
            txtsample.ForeColor = gridFontColor;
        }

        private void btnBgColor_Click(object sender, EventArgs e)
        {
            gridBgColor = getColor(gridBgColor);
            txtsample.BackColor = gridBgColor;
        }

        private void btnDgLineColor_Click(object sender, EventArgs e)
        {
            // The line colour has no preview on the sample box.
            gridlinecolor = getColor(gridlinecolor);
        }

        private void frmgridxsetting_Load(object sender, EventArgs e)
        {
            string capt;
            int chk;
            char h;
            int check;

            // The loop counts from 1, so every column access uses i - 1.
            for (int i = 1; i <= gridxTemp.RootTable.Columns.Count; i++)
            {
                chk = 1;
                capt = gridxTemp.RootTable.Columns[i - 1].Caption;
                if (string.IsNullOrEmpty(capt))
                {
                    continue;
                }
                // Only captions whose first character, lower-cased, has a code of 0 or at least
                // 255 are listed. For example "Name" gives 'n' (110) and is skipped, while a
                // caption starting with an Arabic-script letter has a code above 1500 and gets a
                // node.
                h = Convert.ToChar(capt.Substring(0, 1).ToLower());
                check = h;
                if (check > 0 && check < 255)
                {
                    chk = 0;
                }
                if (chk == 1)
                {
                    System.Windows.Forms.TreeNode node = new TreeNode();
                    node.Name = gridxTemp.RootTable.Columns[i - 1].Caption;
                    node.Text = gridxTemp.RootTable.Columns[i - 1].Caption;
                    // The tag keeps the column index so trv1_AfterCheck can find the column again.
                    node.Tag = i - 1;
                    if (gridxTemp.RootTable.Columns[i - 1].Visible == true)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.Checked = false;
                    }
                    trv1.Nodes.Add(node);
                }
            }
            // Ticking cb1 here raises cb1_CheckedChanged, which sets the filter mode and the
            // filter-row button style on the grid.
            if (gridxTemp.FilterMode == FilterMode.Automatic)
            {
                cb1.Checked = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Ok applies the pending values to the grid's own Font, leaves the filter mode alone
            // and saves nothing.
            gridxTemp.Font = gridFont;
            gridxTemp.RowFormatStyle.ForeColor = gridFontColor;
            gridxTemp.RowFormatStyle.BackColor = gridBgColor;
            gridxTemp.RootTable.GridLineColor = gridlinecolor;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save puts the font on the row style instead of the grid's Font, then sets the filter
            // mode from cb1 before persisting.
            gridxTemp.RowFormatStyle.Font = gridFont;
            gridxTemp.RowFormatStyle.ForeColor = gridFontColor;
            gridxTemp.RowFormatStyle.BackColor = gridBgColor;
            gridxTemp.RootTable.GridLineColor = gridlinecolor;
            if (cb1.Checked == true)
            {
                gridxTemp.FilterMode = FilterMode.Automatic;
            }
            if (cb1.Checked == false)
            {
                gridxTemp.FilterMode = FilterMode.None;
            }
            // Without this call the changes last only while the grid lives.
            gridxTemp.SaveComponentSettings();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // The dialog takes the reset font and colours, so a later Ok or Save keeps them.
            gridxTemp.ResetComponentSettings();
            gridlinecolor = gridxTemp.RootTable.GridLineColor;
            gridFontColor = gridxTemp.RowFormatStyle.ForeColor;
            gridFont = gridxTemp.Font;
            gridBgColor = gridxTemp.RowFormatStyle.BackColor;
        }

        private void frmgridxsetting_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmgridxsetting_InputLanguageChanging(object sender, InputLanguageChangingEventArgs e)
        {

        }

        private void frmgridxsetting_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void trv1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The tag was set in frmgridxsetting_Load to the column's index.
            int lll = Convert.ToInt32(e.Node.Tag);
            if (e.Node.Checked == true)
            {
                // Takes effect on the grid at once, before Ok or Save.
                gridxTemp.RootTable.Columns[lll].Visible = true;
            }
            else
            {
                gridxTemp.RootTable.Columns[lll].Visible = false;
            }
        }

        /// <summary>
        /// Changes the grid as soon as the box is ticked or cleared.
        /// </summary>
        private void cb1_CheckedChanged(object sender, EventArgs e)
        {
            if (cb1.Checked == true)
            {
                gridxTemp.FilterMode = FilterMode.Automatic;
                gridxTemp.FilterRowButtonStyle = ((Janus.Windows.GridEX.FilterRowButtonStyle)3);
            }
            if (cb1.Checked == false)
            {
                gridxTemp.FilterMode = FilterMode.None;
            }
        }

    }
}
