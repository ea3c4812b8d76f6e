/*
 * Load pre-fills the barcode and binds the group list; Save checks, in order, the name, both
 * prices and the barcode's uniqueness, stopping at the first failure with the form still open.
 * Only after every check passes is the item written by run_sp.add_newkala and the owner form
 * updated. Any exception in Load or Save is shown with its block number and logged.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Defines a new item through add_new_prc (run_sp.add_newkala). The barcode starts as the
    /// code b1 could not find (owner.sstr). A barcode already in use (set_new_barcod_sp) is
    /// refused. After a save owner.ps is 1 and b1's goods grid is reloaded.
    /// </summary>
    public partial class prc_s : Form
    {
        private b1 owner;
        private int block = 0;
        private string addtext = "";

        public prc_s(b1 owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void prc_s_Load(object sender, EventArgs e)
        {
            try
            {
                // owner.sstr must be set before this form opens, since Load reads it directly.
                tb_barcod.Text = owner.sstr.Trim();
                DataSet ds = mainclass.selsql("select id, nam from kalagroup order by nam");
                // The combo is bound only when the query returned a table; otherwise it stays
                // empty and Save falls back to group 0.
                if (ds != null && ds.Tables.Count > 0)
                {
                    cmb_group.DisplayMember = "nam";
                    cmb_group.ValueMember = "id";
                    cmb_group.DataSource = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                addtext = "پر كردن گروه كالا";
                block = 1550;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,prc_s_Load", ex.Message, "");
            }
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            string nam = tb_nam.Text.Trim();
            if (nam == "")
            {
                MessageBox.Show("لطفا نام کالا را وارد کنید");
                tb_nam.Focus();
                return;
            }
            // The sale price is checked as typed, while the purchase price is first passed through
            // mainclass.Nz with "0", the same way it is converted below.
            if (!mainclass.IsNumeric(tb_price.Text.Trim(), "", 0, 1) ||
                !mainclass.IsNumeric(mainclass.Nz(tb_pric.Text, "0").Trim(), "", 0, 1))
            {
                MessageBox.Show("لطفا قیمت را با دقت وارد کنید");
                tb_price.Focus();
                return;
            }
            try
            {
                decimal price = Convert.ToDecimal(tb_price.Text.Trim());
                decimal pric = Convert.ToDecimal(mainclass.Nz(tb_pric.Text, "0").Trim());
                string barcod = tb_barcod.Text.Trim();
                // An empty barcode skips the lookup, so an item can be saved with no barcode; any
                // non-zero result from search_barcod blocks the save.
                if (barcod != "" && run_sp.search_barcod(barcod) != 0)
                {
                    MessageBox.Show("این بارکد قبلا برای کالای دیگری ثبت شده است");
                    tb_barcod.Focus();
                    return;
                }
                int gid = cmb_group.SelectedValue == null ? 0 : Convert.ToInt32(cmb_group.SelectedValue);
                string unit = mainclass.Nz(tb_unit.Text.Trim(), "عدد");
                // The name, the unit (passed twice) and the sale price (passed three times) are
                // the only form values besides purchase price, barcode and group; on false nothing
                // changes and the user can retry.
                if (!run_sp.add_newkala(nam, unit, unit, 0, 1, price, pric, mainclass.uch(nam), price, price, 0, 0, 0,
                                        barcod, 0, 0, "", 0, 0, 0, gid, 0, 0, 0, 0, 0))
                {
                    MessageBox.Show("کالا ثبت نشد دوباره امتحان کنید");
                    return;
                }
                // ps is set before the grid reload, so the owner sees the flag when it refreshes.
                owner.ps = 1;
                owner.Refresh_DGAllgoods2();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                addtext = "ثبت كالاي جديد";
                block = 1551;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "add_new_prc", ex.Message, "");
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
