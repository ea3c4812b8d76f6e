/*
 * Fills a list of couriers once the form is first shown. OK returns the chosen row's id with
 * DialogResult.OK. Cancel returns DialogResult.Cancel and leaves id at 0. If loading fails, error
 * code 1540 is shown and the list stays empty, so OK then refuses.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Picks the courier (delivery agent) of the receipt from b1_sp @st=15 (nam, id). OK puts the
    /// chosen id in the public id; b1 then stores it with mamorpakhsh_sp @st=2.
    /// </summary>
    public partial class frm_mamor_pakhsh : Form
    {
        /// <summary>
        /// Stays 0 unless OK succeeds.
        /// </summary>
        public int id = 0;
        private int block = 0;
        private string addtext = "";

        public frm_mamor_pakhsh()
        {
            InitializeComponent();
        }

        private void frm_mamor_pakhsh_Shown(object sender, EventArgs e)
        {
            try
            {
                // b1_sp state 15 with 0 returns the courier rows, with the columns nam and id.
                DataTable dt = run_sp.b1_sp(15, 0);
                lst_mamor.DisplayMember = "nam";
                lst_mamor.ValueMember = "id";
                // DisplayMember and ValueMember are set before DataSource, so the list shows names
                // from the first bind and SelectedValue gives the id.
                lst_mamor.DataSource = dt;
                lst_mamor.Focus();
            }
            catch (Exception ex)
            {
                addtext = "پر كردن ليست ماموران پخش";
                block = 1540;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "b1_sp,st=15", ex.Message, "");
            }
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // Both conditions are true for an empty or unbound list.
            if (lst_mamor.SelectedIndex < 0 || lst_mamor.SelectedValue == null)
            {
                MessageBox.Show("مامور پخش انتخاب نشده است");
                return;
            }
            // SelectedValue is the row's id column, converted to int.
            id = Convert.ToInt32(lst_mamor.SelectedValue);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
