using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// The login master opens at start-up. tb_err "1" means master could not reach SQL Server: the
    /// form then says so and opens frm_appconfig_setting instead of listing the users.
    /// </summary>
    public partial class FrmLogin : Form
    {
        string addtext = "";
        int block;

        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when id names a user whose stored password (users.password, Security.Hash of the
        /// trimmed text, as mainclass.cup2 compares it) matches pass. The caller's dt gets the row.
        /// </summary>
        public static bool pass_ok(int id, string pass, DataTable dt)
        {
            if (!run_sp.chkpass(id.ToString(), pass, dt))
                return false;
            return dt.Rows[0]["password"].ToString().Trim() == Security.Hash(pass.Trim());
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            if (tb_err.Text == "1")
            {
                lb_msg.Text = "اتصال به سرور برقرار نشد؛ سرور و دیتابیس را تنظیم کنید";
                bt_ok.Enabled = false;
                return;
            }
            try
            {
                // Same connection as run_sp.chkpass, so the ids listed are the ones it checks.
                SqlDataAdapter da = new SqlDataAdapter("select id,nam from users order by nam", mainclass.ConnectionString2());
                DataTable dt = new DataTable();
                da.Fill(dt);
                cb_name.DisplayMember = "nam";
                cb_name.ValueMember = "id";
                cb_name.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "خواندن ليست كاربران";
                block = 175;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "users", ex.Message, "");
            }
        }

        /// <summary>
        /// Opens the connection form once the login with its report is on screen.
        /// </summary>
        private void FrmLogin_Shown(object sender, EventArgs e)
        {
            if (tb_err.Text != "1")
                return;
            try
            {
                s.showf_login(new frm_appconfig_setting());
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم تنظيمات اتصال";
                block = 176;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "frm_appconfig_setting", ex.Message, "");
            }
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            if (cb_name.SelectedValue == null)
            {
                lb_msg.Text = "نام كاربر را انتخاب كنيد";
                return;
            }
            try
            {
                DataTable dt = new DataTable();
                int id = Convert.ToInt32(cb_name.SelectedValue);
                if (!pass_ok(id, tb_pass.Text, dt))
                {
                    lb_msg.Text = "كلمه عبور اشتباه است";
                    tb_pass.Text = "";
                    tb_pass.Focus();
                    return;
                }
                run_sp.setcuruser(id, dt.Rows[0]["yallowuser"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["yallowuser"]), cb_name.Text);
                // userset caches the settings and cup flags once; cleared so they are read for this user.
                globalvariables.chkerror = 0;
                rpti.userset();
                master m = (master)Application.OpenForms["master"];
                m.menuStrip1.Enabled = true;
                b1 f = new b1() { MdiParent = m };
                f.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                addtext = "ورود كاربر و باز كردن فرم فروش";
                block = 177;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "bt_ok_Click", ex.Message, "");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
