using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Covers the screen and refuses to close until the current user's password is typed.
    /// </summary>
    public partial class lock_scren : Form
    {
        bool unlocked = false;

        public lock_scren()
        {
            InitializeComponent();
        }

        private void lock_scren_Load(object sender, EventArgs e)
        {
            lb_user.Text = globalvariables.curusernam;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            if (tb_pass.Text.Trim() == "")
            {
                lb_msg.Text = "كلمه عبور را وارد كنيد";
                return;
            }
            if (!FrmLogin.pass_ok(globalvariables.curuserid, tb_pass.Text, new DataTable()))
            {
                lb_msg.Text = "كلمه عبور اشتباه است";
                tb_pass.Text = "";
                return;
            }
            unlocked = true;
            this.Close();
        }

        private void tb_pass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                bt_ok_Click(sender, e);
        }

        private void lock_scren_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the password opens the till; a shutdown or Application.Exit still closes it.
            if (!unlocked && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }
    }
}
