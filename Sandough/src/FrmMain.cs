/*
 * Event handlers for the main form. Buttons open report, password, barcode, courier and
 * grid-setting dialogs, start the calculator or exit the application. Three Leave handlers write
 * tb_hazinehaml, cmb_pakhshnam and tb_secnam back to the idcasttmp row of the active fish through
 * run_sp.update_idcasttmp. The active fish is held in tb_FishNo (its number) and tb_factor (its
 * tnff2 id). select_fish switches to another fish, reloads its fields from idcasttmp, colours the
 * selected-goods grid by print count and refreshes the grid and labels. Most catch blocks show the
 * message, set addtext and a block code, pass them to msg.ok and log through
 * run_sp.set_exception_log.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using PcPosClassLibrary;
using Sandough.Forms;

namespace Sandough
{
    public partial class FrmMain : Form
    {
         /// <summary>
         /// Opens the Reportforoshprc dialog, or brings an already open instance forward instead of
         /// creating a second one.
         /// </summary>
         private void BtnRptforoosh_Click(object sender, EventArgs e)
        {

                  try
                {
                    // Application.OpenForms is indexed by each form's Name property, so this
                    // lookup only matches if the dialog's Name is exactly "Reportforoshprc";
                    // otherwise a new instance is shown every time.
                    Form subform = Application.OpenForms["Reportforoshprc"];
                    if (subform != null)
                    {
                        subform.Focus();
                        return;
                    }
                    Reportforoshprc f1 = new Reportforoshprc();
                    f1.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Error pattern used across this form: show the exception text, then set
                    // addtext to a description of the step and block to a number that identifies
                    // this catch site, and report both through msg.ok before writing the exception
                    // log.
                    MessageBox.Show(ex.Message, "cyvelin");
                    addtext = "باز كردن فرم گزارش فروش";
                    block = 126;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                }
        }

        /// <summary>
        /// Opens ReportSandoogh after an access check. The check and the open sit in separate try
        /// blocks, so a failure in the check returns before any dialog is created.
        /// </summary>
        private void BtnRptFinal_Click(object sender, EventArgs e)
        {
            Form frm;
            try
            {
                frm = Application.OpenForms["ReportSandoogh"];

                if (frm != null)
                {
                    frm.Focus();
                    return;
                }

                // When globalvariables.cup213 is false the user must pass main.chk_cart(). If that
                // returns false the method returns without any message to the user.
                if (!globalvariables.cup213)
                {
                    if (!main.chk_cart())
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "برسي باز بودن فرم گزارش اختتاميه از قبل و بررسي دسترسي 213 و دريافت اطلاعات كاربر مجاز در صورت نياز";
                block = 127;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            // Reached only when no ReportSandoogh instance is open and the access rule above
            // passed.
            try
            {
                ReportSandoogh f1 = new ReportSandoogh();
                f1.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم گزارش اختتاميه";
                block = 128;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);

            }
        }

        /// <summary>
        /// Opens the newpassword dialog modally, or focuses an existing instance found by its form
        /// Name.
        /// </summary>
        private void BtnPassword_Click(object sender, EventArgs e)
        {
            try
            {
                Form subform = Application.OpenForms["newpassword"];
                if (subform != null)
                {
                    subform.Focus();
                    return;
                }
                newpassword npass = new newpassword();
                npass.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم تغيير رمز";
                block = 129;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// Starts the calculator as a separate process. The form does not wait for it or keep a
        /// handle to it.
        /// </summary>
        private void BtnCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Process.Start resolves "calc" through the operating system's search path. If it
                // cannot be found, the exception is reported with block 130.
                Process.Start("calc");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن ماشين حساب";
                block = 130;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// Closes the application through Application.Exit, which closes every open form rather
        /// than only this one.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خروج از برنامه";
                block = 132;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);

            }
        }

        /// <summary>
        /// Fills the name, id, address, mand, tsh and type fields for the fish in tb_FishNo from
        /// one stored procedure call, then calls refresh_mand_kol. The connection is opened here
        /// and closed in finally, including on the early return from the catch block.
        /// </summary>
        public void refresh_labels()
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet AD = new DataSet();
            try
            {
                conn.Open();
                SqlCommand sqlsave = conn.CreateCommand();

                sqlsave.CommandType = CommandType.StoredProcedure;
                sqlsave.CommandText = @"refresh_label79_sp2";
                // tb_FishNo must hold an integer. Empty or non-numeric text throws here, and the
                // error is reported with block 133 before any label changes.
                sqlsave.Parameters.AddWithValue("@fish", Convert.ToInt32(tb_FishNo.Text));

                SqlDataAdapter dadapter1 = new SqlDataAdapter(sqlsave);
                AD.Clear();
                // The procedure must return at least two result sets, each with at least one row.
                // A missing table or an empty Rows collection throws and is caught below, leaving
                // the labels that were already set.
                dadapter1.Fill(AD);

                // Result set 0 supplies nam, id and adr for the lblSandogh, tb_eshtrak and lbladr
                // controls.
                lblSandogh.Text = AD.Tables[0].Rows[0]["nam"].ToString();

                tb_eshtrak.Text = AD.Tables[0].Rows[0]["id"].ToString();
                lbladr.Text = AD.Tables[0].Rows[0]["adr"].ToString().Trim();

                // Result set 1 supplies mand, tsh and web_fish for the balance, tsh and type
                // fields.
                tb_mand.Text = AD.Tables[1].Rows[0]["mand"].ToString().Trim();
                lbl_tsh.Text = AD.Tables[1].Rows[0]["tsh"].ToString().Trim();

                // Only the exact trimmed text "0" selects the first type label. Any other value,
                // including an empty or NULL column (which ToString turns into ""), selects the
                // second.
                if (AD.Tables[1].Rows[0]["web_fish"].ToString().Trim() == "0")
                {
                    tb_type.Text = "معمولی";
                }
                else
                {
                    tb_type.Text = "اینترنتی";
                }
                refresh_mand_kol();


            }
            catch (Exception exp)
            {
                // Unlike most handlers here, this shows exp.ToString(), which includes the stack
                // trace, while the log still receives only exp.Message.
                MessageBox.Show(exp.ToString());
                addtext = "رفرش نام مشتري - كد حساب مشتري- مانده وتشخيص مشتري";
                block = 133;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exp.Message);
                return;
            }
            finally
            {
                // Runs after both the normal path and the catch block's return. A connection that
                // never opened is simply closed again.
                conn.Close();
            }
        }

        /// <summary>
        /// Sets up the form in stages: grid layouts, keyboard language, date and client mode, then
        /// sync settings. Each of the first three stages returns on failure, so the later stages
        /// and flag_load = 1 are skipped. The sync part is not wrapped, so its exceptions leave the
        /// handler unhandled.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Grid column layouts are restored only when globalvariables.load_setting equals
                // 1. Any other value keeps the designer layout.
                if (globalvariables.load_setting == 1)
                {
                    dg_Allgoods.LoadComponentSettings();
                    dg_SelectedGoods.LoadComponentSettings();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز خواني تنظيمات گريدها";
                block = 136;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            try
            {
                mainclass.farsiLanguage();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "فارسي كردن كيبورد";
                block = 137;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            try
            {
                // tb_dat shows today's date converted by mainclass.ToShamsiDate.
                tb_dat.Text = mainclass.ToShamsiDate(DateTime.Now);
       // In client mode (is_client == 1) timer3_Tick runs once right away, before its timer fires,
       // and the btn_snd button becomes visible.
       if (globalvariables.is_client==1)
        
             {
               timer3_Tick(null,null);
               btn_snd.Visible = true;
             }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = " تنظيم تكس باكس تاريخ";
                block = 138;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            // Errors from s.frm_load are swallowed. flag_auto is set to 0 only when that call
            // succeeds.
            try
            {
                s.frm_load(this);
                globalvariables.flag_auto = 0;
            }
             catch (Exception)
            {
   
            }
            // The sync_with_server object is read for three settings: client status, timer seconds
            // and zarib.
            sync_with_server tmp = new sync_with_server();

            if (tmp.get_is_client() == 1)
            {
                lable_web_stut.ForeColor = System.Drawing.Color.Blue;
                lable_web_stut.Visible = true;
                // TimeOfDay.ToString() has the form hh:mm:ss.fffffff, so Substring(0, 8) keeps
                // hh:mm:ss. For example, 14:05:09.1234567 becomes 14:05:09.
                lable_web_stut.Text = "تا کنون هیچ آپ دیت سایتی انجام نشده است" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
            }

            // The setting is in seconds and Interval is in milliseconds. For example, 30 gives an
            // interval of 30000. Zero or a negative value disables the timer instead of passing an
            // invalid interval.
            int a = tmp.get_timer_sync_prc_tafseal_user_secend();
            if (a > 0)
            {
                timer_sync_prc_tafseal_user.Interval = a * 1000;
                timer_sync_prc_tafseal_user.Enabled = true;
            }
            else
            {
                timer_sync_prc_tafseal_user.Enabled = false;
            }

            _zarib_snc_prc_to_idcasttmp = tmp.get_zarib_timer_prc_to_idcasttmp();
            // Set last, so flag_load is 1 only when every stage above completed without returning
            // early.
            flag_load = 1;
        }

        /// <summary>
        /// A right click opens the grid-settings dialog for dg_SelectedGoods. Other buttons are
        /// ignored.
        /// </summary>
        private void dg_SelectedGoods_MouseClick(object sender, MouseEventArgs e)
        {

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    frmgridxsetting f1 = new frmgridxsetting(dg_SelectedGoods);
                    f1.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم تنظيمات";
                block = 139;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }
        /// <summary>
        /// Same right-click behaviour as above, but for dg_Allgoods.
        /// </summary>
        private void dg_Allgoods_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    frmgridxsetting f1 = new frmgridxsetting(dg_Allgoods);
                    f1.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم تنظيمات";
                block = 140;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the barcode dialog in three guarded steps: reuse an open instance, check access,
        /// then create the form. Each step returns on failure.
        /// </summary>
        private void bt_print_barcod_Click(object sender, EventArgs e)
        {
            Form frm;
            try
            {
                frm = Application.OpenForms["barcode"];

                if (frm != null)
                {
                    frm.Focus();
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بررسي باز بودن فرم از قبل";
                block = 141;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            try
            {
                // Without globalvariables.cup253 the user must pass main.chk_cart(). A refusal
                // shows a no-permission message, unlike the report button, which returns silently.
                if (!globalvariables.cup253)
                {
                    if (!main.chk_cart())
                    {
                        MessageBox.Show("شما مجوز ورود به اين قسمت را نداريد");
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بررسي دسترسي 253";
                block = 142;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            try
            {
                barcode f1 = new barcode();
                f1.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم باركد";
                block = 143;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);

            }
        }

        /// <summary>
        /// Records where the mouse was pressed, in form client coordinates, in the x and y fields.
        /// </summary>
        private void FrmMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                x = e.Location.X;
                y = e.Location.Y;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بازخواني محل فعلي موس";
                block = 144;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        private void FrmMain_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// When Enter is pressed, looks up the number typed in tb_fishno_print in idcasttmp. If the
        /// fish belongs to this system and to the current user, it becomes the active fish through
        /// select_fish.
        /// </summary>
        private void tb_fishno_print_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                int idcast = 0;
                int id_user = 0;
                decimal id_niff = 0;

                // Non-numeric input shows a message and selects the text so it can be retyped.
                if (!mainclass.IsNumeric(tb_fishno_print.Text, "", 0, 0))
                {
                    MessageBox.Show("این  عبارت ارش عددی ندارد");
                    tb_fishno_print.Focus();
                    tb_fishno_print.SelectAll();
                    return;
                }
                else
                {
                    id_niff = Convert.ToDecimal(tb_fishno_print.Text.Trim());

                    // A 12-character entry is cut to its seven characters after the first. For
                    // example, "012345678901" becomes "1234567", which is the id looked up.
                    // Entries of any other length are used whole.
                    if (tb_fishno_print.Text.Trim().Length == 12)
                    {
                        id_niff = Convert.ToDecimal(tb_fishno_print.Text.Trim().Substring(1, 7));
                    }
                    
                    // The id is appended to the SQL text directly. It came from Convert.ToDecimal,
                    // so its ToString contains only a number.
                    DataSet fishid = mainclass.selsql("select * from idcasttmp where id=" + id_niff.ToString().Trim());
                    if (fishid.Tables.Count > 0)
                        if (fishid.Tables[0].Rows.Count > 0)
                        {
                            idcast = Convert.ToInt32(fishid.Tables[0].Rows[0]["idcast"].ToString().Trim());
                            id_user = Convert.ToInt32(fishid.Tables[0].Rows[0]["uid"].ToString().Trim());

                            // The fish's idcast must equal globalvariables.idmainmatch + 1. For
                            // example, with idmainmatch 4, only rows with idcast 5 are accepted.
                            if (!(idcast == globalvariables.idmainmatch + 1))
                            {
                                MessageBox.Show("این فیش مربوط به این سیستم نیست");
                                return;
                            }

                            // Fish created by another user are refused, and the message names the
                            // user from the usernam column.
                            if (!(id_user == globalvariables.curuserid))
                            {
                                String kk = fishid.Tables[0].Rows[0]["usernam"].ToString();
                                kk = "این فیش را کاربری با نام " + kk + " ثبت کرده است و امکان  نمایش آن برای شما وجو ندارد";
                                MessageBox.Show(kk);
                                return;
                            }
                            // tnff2 from the row becomes the idtot argument of select_fish, which
                            // stores it in tb_factor.
                            int it = Convert.ToInt32(fishid.Tables[0].Rows[0]["tnff2"].ToString().Trim());
                            select_fish(id_niff, it);

                            // The input box is cleared only after a successful switch, so rejected
                            // entries stay visible.
                            tb_fishno_print.Text = "";
                        }
                        else
                        {
                            MessageBox.Show("فیش با این شماره وجود ندارد");
                        }
                    else
                    {
                        // If the query returned no table at all, the method returns without any
                        // message.
                        return;
                    }
                }

            }
        }
        /// <summary>
        /// Prints the fish whose number is in tb_fishno_print. Temp tables are filled, read back
        /// through sp_printfact_temp, and bound to up to three reports. sh = true previews each
        /// report instead of printing it.
        /// </summary>
        private void print_fishno(bool sh)
        {

            DataTable dt_tt = new DataTable();

            int i = 1;

            try
            {
                // The number from main.random_poem is passed to printfact_fishno as its third
                // argument. If that call throws, nothing is printed.
                i = main.random_poem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تعيين شماره فال";
                block = 148;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            try
            {
                // tb_fishno_print must hold an integer. The first argument, 2, is fixed here.
                main.printfact_fishno(2, Convert.ToInt32(tb_fishno_print.Text), i);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "پر كردن جداول تمپ جهت چاپ فيش";
                block = 149;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            DataSet dt = new DataSet();
            dt.Clear();
            try
            {
                SqlConnection conn = new SqlConnection(mainclass.ConString);
                SqlCommand co = conn.CreateCommand();
                co.CommandText = "sp_printfact_temp";
                co.CommandType = CommandType.StoredProcedure;
                co.Connection = conn;

                SqlDataAdapter dad = new SqlDataAdapter(co);

                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards, so no explicit Open is needed.
                dad.Fill(dt);



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات جداول تمپ توسط استورد پراسيجر sp_printfact_tmp";
                block = 150;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }


            // A failure with the first report is logged but does not return, so the second and
            // third reports are still attempted.
            try
            {
                // Each report is used only when its objstimal print flag is true. It is reset,
                // given the same DataSet, rendered, then shown or printed depending on sh.
                if (objstimal.print1 == true)
                {
                    objstimal.stireport.Reset();
                    objstimal.stireport.RegData(dt);
                    objstimal.stireport.Render(false);
                    if (sh == true)
                    {
                        objstimal.stireport.Show();
                    }
                    else
                    {
                        objstimal.stireport.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تحويل ديتا به ريپورت اول وارسال دستور چاپ";
                block = 151;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);

            }
            // A failure with the second report returns, so the third report is skipped.
            try
            {
                if (objstimal.print2 == true)
                {
                    objstimal.stireport2.Reset();
                    objstimal.stireport2.RegData(dt);
                    objstimal.stireport2.Render(false);
                    if (sh == true)
                    {
                        objstimal.stireport2.Show();
                    }
                    else
                    {
                        objstimal.stireport2.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تحويل ديتا به ريپورت دوم وارسال دستور چاپ";
                block = 152;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            // A failure with the third report is logged with block 153 and the method ends.
            try
            {
                if (objstimal.print3 == true)
                {
                    objstimal.stireport3.Reset();
                    objstimal.stireport3.RegData(dt);
                    objstimal.stireport3.Render(false);
                    if (sh == true)
                    {
                        objstimal.stireport3.Show();
                    }
                    else
                    {
                        objstimal.stireport3.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تحويل ديتا به ريپورت اول وارسال دستور چاپ";
                block = 153;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }

        }
        /// <summary>
        /// After the form closes, a new FrmLogin is created and passed to s.showf_login, but only
        /// when flag_close is true.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (flag_close)
                {
                    {
                        FrmLogin frm = new FrmLogin();
                        s.showf_login(frm);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "خروج از برنامه";
                block = 154;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exp.Message);

            }
        }

        /// <summary>
        /// Either F6 or Enter moves focus from tb_hazinehaml to the goods grid.
        /// </summary>
        private void tb_hazinehaml_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
             
                if (e.KeyCode == Keys.F6)  ((Control)dg_Allgoods).Focus();

                if (e.KeyCode == Keys.Return) ((Control)dg_Allgoods).Focus();
                

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "انتقال فكوس به ليست كالا";
                block = 155;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exp.Message);

            }
        }

        /// <summary>
        /// Saves tb_hazinehaml as the amount of the active fish, then redraws the selected-goods
        /// grid. Nothing is saved while tb_FishNo is empty.
        /// </summary>
        private void tb_hazinehaml_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_FishNo.Text)) return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بررسي شماره فيش";
                block = 156;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }
            decimal mablagh; int id_idcast;
            try
            {
                // Invalid text shows a message and keeps focus in the box, so the user cannot
                // leave with an invalid value.
                if (!(mainclass.IsNumeric(((Control)tb_hazinehaml).Text.Trim(), "", 0, 1)))
                {
                    MessageBox.Show("اين عبارت ارزش عددي ندارد");
                    ((Janus.Windows.GridEX.EditControls.EditBase)tb_hazinehaml).SelectAll();
                    ((Control)tb_hazinehaml).Focus();
                    return;
                }
                // Nz is given "0" as the fallback for the text. tb_FishNo must convert to an
                // integer, or the error is reported with block 157.
                mablagh = Convert.ToDecimal(mainclass.Nz(((Control)tb_hazinehaml).Text, "0"));
                id_idcast = Convert.ToInt32(tb_FishNo.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بررسي با ارزش بودن مبلغ ";
                block = 157;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            try
            {
                // The first argument of update_idcasttmp chooses what is stored. This form passes
                // 14 with the amount, 16 with the courier id and 17 with the text value.
                run_sp.update_idcasttmp(14, mablagh, id_idcast, 0, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "ذخيره مبلغ حمل";
                block = 158;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            // Skipped when the save fails, because that catch block returns.
            Refresh_DG_Selected();
        }

        /// <summary>
        /// Saves the chosen courier of the active fish. Typed text that does not match a list item
        /// is refused and focus returns to the combo box. Errors in the first two checks are
        /// swallowed.
        /// </summary>
        private void cmb_pakhshnam_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_FishNo.Text)) return;
            }
            catch (Exception)
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(cmb_pakhshnam.Text))
                {
                    // SelectedIndex -1 with non-empty text means the typed text matches no list
                    // item.
                    if (cmb_pakhshnam.SelectedIndex == -1)
                    {
                        MessageBox.Show("لطفا نام مامور پخش را با دقت انتخاب کنید", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        cmb_pakhshnam.Focus();
                        return;
                    }
                }
            }
            catch (Exception exp)
            {
            }

            // These conversions are outside any try block. With an empty selection, SelectedValue
            // is null and Convert.ToInt32(null) returns 0, so 0 is stored as the courier id.
            int id_idcast = Convert.ToInt32(tb_FishNo.Text);
            int id_pakhshname = Convert.ToInt32(cmb_pakhshnam.SelectedValue);

            try
            {
                run_sp.update_idcasttmp(16, 0, id_idcast, id_pakhshname, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "ذخيره شماره پيك  در اي دي كست تمپ";
                block = 158;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the new_pakhsh dialog, or focuses an open one. The main form is passed to the
        /// constructor.
        /// </summary>
        private void btn_newpakhsh_Click(object sender, EventArgs e)
        {
            Form frm;
            try
            {
                frm = Application.OpenForms["new_pakhsh"];

                if (frm != null)
                {
                    frm.Focus();
                    return;
                }

            }
            catch (Exception exp)
            {
            }

            try
            {
                new_pakhsh f1=new new_pakhsh(this);
                f1.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم پيك جديد";
                block = 159;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// Enter moves focus from the courier combo box to the goods grid.
        /// </summary>
        private void cmb_pakhshnam_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return) ((Control)dg_Allgoods).Focus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "انتقال فكوس به گريد ليست كالا";
                block = 160;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exp.Message);

            }
        }

        /// <summary>
        /// Enter moves focus from tb_secnam to the goods grid.
        /// </summary>
        private void tb_secnam_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return) ((Control)dg_Allgoods).Focus();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "انتقال فكوس به ليست كالا";
                block = 161;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exp.Message);
            }
        }

        /// <summary>
        /// Saves tb_secnam as text on the active fish using code 17, after checking that a fish
        /// number is present.
        /// </summary>
        private void tb_secnam_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_FishNo.Text)) return;


                String sec_name = mainclass.Nz(tb_secnam.Text, "");
                int id_idcast = Convert.ToInt32(tb_FishNo.Text);

                run_sp.update_idcasttmp(17, 0, id_idcast, 0, sec_name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "انتقال اطلاعات به جدول ليست فيشها";
                block = 162;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        /// <summary>
        /// تغيير فيش فعال برنامه.
        /// </summary>
        /// <param name="fishno_new"> شماره فيش جديد فعال</param>
        /// <param name="idtot">شناسه فيش جديد فعال</param>
        public void select_fish(decimal fishno_new, long idtot)
        {
            // printcount stays 0 when idcasttmp has no row for the new fish, which gives the grid
            // its white background.
            long idcast = 0;
            long id1 = 0;
            int printcount = 0;

            id1 = idtot;
            try
            {
                // superi_fn.movef receives idtot twice, as a long and as a decimal, plus the
                // integer from txt17. If it fails, the method returns before any field changes,
                // and the error is not written to the exception log.
                superi_fn.movef(0, id1, Convert.ToInt32(txt17.Text),
                    Convert.ToDecimal(id1), this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تغيير فيش فعال";
                block = 163;
                msg.ok(block, addtext);
                return;
            }

            try
            {
                // tb_factor and tb_FishNo are set first. fishnonumbsform and tnff2numbsform are
                // derived from them, and fishnonumbsform is used in the idcasttmp query below.
                tb_factor.Text = idtot.ToString();
                tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                tb_FishNo.Text = fishno_new.ToString();
                fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                tnff2numbsform = Convert.ToInt32(tb_factor.Text);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تنظيم پارامترها جهت ارسال به اس كيو ال";
                block = 164;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }


            try
            {
                DataSet DT = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");
                // Reads the stored values of the new fish from idcasttmp. id_pakhsh is replaced by
                // 0 when NULL, and takh_kala is rounded to two decimals by SQL.
                DataSet DT2 =
                    mainclass.selsql(
                        "select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma,convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount from idcasttmp where id=" +
                        fishnonumbsform);
                if (DT.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(DT.Tables[0].Rows[0]["apply_takhfif"]) == 0)
                    {
                    }
                    else
                    {
                    }
                    if (Convert.ToInt32(DT.Tables[0].Rows[0]["av_ma"]) == 0)
                    {
                    }
                    else
                    {
                    }

                }


                // When no row exists, the amount shows "0" and tb_secnam is cleared, while the
                // courier combo box keeps its previous selection.
                if (DT2.Tables[0].Rows.Count > 0)
                {
                    ((Control)tb_hazinehaml).Text =
                        Convert.ToString(Convert.ToDecimal(mainclass.Nz(DT2.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));
                    // A courier id of 0 or less clears the combo box selection instead of
                    // selecting a value.
                    if (Convert.ToInt32(DT2.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                    {
                        cmb_pakhshnam.SelectedValue = Convert.ToInt32(DT2.Tables[0].Rows[0]["id_pakhsh"]);
                    }
                    else
                    {
                        cmb_pakhshnam.SelectedIndex = -1;
                    }

                    tb_secnam.Text = mainclass.Nz(DT2.Tables[0].Rows[0]["secnam"].ToString(), "");
                    // printcount comes back from the row, and an empty value is passed to Nz with
                    // a default of 0.
                    printcount = Convert.ToInt32(mainclass.Nz(DT2.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                }
                else
                {
                    ((Control)tb_hazinehaml).Text = "0";
                    tb_secnam.Text = "";
                }

                // A fish printed at least once (printcount > 0) turns the selected-goods rows
                // pink. An unprinted one keeps them white.
                if (printcount == 0)
                {
                    dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                }
                else
                {
                    dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
                }



                DT.Dispose();
                DT2.Dispose();
                // The grid and totals are refreshed here. A failure anywhere in this block returns
                // before the second refresh below.
                Refresh_DG_Selected();
               refresh_mand_kol();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                addtext = "تنظيم تكست باكسهاس مربوط به عوارض وماليات و تخفيف و رنگ گريد پس از تغيير فيش";
                block = 165;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
                return;
            }

            // Refresh_DG_Selected runs again, then refresh_labels loads the name, address and
            // balance fields for the new fish number.
            try
            {
                Refresh_DG_Selected();
                refresh_labels();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "رفرش گريد ليست فيش و پارامترهاي مربوط به آن";
                block = 166;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message);
            }
        }

        private void dg_Allgoods_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {

        }

        private void btnsetting_ContextMenuStripChanged(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Shared MouseEnter handler for the picture boxes. Sender must be a PictureBox, or the
        /// cast throws. The borders of pb1 and pb11 to pb18 are cleared, then the hovered box gets
        /// a new image.
        /// </summary>
        private void pictureBox10_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            pb1.BorderStyle = BorderStyle.None;
            pb12.BorderStyle = BorderStyle.None;
            pb11.BorderStyle = BorderStyle.None;
            pb13.BorderStyle = BorderStyle.None;
            pb14.BorderStyle = BorderStyle.None;
            pb15.BorderStyle = BorderStyle.None;
            pb16.BorderStyle = BorderStyle.None;
            pb17.BorderStyle = BorderStyle.None;
            pb18.BorderStyle = BorderStyle.None;

            // For pb11 to pb19 the image index is 2 × n − 1. For example, pb11 uses 21 and pb19
            // uses 37, and pb1 likewise uses 1. Boxes pb2 to pb10 keep their image.
            switch (pb.Name)
            {
                case "pb1":
                    pb1.Image = im.Images[1];
                    break;
                case "pb2":
                    break;
                case "pb3":
                    break;
                case "pb4":
                    break;
                case "pb5":
                    break;
                case "pb6":
                    break;

                case "pb7":
                    break;
                case "pb8":
                    break;
                case "pb9":
                    break;
                case "pb10":
                    break;
                case "pb11":
                    pb11.Image = im.Images[21];
                    break;
                case "pb12":
                    pb12.Image = im.Images[23];
                    break;

                case "pb13":
                    pb13.Image = im.Images[25];
                    break;
                case "pb14":
                    pb14.Image = im.Images[27];
                    break;
                case "pb15":
                    pb15.Image = im.Images[29];
                    break;
                case "pb16":
                    pb16.Image = im.Images[31];
                    break;

                case "pb17":
                    pb17.Image = im.Images[33];
                    break;
                case "pb18":
                    pb18.Image = im.Images[35];
                    break;
                case "pb19":
                    pb19.Image = im.Images[37];
                    break;
            }
        }

     }




    }
