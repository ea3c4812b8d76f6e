/*
 * Lets the user edit one item's three sale prices in a dialog opened from b1. The Load handler
 * fills r and has_change from a single two-statement query, and bt_ok_Click depends on both. It
 * checks the three boxes, then sends r's other fields with the new prices to one of the two
 * mainclass procedures. When that succeeds it marks the item, reloads the owner's grid and sets
 * DialogResult to OK.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Changes the three sale prices of the item in owner.idkala. The item's other fields are
    /// read from fn_prc() and sent back unchanged; the change is written with chpriceupdate_sp
    /// when ch_price_kala already holds a row for the item and with chpriceins_sp otherwise,
    /// then edit_prcq_sp marks the goods list changed and b1's goods grid is reloaded.
    /// </summary>
    public partial class chprice : Form
    {
        private b1 owner;
        private DataRow r;
        private bool has_change = false;
        private string addtext = "";
        private int block = 0;

        public chprice(b1 owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void chprice_Load(object sender, EventArgs e)
        {
            try
            {
                // The batch returns two result sets for the same @id: Tables[0] holds the item row
                // and Tables[1] holds the count of its ch_price_kala rows.
                SqlDataAdapter da = new SqlDataAdapter("select * from fn_prc() where id=@id; select count(*) from ch_price_kala where id=@id", mainclass.ConString);
                da.SelectCommand.Parameters.AddWithValue("@id", owner.idkala);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // When fn_prc() has no row for the id, Rows[0] throws and the catch leaves r null;
                // bt_ok_Click then stops before saving.
                r = ds.Tables[0].Rows[0];
                has_change = Convert.ToInt32(ds.Tables[1].Rows[0][0]) > 0;
                lbl_nam.Text = r["nam"].ToString();
                // "0.##" drops trailing zeros, so 12500.00 shows as 12500 and 12.50 as 12.5.
                tb_price.Text = Convert.ToDecimal(r["price"]).ToString("0.##");
                tb_price1.Text = Convert.ToDecimal(r["price1"]).ToString("0.##");
                tb_price2.Text = Convert.ToDecimal(r["price2"]).ToString("0.##");
            }
            catch (Exception ex)
            {
                addtext = "خواندن قيمتهاي كالا براي تغيير قيمت"; block = 7501;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,chprice_Load()", ex.Message, "");
            }
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            decimal[] p = new decimal[3];
            TextBox[] tb = { tb_price, tb_price1, tb_price2 };
            // Each box must parse as a decimal of at least zero; the first bad one, such as "-5"
            // or "abc", gets the focus and nothing is saved.
            for (int i = 0; i < 3; i++)
                if (!decimal.TryParse(tb[i].Text.Trim(), out p[i]) || p[i] < 0)
                {
                    lbl_msg.Text = "قيمت را درست وارد كنيد";
                    tb[i].Focus();
                    return;
                }
            if (r == null) return;
            try
            {
                int id = Convert.ToInt32(r["id"]);
                if (has_change)
                {
                    // A false result from the update returns before edit_prcq and the grid reload,
                    // so the dialog stays open.
                    if (!mainclass.chpriceupdate_sp(id, r["nam"].ToString(), p[0], p[1], p[2], r["unit"].ToString(), r["unit2"].ToString(),
                        Convert.ToDecimal(r["hightprice"]), Convert.ToDecimal(r["lowprice"]), r["barcod"].ToString(), Convert.ToInt32(r["minnumb"]), r["unam"].ToString()))
                        return;
                }
                else
                    mainclass.chpriceins_sp(id, r["nam"].ToString(), p[0], p[1], p[2], r["unit"].ToString(), r["unit2"].ToString(),
                        Convert.ToDecimal(r["hightprice"]), Convert.ToDecimal(r["lowprice"]), r["barcod"].ToString(), Convert.ToInt64(r["minnumb"]), r["unam"].ToString(),
                        Convert.ToInt32(r["mainid"]), Convert.ToInt32(r["box"]), Convert.ToInt32(r["gid"]), Convert.ToDouble(r["per_av"]), Convert.ToDouble(r["per_ma"]), Convert.ToInt32(r["gid2"]));
                // Runs after either branch, so the goods list is marked changed before b1 reloads
                // its goods grid.
                run_sp.edit_prcq(id);
                owner.Refresh_DGAllgoods();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                addtext = "ثبت تغيير قيمت كالا"; block = 7502;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "chpriceupdate_sp,bt_ok_Click()", ex.Message, "");
            }
        }
    }
}
