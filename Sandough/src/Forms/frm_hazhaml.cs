using System;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// The courier (delivery) charge of the active receipt. OK needs a number of zero or more; it
    /// stores the amount on the receipt of the open b1 (b1_sp @st=14, as FrmMain did) and closes
    /// with the amount as text in Tag, which b1 writes into tb_hazinehaml.
    /// </summary>
    public partial class frm_hazhaml : Form
    {
        private int block = 0;
        private string addtext = "";

        public frm_hazhaml(string currentAmount)
        {
            InitializeComponent();
            tb_mablagh.Text = currentAmount;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            if (!mainclass.IsNumeric(tb_mablagh.Text.Trim(), "", 0, 1))
            {
                MessageBox.Show("اين عبارت ارزش عددي ندارد");
                tb_mablagh.SelectAll();
                tb_mablagh.Focus();
                return;
            }
            try
            {
                decimal mablagh = Convert.ToDecimal(tb_mablagh.Text.Trim());
                b1 fb1 = Application.OpenForms["b1"] as b1;
                if (fb1 != null)
                {
                    run_sp.update_idcasttmp(14, mablagh, Convert.ToInt32(fb1.tb_FishNo.Text.Replace(",", "")), 0, "");
                }
                Tag = mablagh.ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                addtext = "ذخيره مبلغ حمل";
                block = 1530;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "b1_sp,st=14", ex.Message, "");
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
