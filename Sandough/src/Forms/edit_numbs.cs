using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Edits the quantity and unit price of the receipt line selected in owner.dg_SelectedGoods.
    /// The line is read with edit_numb_sp (run_sp.edit_Numbq); a saved change replaces it the way
    /// b1 itself adds and removes lines (owner.addtoprctmp2 at the entered price, which also
    /// reapplies stock check, discounts and tax, then run_sp.Deletekala of the old line once the new
    /// one is in), and the receipt is refreshed.
    /// </summary>
    public partial class edit_numbs : Form
    {
        private b1 owner;
        private int idprctmp;
        private int cod;
        private string addtext = "";
        private int block = 0;

        public edit_numbs(b1 owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void edit_numbs_Load(object sender, EventArgs e)
        {
            try
            {
                idprctmp = Convert.ToInt32(owner.dg_SelectedGoods.CurrentRow.Cells["idprctmp"].Value);
                cod = Convert.ToInt32(owner.dg_SelectedGoods.CurrentRow.Cells["cod"].Value);
                decimal numb = Convert.ToDecimal(owner.dg_SelectedGoods.CurrentRow.Cells["numb"].Value);
                tb_numb.Text = numb.ToString();
                // The unit price starts as the line amount (expr1) over its quantity, unless
                // edit_numb_sp returns the price itself.
                if (numb != 0) tb_price.Text = (Convert.ToDecimal(owner.dg_SelectedGoods.CurrentRow.Cells["expr1"].Value) / numb).ToString("0.##");
                DataTable dt = run_sp.edit_Numbq(idprctmp);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Columns.Contains("nam")) lbl_nam.Text = dt.Rows[0]["nam"].ToString();
                    if (dt.Columns.Contains("numb")) tb_numb.Text = dt.Rows[0]["numb"].ToString();
                    if (dt.Columns.Contains("price")) tb_price.Text = dt.Rows[0]["price"].ToString();
                }
            }
            catch (Exception ex)
            {
                addtext = "خواندن ردیف فيش براي تغيير"; block = 7401;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "edit_numb_sp,edit_numbs_Load()", ex.Message, "");
            }
            tb_numb.SelectAll();
            tb_numb.Focus();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            decimal numb, price;
            if (!decimal.TryParse(tb_numb.Text.Trim(), out numb) || numb <= 0)
            {
                lbl_msg.Text = "تعداد را درست وارد كنيد";
                tb_numb.Focus();
                return;
            }
            if (!decimal.TryParse(tb_price.Text.Trim(), out price) || price < 0)
            {
                lbl_msg.Text = "قيمت را درست وارد كنيد";
                tb_price.Focus();
                return;
            }
            try
            {
                // The new line goes in first: addtoprctmp2 may refuse it (and says why), and the old
                // line is then kept. As b1's Enter does, an unchanged row count means nothing was added.
                int rows = owner.dg_SelectedGoods.RowCount;
                owner.addtoprctmp2(numb, cod, price, 1);
                owner.Refresh_DG_Selected();
                if (owner.dg_SelectedGoods.RowCount == rows) return;
                run_sp.Deletekala(cod, idprctmp, Convert.ToInt32(owner.tb_FishNo.Text));
                // The discount and tax passes of addtoprctmp2 run again without the old line.
                owner.takhfif_rules(3, DateTime.Now, owner.fishnonumbsform);
                if (globalvariables.av_ma != 0) owner.takhfif_rules(2, DateTime.Now, owner.fishnonumbsform);
                owner.Refresh_DG_Selected();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                addtext = "ثبت تغيير ردیف فيش"; block = 7402;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_ok_Click()", ex.Message, "");
            }
        }
    }
}
