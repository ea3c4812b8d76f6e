/*
 * Lets the user pick a SQL Server instance found on the network, choose Windows or SQL logon, and
 * then tie this computer to a numbered per-computer database. Server discovery fills the combo box
 * on load and on refresh. Changing the server clears the logon choice, and the test button stays
 * disabled until a logon radio button is clicked. The test and OK paths both open the useracount
 * catalog, look up this machine's host name in its pcs table, and either reuse its stored database
 * id or take the next free number if globalvariables.user_database_count allows. OK then rewrites
 * connection strings in the installed config file, records the computer through a stored procedure
 * and exits the application.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Configuration;

namespace Sandough
{
    public partial class frm_appconfig_setting : Form
    {
        public frm_appconfig_setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the server list first. The preset user name and password only go into the text
        /// boxes, which stay disabled until something enables them.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            try
            {
                FindServers();
            }
            catch (Exception ex)
            {
                // block and addtext are set just before each report so that msg.ok and
                // run_sp.set_exception_log receive the code and description for this call site;
                // each handler uses its own block number.
                addtext = "پیدا کردن سرورها";
                block = 240;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                 // Setting Text raises cbServerNam_TextChanged, which unchecks both logon radio
                 // buttons after discovery has selected the first server.
                 cbServerNam.Text="";
                 tbUserName.Text = "sa";
                 tbPassword.Text = "<db-password>";
            }
            catch (Exception ex) { }
        }

        private static Microsoft.SqlServer.Management.Smo.Server srvSql;
        /// <summary>
        /// Shared scratch fields that each catch block overwrites immediately before reporting, so
        /// they hold no state between calls.
        /// </summary>
        int block;
        string addtext = "";
        bool flag = false;

        

        /// <summary>
        /// Windows logon needs no credentials, so both text boxes are disabled. The test button is
        /// enabled even if the click leaves the button unchecked.
        /// </summary>
        private void rbWinLogOn_Click(object sender, EventArgs e)
        {
            try
            {
                if (rbWinLogOn.Checked == true)
                {
                    tbUserName.Enabled = false;
                    tbPassword.Enabled = false;
                    GetDataBaseName(cbServerNam.Text);
                }
                btnTestCon.Enabled = true;
            }
            catch (Exception ex)
            {                
                btnTestCon.Enabled = false;
                addtext = "گرفتن لیست دیتابیسها";
                block = 246;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Any new server selection resets the logon choice and disables testing, so a connection
        /// can only be tested after a logon mode is picked again for that server.
        /// </summary>
        private void cbServerNam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                tbUserName.Enabled = false;
                tbPassword.Enabled = false;
                btnTestCon.Enabled = false;
                rbSqlLogOn.Checked = false;
                rbWinLogOn.Checked = false;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Only the test button is enabled here; the credential text boxes keep whatever enabled
        /// state they already had.
        /// </summary>
        private void rbSqlLogOn_Click(object sender, EventArgs e)
        {
            try
            {
                btnTestCon.Enabled = true;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Enter on the password box only checks that it is not empty; it moves focus nowhere and
        /// submits nothing.
        /// </summary>
        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (tbPassword.Text == "")
                    {
                        MessageBox.Show(" كلمه عبور راوارد نماييد.");
                        return ;
                    }
                }
                catch (Exception ex)
                {                    
                }
            }
        }

        /// <summary>
        /// Enter on a non-empty user name moves on to the password box, continuing the keyboard
        /// chain that starts at the server combo box.
        /// </summary>
        private void tbUserName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (tbUserName.Text == "")
                    {
                        MessageBox.Show(" نام كاربري راوارد نماييد.");
                        return ;
                    }
                    
                    tbPassword.Focus();
                }
                catch (Exception ex)
                {                    
                }
            }
        }

        private void GetDataBaseName(string serverName)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try { Close(); }
            catch (Exception ex) { }
        }

        private void btnTestCon_Click(object sender, EventArgs e)
        {
            try {
                selsqlsum();
           }
            catch(Exception ex)
            {
           }
        }

        /// <summary>
        /// Repeats the database id derivation of btnOK_Click, so the two must be changed together.
        /// It only opens the chosen per-computer database with the fixed sa login and reports the
        /// outcome; it writes nothing.
        /// </summary>
        public void selsqlsum()
        {


            if (cbServerNam.SelectedIndex != -1)
            {
                // test_useracount_conn shows its own message on failure, so nothing more is
                // reported here when it returns false.
                if (test_useracount_conn())
                {
                    int database_usrid = 0;
                    string pcnam = System.Net.Dns.GetHostName();
                    // A computer already listed in pcs reuses its stored id; otherwise the next
                    // number is taken. Because chk_pcnam returns 0 after reporting any failure, a
                    // failed lookup also takes the new-computer branch.
                    if (chk_pcnam(pcnam) > 0)
                    {
                        database_usrid = sel_db_userid(pcnam);
                    }
                    else
                    {
                        int pcs_rowcount = sel_pcs_Rowcount();
                        // Example: with 3 rows counted and a limit of 3, 3 + 1 > 3 refuses the new
                        // computer; with 2 rows it gets id 3.
                        if (pcs_rowcount + 1 > globalvariables.user_database_count)
                        {
                            MessageBox.Show(" تنظیم دیتابیس برای کامپیوتر جدید امکان پذیر نیست ، زیرا این نسخه از برنامه فقط بر روی " + globalvariables.user_database_count.ToString().Trim() + " کامپیوتر قابل نصب می باشد.", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                            return;
                        }

                        database_usrid = pcs_rowcount + 1;
                    }

                    // The catalog name is built from the id, for example id 2 gives user_sandogh_2
                    // on the selected server.
                    string cn = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=user_sandogh_" + Convert.ToString(database_usrid).Trim() + ";user id=sa;password=<db-password>;Integrated Security=false";
                    SqlConnection connection = new SqlConnection(cn);
                    try
                    {
                        connection.Open();
                        MessageBox.Show("اتصال با موفقيت انجام شد.");
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("مشكل در برقراري ارتباط   " + ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    }
                    finally
                    {
                        // Runs after both success and failure, so the test never leaves a
                        // connection open.
                        connection.Close();
                     }
                }
            }
            else
            {
                MessageBox.Show("لطفا نام سرور را انتخاب نماييد   ", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is cleared first because FindServers only adds items and would
                // otherwise duplicate every server.
                cbServerNam.Items.Clear();
                FindServers();
            }
            catch (Exception ex)
            {
                addtext = "پر کردن نام سرورها";
                block = 249;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                
            }
 
        }

        private void FindServers()
        {
            try
            {
                // GetDataSources returns one row per visible instance, with the server name in
                // column 0 and the instance name in column 1.
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                DataTable dataSources = instance.GetDataSources();
                foreach (DataRow row in dataSources.Rows)
                {
                    string svrName = row[0].ToString();
                    string svrInstance = row[1].ToString();
                    // A default instance has an empty instance name and is addressed by server
                    // name alone; a named one becomes server\instance.
                    if (svrInstance == "")
                    {
                        cbServerNam.Items.Add(svrName);
                    }
                    else
                    {
                        cbServerNam.Items.Add(svrName + "\\" + svrInstance);
                    }
                    // Selecting index 0 raises SelectedIndexChanged on the first item only,
                    // because later passes set the same index again.
                    if (cbServerNam.Items.Count > 0)
                    {
                        cbServerNam.SelectedIndex = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                addtext = "پیدا کردن نام سرورها";
                block = 247;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                
            }
        }

        /// <summary>
        /// Counts pcs rows with sandogh=1 in the useracount catalog; COUNT always yields a single
        /// int, so the cast holds whenever the query runs. Any failure is reported and 0 is
        /// returned.
        /// </summary>
        private int sel_pcs_Rowcount()
        {
            int wycount = 0;
            string cn = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=useracount;user id=sa;password=<db-password>;Integrated Security=false";
            SqlConnection connection = new SqlConnection(cn);
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("SELECT  COUNT(id) FROM useracount.dbo.pcs where sandogh=1", connection);
                cmd.CommandType = CommandType.Text;
                wycount = (int)cmd.ExecuteScalar();
                return wycount;
            }
            catch (System.Exception ex)
            {
                addtext = "مشخص کردن تعداد کامپیوترهای متصل شده قبلی";
                block = 248;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                
            }
            finally
            {
                connection.Close();
            }
            return 0;
        }

        /// <summary>
        /// Both sides are trimmed and lowercased in SQL, so a host named PC1 matches a stored value
        /// of pc1 with surrounding spaces. The name is passed as a parameter, not spliced into the
        /// query text.
        /// </summary>
        private int chk_pcnam(string pcnam)
        {
            int wycount;
            string cn = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=useracount;user id=sa;password=<db-password>;Integrated Security=false";
            SqlConnection connection = new SqlConnection(cn);
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("SELECT  COUNT(id) FROM useracount.dbo.pcs  where sandogh=1 and ltrim(rtrim(lower(pc_nam)))=ltrim(rtrim(lower(@pcnam)))", connection);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@pcnam", pcnam);
                wycount = (int)cmd.ExecuteScalar();
                return wycount;
            }
            catch (System.Exception ex)
            {
                addtext = "برقراری ارتباط با کامپیوتر مرکزی ومشخص کردن تعداد سیستمهای متصل";
                block = 242;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                
            }
            finally
            {
                connection.Close();
            }
            return 0;
        }

        /// <summary>
        /// isnull turns a NULL database_user_id into 0. If no row matches, ExecuteScalar returns
        /// null and the unboxing cast throws, which lands in the catch and yields 0. With several
        /// matching rows the first one is used.
        /// </summary>
        private int sel_db_userid(string pcnam)
        {
            int database_usrid;
            string cn = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=useracount;user id=sa;password=<db-password>;Integrated Security=false";
            SqlConnection connection = new SqlConnection(cn);
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("SELECT  isnull(database_user_id,0) FROM useracount.dbo.pcs  where  sandogh=1 and ltrim(rtrim(lower(pc_nam)))=ltrim(rtrim(lower(@pcnam)))", connection);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@pcnam", pcnam);
                database_usrid = (int)cmd.ExecuteScalar();
                return database_usrid;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("مشخص کردن وجود نام صندوق در لیست کامپیوترها", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                connection.Close();
            }
            finally
            {
                connection.Close();
            }
            return 0;
        }

        private bool set_pcs_localmatch(bool op_insert,int dbuser_id,string pcnam,string cn)
        {
            SqlConnection connection = new SqlConnection(cn);
            try
            {
                connection.Open();

                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "set_pcs_localmatch_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@op_insert", op_insert);
                cmd.Parameters.AddWithValue("@db_user_id", dbuser_id);
                cmd.Parameters.AddWithValue("@pcnam", pcnam);
                // The output parameter must be added before execution so the procedure's value can
                // be read afterwards.
                SqlParameter returnValue = cmd.Parameters.Add("@err", SqlDbType.Int);
                returnValue.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                // Only SqlException is caught below, so a non-integer @err, such as DBNull, throws
                // a cast exception up to the caller's catch.
                int err = (int)cmd.Parameters["@err"].Value;
                if (err == 0)
                {
                    return true;                
                }
                else
                {
                    return false;                   
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show("اشکال در برقراری ارتباط با دیتابیس", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                connection.Close();
            }

            return false;

        }
        /// <summary>
        /// Order matters: the id is fixed first, the config file is rewritten and reloaded, and
        /// only then is the computer recorded in the database. If recording fails, the new
        /// connection strings stay saved but the application keeps running.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (test_useracount_conn())
            {

                int database_usrid = 0;
                // op_insert tells the stored procedure whether this computer is new, true, or
                // already listed in pcs, false.
                bool op_insert = true;
                string pcnam = System.Net.Dns.GetHostName();
                if (chk_pcnam(pcnam) > 0)
                {
                    database_usrid = sel_db_userid(pcnam);
                    op_insert = false;
                }
                else
                {
                    op_insert = true;
                    int pcs_rowcount = sel_pcs_Rowcount();
                    if (pcs_rowcount + 1 > globalvariables.user_database_count)
                    {
                        MessageBox.Show(" تنظیم دیتابیس برای کامپیوتر جدید امکان پذیر نیست ، زیرا این نسخه از برنامه فقط بر روی " + globalvariables.user_database_count.ToString().Trim() +" کامپیوتر قابل نصب می باشد.", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);            
                        return;
                    }                    
                    database_usrid =  pcs_rowcount+1 ;
                }

                try
                {
                    // Reads the install folder from HKLM; GetValue falls back to the text null
                    // when the value is absent, and the config file name is appended to whatever
                    // path is read.
                    string path_app = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
                    path_app = path_app + "\\Sandough.exe.config";

                    ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
                    configMap.ExeConfigFilename = path_app;

                    // Windows logon uses Integrated Security; SQL logon copies the typed user name
                    // and password into the string.
                    string logon = rbWinLogOn.Checked ? "Integrated Security=true" : "user id=" + tbUserName.Text + ";password=" + tbPassword.Text + ";Integrated Security=false";
                    // cn1 targets the per-computer database, such as user_sandogh_3, and cn2
                    // targets the shared useracount catalog. Both use the same server and logon.
                    string cn1 = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=user_sandogh_" + Convert.ToString(database_usrid).Trim() + ";" + logon;
                    string cn2 = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=useracount;" + logon;

                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                    ConnectionStringSettingsCollection connectionStrings = config.ConnectionStrings.ConnectionStrings;

                    // Update the connection strings.
                    connectionStrings["Sandough.Properties.Settings.user1ConnectionString"].ConnectionString = cn1;
                    // Two settings entries receive the same per-computer string.
                    connectionStrings["Sandough.Properties.Settings.user1ConnectionString1"].ConnectionString = cn1;
                    connectionStrings["Sandough.Properties.Settings.user1ConnectionString2"].ConnectionString = cn2;

                    // Full mode writes every property of the section, not just the changed values.
                    config.Save(ConfigurationSaveMode.Full);

                    // Force a reload of a changed section.
                    ConfigurationManager.RefreshSection(config.ConnectionStrings.SectionInformation.Name);
                    // The settings object caches connection strings, so it is reloaded after the
                    // section refresh to pick up the values just saved.
                    Sandough.Properties.Settings.Default.Reload();

                    if (set_pcs_localmatch(op_insert, database_usrid, pcnam, cn1))
                    {
                        MessageBox.Show("تنظيمات با موفقيت انجام شد، برای اعمال تنظیمات از برنامه خارج می شوید ");
                        // The open form named master is fetched from Application.OpenForms and its
                        // flag_clmaster is cleared before the application exits.
                        master f = (master)Application.OpenForms["master"];
                        f.flag_clmaster = false;
                        Application.Exit(); 
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void rbWinLogOn_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Typing a server name also clears the logon choice, matching the reset done on selection
        /// change.
        /// </summary>
        private void cbServerNam_TextChanged(object sender, EventArgs e)
        {
            rbSqlLogOn.Checked = false ;
            rbWinLogOn.Checked = false;
        }

        /// <summary>
        /// Enter moves focus from the server box to the Windows logon option, the first step of the
        /// keyboard chain.
        /// </summary>
        private void cbServerNam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                rbWinLogOn.Focus();
            }
        }

        private void rbWinLogOn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbUserName.Focus();
            }
        }

        /// <summary>
        /// Both logon radio buttons send Enter to the user name box, even when it is disabled.
        /// </summary>
        private void rbSqlLogOn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                tbUserName.Focus();
            }
        }

        private void cbDBaseName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnOK.Focus();
            }
        }

        private void cbDBaseName_Enter(object sender, EventArgs e)
        {
        }

        private void cbServerNam_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks reachability of the useracount catalog with the fixed sa login, not the logon
        /// entered on the form.
        /// </summary>
        private bool test_useracount_conn()
        {

            if (cbServerNam.SelectedIndex != -1)
            {

                string cn = "Data Source=" + Convert.ToString(cbServerNam.SelectedItem) + ";Initial Catalog=useracount;user id=sa;password=<db-password>;Integrated Security=false";
                SqlConnection connection = new SqlConnection(cn);
                try
                {
                    connection.Open();
                    // The finally block still runs after this return, so the connection is closed
                    // before the caller continues.
                    return true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("مشكل در برقراري ارتباط   " + ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    connection.Close();
                    return false;
                }
                finally
                {
                    connection.Close();
                }
 
            }
            else
            {
                MessageBox.Show("لطفا نام سرور را انتخاب نماييد   ", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                return false;
            }
        }


        /// <summary>
        /// Shows a success message only when the check passes; failure messages come from
        /// test_useracount_conn itself.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (test_useracount_conn())
            {
                MessageBox.Show("اتصال با موفقيت انجام شد.");
            }
        }

       
        

        /// <summary>
        /// Runs after the form has closed, whether through Cancel or the window's close box.
        /// </summary>
        private void frm_appconfig_setting_FormClosed(object sender, FormClosedEventArgs e)
        {
             s.frm_close(this);
        }

        
    }
}
