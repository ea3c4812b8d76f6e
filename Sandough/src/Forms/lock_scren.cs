/*
 * Full-screen, topmost lock over the till for the logged-in user. Load shows the user's name, and
 * the button or the Enter key checks the typed password through FrmLogin.pass_ok. Only a passing
 * check sets unlocked, the flag the closing handler reads before it lets the form go.
 */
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
        string addtext = "";
        int block;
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
            try
            {
                // A wrong password clears the box and leaves unlocked false, so the form stays up.
                if (!FrmLogin.pass_ok(globalvariables.curuserid, tb_pass.Text, new DataTable()))
                {
                    lb_msg.Text = "كلمه عبور اشتباه است";
                    tb_pass.Text = "";
                    return;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي كلمه عبور";
                block = 2290;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "chkpass", ex.Message, "");
                // A failed check returns before unlocked is set, so an error never opens the lock.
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
