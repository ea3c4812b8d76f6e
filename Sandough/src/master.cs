/*
 * Main MDI window of the cash-desk program: its menu opens dialogs and report windows behind
 * permission checks, and its startup sequence tests the database before showing the login form.
 * Shown colours the MDI client area and arms a one-shot 200 ms timer. That tick opens a
 * SqlConnection on mainclass.ConString. On failure it shows FrmLogin with tb_err set to 1 and
 * stops; otherwise it calls s.frm_load, shows FrmLogin, focuses its cb_name and reads the web
 * timer interval from localmatch. Several menu handlers focus an already open instance found by
 * name in Application.OpenForms, else pass a globalvariables flag or main.cup check with
 * main.chk_cart as fallback, then open the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sandough
{
    public partial class master : Form
    {

        /// <summary>
        /// Win32 ShowScrollBar through P/Invoke: for the window handle given, it shows the bars
        /// selected by wBar when bsh is nonzero and hides them when it is zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bsh);
        /// <summary>
        /// Win32 wBar value that selects both the horizontal and the vertical scroll bar in one
        /// ShowScrollBar call.
        /// </summary>
        const int SB_BOTH = 3;
        /// <summary>
        /// Win32 message number sent when a window's non-client area size is calculated.
        /// </summary>
        const int WM_NCCALCSIZE = 0x83;

        /// <summary>
        /// Text and number handed to msg.ok in the catch blocks; each catch sets both right before
        /// the call, so the values only mean something for that one report.
        /// </summary>
        string addtext;
        /// <summary>
        /// Block number paired with addtext; several are reused by different handlers (127, 128,
        /// 132), so addtext is what tells those reports apart.
        /// </summary>
        int block;
        /// <summary>
        /// Set by master_Load to the MdiClient control that WinForms adds because the designer
        /// makes this form an MDI container; stays null if none is found.
        /// </summary>
        MdiClient mdiclient;
        /// <summary>
        /// after_shown_Tick declares a local of the same name, so that method does not change this
        /// field.
        /// </summary>
        int err_conn;
        public master()
        {
            // Builds the menus and timers; timer1 comes out enabled at 10 seconds, while
            // after_shown and timer_web start disabled until code below turns them on.
            InitializeComponent();
        }

        /// <summary>
        /// Public so other code can set it to false; while true, every close of this form first
        /// asks the user for confirmation.
        /// </summary>
        public bool flag_clmaster = true;



        /// <summary>
        /// Application.Exit also raises FormClosing on open forms, so the exit menu item goes
        /// through this prompt too.
        /// </summary>
        private void master_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (flag_clmaster == true)
                {
                    if (MessageBox.Show("خروج از برنامه.آيا مطمئن هستيد؟", "نرم افزارحسابداري صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.No)
                    {
                        // Cancelling the close keeps the main window and the whole program
                        // running.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void master_Leave(object sender, EventArgs e)
        {

        }

        #region
        private void master_Load(object sender, EventArgs e)
        {
            // Lets this form see key events before the focused child control does.
            KeyPreview = true;
            //---------مشخص کردن  ام دی آی فرم تحت حکومت این فرم
            try
            {
                // Scans the direct child controls; if several MdiClient controls were present, the
                // last one found would be kept.
                foreach (Control c in this.Controls)
                {
                    if ((c as MdiClient) != null)
                    {
                        mdiclient = c as MdiClient;
                    }
                }
            }
            catch (Exception)
            {
            }

            {


                //-------------- تنظیم سایز فرم در صفحات با رزولوشن 800×600

                int height, width;
                try
                {
                    height = Screen.PrimaryScreen.Bounds.Height;
                    width = Screen.PrimaryScreen.Bounds.Width;
                    // Acts only on an 800x600 primary screen and a form wider than 750 pixels; for
                    // example, the designer width of 867 on such a screen leads to Maximized being
                    // set again.
                    if (width == 800 && height == 600 && this.Width > 750)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
                catch (Exception ex)
                {
                    addtext = "تنظيم اندازه فرم";
                    block = 170;
                    msg.ok(block, addtext);
                    // The method label passed to the log is the same literal used by most catches
                    // in this form, so the block number and addtext carry the detail.
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }

            }
        }

        #endregion

        private void master_Shown(object sender, EventArgs e)
        {
            try
            {
                // Only the first MdiClient gets the background colour; break stops the scan there.
                foreach (Control c in this.Controls)
                {
                    MdiClient client = c as MdiClient;
                    if (client != null)
                    {
                        client.BackColor = Color.FromArgb(231, 235, 239);
                        break;
                    }
                }
                //----بعد از 0،2 ثانیه ، فرم ورود کاربر باز شود
                after_shown.Interval = 200;
                // Using a timer lets Shown return and the message loop run before the connection
                // test and login start; Interval is set before Enabled so the first tick uses 200
                // ms.
                after_shown.Enabled = true;

            }
            catch (Exception)
            {
            }

        }

        private void after_shown_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once; WinForms timers keep ticking inside modal
            // dialog loops, so leaving it on would repeat this whole sequence every 200 ms.
            after_shown.Enabled = false;

            int err_conn = 0;
            // Probe connection: it is only opened and closed to prove the server is reachable.
            System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(mainclass.ConString);

            //تست کیفیت اتصال به سرور
            try
            {
                // On failure the login form is shown with tb_err set to "1" and the method
                // returns, skipping s.frm_load and the web timer setup.
                sqlCon.Open();
            }
            catch (Exception ex)
            {
                FrmLogin e1 = new FrmLogin();
                err_conn = 1;
                e1.tb_err.Text = err_conn.ToString();
                s.showf_login(e1);
                return;
            }
            // Reached only when Open succeeded; the probe connection is released before the rest
            // of startup.
            sqlCon.Close();
            //-----------main class--------------
            s.frm_load(this);
            
            //-----------get username ------------
            try
            {

                // A second, separate FrmLogin instance, used for the normal path after a
                // successful probe.
                FrmLogin f = new FrmLogin();
                s.showf_login(f);

            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم لاگين";
                block = 172;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            try
            {
                // Looks the login form up by its Name; if none is open, fr1 is null, Focus throws,
                // block 173 is reported, and the return skips start_timer_check_web.
                FrmLogin fr1 = (FrmLogin)Application.OpenForms["FrmLogin"];
                fr1.cb_name.Focus();


            }
            catch (Exception ex)
            {
                addtext = "قرار دادن فرم لاگين روي ساير فرمها";
                block = 173;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Runs last, so the web timer is configured only after the login form was found
                // and focused.
                start_timer_check_web();

            }
            catch (Exception ex)
            {

                addtext = "بررسی وضعیت اجرای تایمر انتقال اطلاعات در وب";
                block = 1730;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        /// <summary>
        /// Reads one number of seconds from the timer_web column of the first localmatch row and,
        /// when it is nonzero, starts timer_web with that interval.
        /// </summary>
        private void start_timer_check_web()
        {
            System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            DataSet dd = new DataSet();
            try
            {
                cmd.Connection = sqlCon;
                sqlCon.Open();
                // CommandTimeout counts seconds, so the query may run for up to 15000 seconds
                // before it fails.
                cmd.CommandTimeout = 15000;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "select timer_web from localmatch";
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(dd);
                // An empty table makes Rows[0] throw, and non-numeric text makes Convert throw;
                // both end in the catch with block 2223. Inside this method the local s hides the
                // name s used elsewhere in this form.
                int s = Convert.ToInt32(dd.Tables[0].Rows[0]["timer_web"].ToString());
                // Zero leaves timer_web disabled. For example, 30 gives 30 * 1000 = 30000 ms.
                if (s != 0)
                {
                    // A negative s, or a value above 2147483 (which overflows int when
                    // multiplied), gives an Interval the timer rejects with an exception, caught
                    // below.
                    timer_web.Interval = s * 1000;
                    timer_web.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                addtext = "تنظیم تایمر ارسال اطلاعات در اینتر نت";
                block = 2223;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "start_timer_check_web", ex.Message, "");
            }
            finally
            {
                // Runs on both paths; closing a SqlConnection that never opened does not throw.
                sqlCon.Close();
            }
        }

        //------------ قراردادن فرم مورد نظر ان کلیک منوی مورد نظر
        private void ms_openform_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Only ToolStripButton items react; any other clicked item type is ignored.
                if (e.ClickedItem is ToolStripButton)
                {
                    // Tag must hold the decimal text of a form's Handle; a missing Tag throws and
                    // is reported as block 174.
                    string s1 = e.ClickedItem.Tag.ToString();
                    foreach (Form item in Application.OpenForms)
                    {
                        // Every open form whose handle text matches is raised, not just the first
                        // match.
                        if (item.Handle.ToString() == s1)
                        {
                            item.BringToFront();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "فعال كردن فرم مورد درخواست";
                block = 174;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void تنظیمانToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // An open settings form is focused and the permission check is skipped entirely.
                Form fr = (Sandough.Forms.setting)Application.OpenForms["setting"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
                // When flag cup215 is false, main.chk_cart must return true; otherwise a message
                // is shown and nothing opens.
                if (globalvariables.cup215 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        MessageBox.Show("شما مجوز ورود به اين قسمت را نداريد");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي دسترسي 215";
                block = 131;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Null when no form named b1 is open; the setting constructor then receives null.
                b1 frb1 = (b1)Application.OpenForms["b1"];
                
                var sqlForm = new Sandough.Forms.setting(frb1);
                // Modal, so this handler waits here until the settings dialog closes.
                sqlForm.ShowDialog();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم تنظيمات";
                block = 132;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }


        /// <summary>
        /// Opens the modal ReportSandoogh report; access uses flag cup213 with main.chk_cart as
        /// fallback, and a refusal returns without any message.
        /// </summary>
        private void اختتامیهToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Form fr = (Sandough.Forms.ReportSandoogh)Application.OpenForms["ReportSandoogh"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
                if (globalvariables.cup213 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "برسي باز بودن فرم گزارش اختتاميه از قبل و بررسي دسترسي 213 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 127;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                Sandough.Forms.ReportSandoogh o = new Sandough.Forms.ReportSandoogh();
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم گزارش اختتاميه";
                block = 128;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }
        private void خروجToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit raises FormClosing, so when flag_clmaster is true the user can still cancel
                // here.
                Application.Exit();
            }
            catch (Exception ex)
            {
                addtext = "خروج از برنامه";
                block = 132;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        /// <summary>
        /// The designer creates this item hidden and disabled; when reached, it follows the same
        /// cup213 check as the report handler above and opens trazo modally.
        /// </summary>
        private void ترازوهاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Form fr = (Sandough.Forms.trazo)Application.OpenForms["trazo"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
                if (globalvariables.cup213 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "برسي باز بودن فرم ترازو از قبل و بررسي دسترسي 213 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 127;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                Sandough.Forms.trazo o = new Sandough.Forms.trazo();
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم ترازو";
                block = 128;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void پیسیپوزToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Form fr = (Sandough.Forms.pc_pos)Application.OpenForms["pc_pos"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }

                if (globalvariables.cup213 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "برسي باز بودن فرم پی سی پوز از قبل و بررسي دسترسي 213 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 127;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }

            try
            {
                // Owner is set to this form, and WindowState Normal is applied to the dialog
                // before it is shown.
                Sandough.Forms.pc_pos o = new Sandough.Forms.pc_pos() { Owner = this, WindowState = FormWindowState.Normal };
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم پی سی پوز";
                block = 128;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void بستنصندوقToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This step sits outside any try, so a form named b1 must be open when this item is
            // clicked.
            b1 frb1 = (b1)Application.OpenForms["b1"];
            // Checked before the existing-instance test, so while the b1 grid has rows even an
            // already open close form is not focused.
            if (frb1.dg_SelectedGoods.RowCount > 0)
            {
                MessageBox.Show("لطفا ابتدا یک فیش جدید درست کنید", "صبا");
                return;
            }

            Form fr;
            try
            {
                fr = (Sandough.Forms.close)Application.OpenForms["close"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي باز بودن فرم از قبل";
                block = 134;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Needs flag cup217 or a successful main.chk_cart; a refusal shows a message.
                if (globalvariables.cup217 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        MessageBox.Show("شما مجوز بستن صندوق را نداريد");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي دسترسي 217";
                block = 221;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }

            Form f = new Sandough.Forms.close();
            // Shown modally outside any try, so exceptions from the close dialog are not caught
            // here.
            f.ShowDialog();
        }

        private void تغییررمزToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // No permission check: any user who reaches the menu can open the password dialog.
                Sandough.Forms.newpassword o = new Sandough.Forms.newpassword();
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم تغيير رمز";
                block = 26;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void کارتمشتریToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void گزارشکلیفروشروزجاریToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Found by its designer Name "master", so this is normally this same window; it
            // becomes the MDI parent below.
            master frm = (master)Application.OpenForms["master"];

            try
            {
                Form fr = (report_tot_sandogh)Application.OpenForms["report_tot_sandogh"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
                // Flag cup556 or a successful main.chk_cart; a refusal returns with no message.
                if (globalvariables.cup556 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "برسي باز بودن فرم گزارش جمع فروش از قبل و بررسي دسترسي 556 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 1275;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Opened as a non-modal MDI child, so this handler returns at once and the report
                // lives inside the main window.
                report_tot_sandogh o = new report_tot_sandogh() { MdiParent = frm };
                o.Show();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم گزارش اختتاميه";
                block = 128;
                msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void timer_web_Tick(object sender, EventArgs e)
        {
            // Disables itself on the first tick, so each interval set by start_timer_check_web
            // elapses once and nothing else runs here.
            timer_web.Enabled = false;
        }

        private void تعریفکالاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Sandough.b1 fb1 = (Sandough.b1)Application.OpenForms["b1"];

                // Both branches run the same steps; they differ only in whether main.chk_cart is
                // asked when flag cup202 is false.
                if (globalvariables.cup202 == true)
                {
                    // sstr and ps are reset on the b1 form before prc_s opens; after the dialog,
                    // ps equal to 1 makes the search box on that form clear.
                    fb1.sstr = "";
                    fb1.ps = 0;
                    Sandough.Forms.prc_s o = new Sandough.Forms.prc_s(fb1);
                    o.ShowDialog();
                    if (fb1.ps == 1)
                    {
                        fb1.txtSearch.Text = "";
                    }

                }
                else
                {
                    if (main.chk_cart() == true)
                    {
                        fb1.sstr = "";
                        fb1.ps = 0;
                        Sandough.Forms.prc_s o = new Sandough.Forms.prc_s(fb1);
                        o.ShowDialog();
                        if (fb1.ps == 1)
                        {
                            fb1.txtSearch.Text = "";
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي دسترسي 133و باز كردن فرم كالاي جديد";
                block = 5488;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        private void تعریفاشتراکToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No permission check guards this dialog.
            Sandough.Forms.newcast n = new Sandough.Forms.newcast();
            n.ShowDialog();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            b1 frb1 = (b1)Application.OpenForms["b1"];
            if (frb1 != null)
            {
                // Calls the b1 form's key handler directly with an F7 KeyEventArgs and a null
                // sender, so that handler runs as if F7 were pressed there.
                KeyEventArgs ddd = new KeyEventArgs(Keys.F7);
                frb1.Form1_KeyDown(null, ddd);

            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

            quick_search r = new quick_search();
            s.showf(r);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 starts enabled with a 10-second interval; this first tick turns it off, so it
            // fires only once.
            timer1.Enabled = false;
        }

        private void گزارشمجموعفروشToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A first gate on main.cup(1387) returns silently; cup556 or main.chk_cart is then
            // checked as a second gate.
            if (!main.cup(1387))
                return;

            master frm = (master)Application.OpenForms["master"];

            try
            {
                Form fr = (report_sum_numb)Application.OpenForms["report_sum_numb"];
                if (fr != null)
                {
                    fr.Focus();
                    return;
                }
                if (globalvariables.cup556 == false)
                {
                    if (main.chk_cart() == false)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "برسي باز بودن فرم گزارش تعداد فروش و بررسي دسترسي 556 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 1279;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "report_sum_numb", ex.Message, "");
                return;
            }
            try
            {
                // Non-modal MDI child of the window named master, like the daily sales report.
                report_sum_numb o = new report_sum_numb() { MdiParent = frm };
                o.Show();
            }
            catch (Exception ex)
            {
                addtext = "باز كردن فرم گزارش مجموع کالا";
                block = 128;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "report_sum_numb", ex.Message, "");
            }
        }

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            // Modal, so the main window stays blocked until the lock form closes.
            Form lockScreenForm = new Sandough.Forms.lock_scren();
            lockScreenForm.ShowDialog();
        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Static helper that asks for a file name and writes the given GridEX grid to it through
        /// GridEXExporter.
        /// </summary>
        public static void sendToExcell(Janus.Windows.GridEX.GridEX g)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            // AddExtension appends .xls when the user types a name without an extension.
            sfd.AddExtension = true;
            sfd.Filter = "(Excel Files)|*.xls";
            sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // A cancelled dialog or an empty file name writes nothing and shows nothing.
            if (sfd.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sfd.FileName))
            {
                try
                {
                    // FileMode.Create overwrites an existing file of the same name; FileShare.None
                    // blocks other opens while the export runs.
                    System.IO.FileStream str = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                    Janus.Windows.GridEX.Export.GridEXExporter myGridEXExporter = new Janus.Windows.GridEX.Export.GridEXExporter() { GridEX = g };
                    // Exports the grid data without its formatting styles.
                    myGridEXExporter.IncludeFormatStyle = false;
                    myGridEXExporter.Export(str);
                    str.Close();
                    System.Windows.Forms.MessageBox.Show("ارسال با موفقیت انجام شد", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                }
                catch
                { }
            }
        }

        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            // Passing main.cup(1388) is enough; otherwise main.chk_cart must return true before
            // get_site opens.
            if (!main.cup(1388))
            {
                if (!main.chk_cart())
                {
                    MessageBox.Show("شما مجوز بستن صندوق را نداريد");
                    return;
                }
            }
            Sandough.Forms.get_site n = new Sandough.Forms.get_site();
            n.ShowDialog();
        }

        private void کارتمشتریToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Only main.cup(1392) is checked here; there is no main.chk_cart fallback.
            if (!main.cup(1392))
            {
                MessageBox.Show("شما مجوز تغییر  اشتراک را ندارید");
                return;
            }
            b1 frb1 = (b1)Application.OpenForms["b1"];
            // tb_FishNo on the b1 form must hold an integer; other text makes Convert.ToInt32
            // throw, and no catch surrounds it.
            int fishno = Convert.ToInt32(frb1.tb_FishNo.Text.ToString());
            var sqlForm = new Sandough.Forms.cast2(fishno);
            DialogResult result = sqlForm.ShowDialog();

            // Only Cancel skips the refresh; any other result, for example OK, leads to
            // refresh_labels on the b1 form.
            if (result == DialogResult.Cancel)
                return;
            frb1.refresh_labels();
        }

        private void گزارشمجموعدریافتToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal and without any permission check.
            report_bank f = new report_bank();
            f.ShowDialog();
        }

        private void گزارشریزدریافتToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gate on main.cup(1255) alone; refusal shows a message and returns before
            // report_cur_pay_close opens.
            if (!main.cup(1255))
            {
                MessageBox.Show("شما مجوز تغییر  اشتراک را ندارید");
                return;
            }
            report_cur_pay_close n = new report_cur_pay_close();
            n.ShowDialog();
        }

    }
}
