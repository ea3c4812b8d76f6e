using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Quantity entry for the item in owner.idkala (b1 opens it on Ctrl+Enter, with show_frm_numb
    /// set, or when the item has several consumer prices). When the item has price_masraf_list
    /// rows the cashier picks one and the line is added at that price; otherwise the price of the
    /// customer's level applies. The line goes in through owner.addtoprctmp2.
    /// </summary>
    public partial class numbs : Form
    {
        private b1 owner;
        private decimal box = 1;
        private string addtext = "";
        private int block = 0;

        public numbs(b1 owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void numbs_Load(object sender, EventArgs e)
        {
            try
            {
                lbl_fish.Text = "فيش " + owner.tnff2numbsform;
                SqlDataAdapter da = new SqlDataAdapter("select nam, box from fn_prc() where id=@id; select * from price_masraf_list where idprc=@id", mainclass.ConString);
                da.SelectCommand.Parameters.AddWithValue("@id", owner.idkala);
                DataSet ds = new DataSet();
                da.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    lbl_nam.Text = ds.Tables[0].Rows[0]["nam"].ToString();
                    box = Convert.ToDecimal(ds.Tables[0].Rows[0]["box"]);
                }
                dg_price.DataSource = ds.Tables[1];
                dg_price.Visible = ds.Tables[1].Rows.Count > 0;
            }
            catch (Exception ex)
            {
                addtext = "خواندن نام و قيمتهاي مصرف كننده كالا در فرم تعداد"; block = 7301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,numbs_Load()", ex.Message, "");
            }
            tb_tedaddarkhasti.SelectAll();
            tb_tedaddarkhasti.Focus();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            decimal numb;
            if (!decimal.TryParse(tb_tedaddarkhasti.Text.Trim(), out numb) || numb <= 0)
            {
                lbl_msg.Text = "تعداد را درست وارد كنيد";
                tb_tedaddarkhasti.Focus();
                return;
            }
            if (box != 1 && numb != Math.Floor(numb))
            {
                lbl_msg.Text = "تعداد در واحد کالا یک نیست و امکان ثبت تعداد اعشاری برای آن وجود ندارد";
                tb_tedaddarkhasti.Focus();
                return;
            }
            try
            {
                // A chosen consumer price is kept as given (flag 1); without one the price of the
                // customer's level is used (flag 0).
                if (dg_price.Visible && dg_price.CurrentRow != null)
                    owner.addtoprctmp2(numb, owner.idkala, Convert.ToDecimal(dg_price.CurrentRow.Cells["price"].Value), 1);
                else
                    owner.addtoprctmp2(numb, owner.idkala, 0, 0);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                addtext = "افزودن كالا با تعداد وارد شده به فيش"; block = 7302;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_ok_Click()", ex.Message, "");
            }
        }
    }
}
