/*
 * Checks the new password locally, then the old one through FrmLogin.pass_ok. Only after both pass
 * does it open ConString2 and update the user's row, so a wrong old password never touches the
 * table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Changes the current user's users.password (Security.Hash of the new text) on ConString2,
    /// the table and connection that FrmLogin and mainclass.cup2 check.
    /// </summary>
    public partial class newpassword : Form
    {
        string addtext = "";
        int block;

        public newpassword()
        {
            InitializeComponent();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty.
            if (tb_new.Text.Trim() == "")
            {
                lb_msg.Text = "كلمه عبور جديد را وارد كنيد";
                return;
            }
            // The two boxes must match exactly, spaces included, even though the hash below is
            // taken of the trimmed text.
            if (tb_new.Text != tb_new2.Text)
            {
                lb_msg.Text = "تكرار كلمه عبور جديد يكسان نيست";
                return;
            }
            SqlConnection conn = mainclass.ConnectionString2();
            try
            {
                // Checked before Open; returning here still runs finally, which closes the
                // unopened connection.
                if (!FrmLogin.pass_ok(globalvariables.curuserid, tb_old.Text, new DataTable()))
                {
                    lb_msg.Text = "كلمه عبور فعلي اشتباه است";
                    return;
                }
                conn.Open();
                SqlCommand cmd = new SqlCommand("update users set password=@password where id=@id", conn);
                cmd.Parameters.AddWithValue("@password", Security.Hash(tb_new.Text.Trim()));
                cmd.Parameters.AddWithValue("@id", globalvariables.curuserid);
                cmd.ExecuteNonQuery();
                MessageBox.Show("كلمه عبور تغيير كرد");
                // Setting DialogResult closes the form when it was shown with ShowDialog; the
                // success message comes first.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                addtext = "تغيير كلمه عبور";
                block = 27;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "update users", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
