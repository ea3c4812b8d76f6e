using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Picks one of the card readers in pc_pos and sends the amount of the receipt to it with
    /// send_to_pos.send. When the reader accepts, sink and idbank hold the chosen row's values
    /// (b1 records the payment at once when sink is 1) and the form closes with OK.
    /// </summary>
    public partial class pos_list : Form
    {
        public int sink = 0;
        public int idbank = 0;
        private decimal mab;
        private decimal fishno;
        private string addtext = "";
        private int block = 0;

        public pos_list(decimal mab, decimal fishno)
        {
            InitializeComponent();
            this.mab = mab;
            this.fishno = fishno;
            lbl_mab.Text = "مبلغ: " + mab.ToString("#,0");
        }

        private void pos_list_Load(object sender, EventArgs e)
        {
            try
            {
                dg_pos.DataSource = mainclass.selsql("Select * from pc_pos").Tables[0];
            }
            catch (Exception ex)
            {
                addtext = "خواندن ليست دستگاههاي كارتخوان"; block = 7601;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,pos_list_Load()", ex.Message, "");
            }
        }

        private void bt_send_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = (DataRowView)dg_pos.CurrentRow.DataBoundItem;
                int id_bank = Convert.ToInt32(r["id_bank"]);
                lbl_msg.Text = "در حال ارسال مبلغ به دستگاه ...";
                lbl_msg.Refresh();
                if (send_to_pos.send(mab, fishno.ToString(), id_bank, 1, Convert.ToInt32(r["pos_no"]), r["acceptor"].ToString(), Convert.ToInt32(r["multi"])))
                {
                    sink = Convert.ToInt32(r["sink"]);
                    idbank = id_bank;
                    DialogResult = DialogResult.OK;
                }
                else
                    lbl_msg.Text = "پرداخت با این دستگاه انجام نشد";
            }
            catch (Exception ex)
            {
                addtext = "ارسال مبلغ به دستگاه كارتخوان انتخاب شده"; block = 7602;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_send_Click()", ex.Message, "");
            }
        }
    }
}
