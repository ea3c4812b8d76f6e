/*
 * Prints the current receipt and runs two background sync timers. print_factor checks that the
 * receipt has goods and reads copy counts from page_size. It calls b1_sp with st=11 to see whether
 * reprints are restricted; if so, st=10 reads the receipt's print count, and main.chk_cart() must
 * approve a repeat print. It then calls main.printfact, fills four datasets from the
 * sp_printfact_temp procedures, sends them to up to three Stimulsoft reports and records the print
 * with st=8. The two sync timers share snd and taskrunsync_idcasttmp: timer5_Tick starts
 * send_partial_idcasttmp on that task, and timer_sync_prc_tafseal_user_Tick waits on it or starts
 * a new sync.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Stimulsoft.Report.Components;
using System.Drawing.Printing;

namespace Sandough
{
    public partial class b1 : Form
    {
        void print_factor()
        {
            // This one connection serves three separate b1_sp calls (st=11, st=10, st=8). Each
            // call closes it in a finally block so the next call can open it again.
            SqlConnection con = new SqlConnection(mainclass.ConString);
            int p1;
            p1 = 0;
            // An empty goods grid stops the method before any database or printer work.
            if (dg_SelectedGoods.RowCount == 0)
            {
                MessageBox.Show("فیش بدون کالا قابل چاپ نیست", "talbedor");
                return;
            }
            DataTable dtsize = new DataTable();
            try
            {
                // Row 0 of the page_size table supplies the per-printer copy counts read below
                // and, later, the paper settings.
                dtsize = mainclass.page_size();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "دریافت اطلاعات اندازه کاغذ";
                block = 2321;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            // io, i2 and i3 are the copy counts for stireport, stireport2 and stireport3. A value
            // of zero or less skips that printer completely. These conversions sit outside any try
            // block, so a non-numeric value or an empty table raises out of the method.
            Int16 io = Convert.ToInt16(dtsize.Rows[0]["printnumber1"].ToString());
            Int16 i2 = Convert.ToInt16(dtsize.Rows[0]["printnumber2"].ToString());
            Int16 i3 = Convert.ToInt16(dtsize.Rows[0]["printnumber3"].ToString());
            DataTable dt11 = new DataTable();
            int vpoem = 1;
            try
            {
                // vpoem starts at 1 but is overwritten here. Its only use is as the last argument
                // of main.printfact.
                vpoem = main.random_poem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "اجراي روال انتخاب شماره فال";
                block = 70;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // st selects the branch that b1_sp runs. Branch 11 returns the settings row whose
                // printpass column is read after the finally block.
                st = 11;
                con.Open();
                SqlCommand cmd = con.CreateCommand();
                cmd.CommandText = "b1_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                SqlDataAdapter Da = new SqlDataAdapter(cmd);
                dt11.Clear();
                Da.Fill(dt11);
                // If no row comes back, the method returns before printing, and the finally block
                // still closes con.
                if (dt11.Rows.Count == 0)
                {
                    MessageBox.Show("ركورد مرتبط در لوكال مچ پيدا نشد", "صندوق");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات مربوط به - نياز به رمز در چاپ مجدد";
                block = 71;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            finally
            {
                con.Close();
            }
            // A printpass of 1 turns on the repeat-print check. Any other value goes straight to
            // printing.
            if (Convert.ToInt32(dt11.Rows[0]["printpass"]) == 1)
            {
                try
                {
                    st = 10;
                    con.Open();
                    SqlCommand cmd = con.CreateCommand();
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", Convert.ToInt32(tb_FishNo.Text));
                    SqlDataAdapter Da = new SqlDataAdapter(cmd);
                    // dt11 is cleared so that Rows[0] below reads the st=10 result for this
                    // receipt, not the settings row from st=11.
                    dt11.Clear();
                    Da.Fill(dt11);
                    if (dt11.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط در جدول اي دي كست تمپ پيدا نشد-بوك 72");
                        return;
                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(ex.Message, "cyvelin");
                    addtext = "بررسي وضعيت چاپ قبلي";
                    block = 72;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }
                finally
                {
                    con.Close();
                }
                // A nonzero printcount means the receipt has been printed before, and printing
                // then continues only if main.chk_cart() returns true. Example: printcount 2 with
                // chk_cart false returns with nothing printed; printcount 0 prints without calling
                // chk_cart.
                if (Convert.ToInt32(dt11.Rows[0]["printcount"]) != 0 && !main.chk_cart())
                {
                    return;
                }
            }
            try
            {
                // These fields are stored on the form; idcast is later passed to main.sum_factor
                // for the total check. A non-numeric text box throws here, which aborts printing
                // through the catch below.
                idcast = Convert.ToInt32(txt17.Text);
                shashtrak = Convert.ToInt32(tb_eshtrak.Text);
                tnff2 = Convert.ToSingle(tb_factor.Text);

                // printfact runs before the four sp_printfact_temp reads. Those procedures take no
                // parameters, so what they return depends on server-side state rather than on
                // arguments passed from here.
                main.printfact(Convert.ToInt32(txt17.Text), 0, 2, 5, this, Convert.ToInt32(tb_FishNo.Text), this.shashtrak, vpoem);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "تنظيم پارامترهاي ادي كست واشتراك و شماره فاكتور و نوشتن اطلاعات در جداول مربوط به چاپ";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            DataSet ds_prnt1 = new DataSet();
            DataSet ds_prnt2 = new DataSet();
            DataSet ds_prnt3 = new DataSet();
            DataSet ds_prnt4 = new DataSet();
            ds_prnt1.Clear();
            // All four commands share sqlConnection1. It is opened once before the first fill and
            // closed after the last fill, or in whichever catch block handles a failure.
            SqlConnection sqlConnection1 = new SqlConnection();
            SqlCommand cmd1 = sqlConnection1.CreateCommand();
            SqlCommand cmd2 = sqlConnection1.CreateCommand();
            SqlCommand cmd3 = sqlConnection1.CreateCommand();
            SqlCommand cmd4 = sqlConnection1.CreateCommand();
            try
            {
                sqlConnection1.ConnectionString = mainclass.ConString;
                cmd1.CommandText = "sp_printfact_temp";
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.Connection = sqlConnection1;
                sqlConnection1.Open();
                SqlDataAdapter dataAdapter1 = new SqlDataAdapter(cmd1);
                dataAdapter1.Fill(ds_prnt1);
            }
            catch (Exception ex)
            {
                sqlConnection1.Close();
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات فاكتور از جداول تمپ";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }

            try
            {

                // Despite the numbering, cmd4 with sp_printfact_temp_printer1 fills ds_prnt2,
                // which feeds the second run of stireport. cmd2 fills ds_prnt3 for stireport2, and
                // cmd3 fills ds_prnt4 for stireport3.
                cmd4.CommandText = "sp_printfact_temp_printer1";
                cmd4.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter dataAdapter4 = new SqlDataAdapter(cmd4);
                dataAdapter4.Fill(ds_prnt2);
            }
            catch (Exception ex)
            {
                sqlConnection1.Close();
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات فاكتوردوم از جداول تمپ";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,f3()", ex.Message, "");
                return;
            }
            try
            {

                cmd2.CommandText = "sp_printfact_temp_printer2";
                cmd2.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter dataAdapter2 = new SqlDataAdapter(cmd2);
                dataAdapter2.Fill(ds_prnt3);
            }
            catch (Exception ex)
            {
                sqlConnection1.Close();
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات فاكتوردوم از جداول تمپ";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,f3()", ex.Message, "");
                return;
            }
            try
            {

                cmd3.CommandText = "sp_printfact_temp_printer3";
                cmd3.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter dataAdapter3 = new SqlDataAdapter(cmd3);
                dataAdapter3.Fill(ds_prnt4);
                // The connection is closed here only on success; each catch above closes it on its
                // own path.
                sqlConnection1.Close();
            }
            catch (Exception ex)
            {
                sqlConnection1.Close();
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "خواندن اطلاعات فاكتور از جداول تمپ";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Even with an empty if body, this block still aborts printing when ds_prnt1 has
                // fewer than three tables or its third table has no rows, because indexing throws
                // and the catch returns.
                decimal tot1, tot2, tot3;
                tot1 = main.sum_factor(idcast);
                tot2 = 0;
                tot3 = 0;
                tot2 = Convert.ToDecimal(ds_prnt1.Tables[2].Rows[0]["totf"].ToString());
                tot3 = Convert.ToDecimal(ds_prnt1.Tables[2].Rows[0]["takh"].ToString());
                tot3 = 0;
                // The values are compared with a tolerance of 20. Example: tot1=1000, tot2=985 and
                // tot3=0 give a difference of 15, which stays inside the tolerance.
                if (Math.Abs(tot1 - tot2 - tot3) > 20)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "بررسی جمع فاکتور";
                block = 75;

                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }

            // mm records the last stage reached inside the printing block. The catch shows it, so
            // a 3 means Print on the first report threw, and a 14 means rendering stireport2 with
            // ds_prnt3 threw.
            Int32 mm = 0;
            try
            {
                if (io > 0)
                {
                    mm = 1;
                    objstimal.stireport.RegData(ds_prnt1);
                    mm = 2;
                    // page_size is read again here, and printnumber1 sets Copies. Print below also
                    // receives io as its copy argument.
                    DataTable dtsize1 = mainclass.page_size();
                    objstimal.stireport.PrinterSettings.Copies = Convert.ToInt32(dtsize1.Rows[0]["printnumber1"]);
                    // With usepagename set to 1, the code searches the paper sizes of printer
                    // printernam1 for a name equal to pagename and applies its kind, width and
                    // height to page 0. If nothing matches, the page keeps its design size; if
                    // several match, the last one wins.
                    if (Convert.ToInt32(dtsize1.Rows[0]["usepagename"].ToString()) == 1)
                    {

                        PrinterSettings ps = new PrinterSettings();
                        ps.PrinterName = Convert.ToString(dtsize1.Rows[0]["printernam1"]);
                        string kindprnt = Convert.ToString(dtsize1.Rows[0]["pagename"]);
                        foreach (PaperSize paperSize in ps.PaperSizes)
                        {

                            if (paperSize.PaperName == kindprnt)
                            {
                                objstimal.stireport.Pages[0].PaperSize = paperSize.Kind;
                                objstimal.stireport.Pages[0].Width = (double)paperSize.Width;
                                objstimal.stireport.Pages[0].Height = (double)paperSize.Height;
                            }
                        }
                    }


                    // The report is rendered before either Print or Show, so both use the page
                    // settings applied above.
                    objstimal.stireport.Render(false);
                    // A nonzero shift_print opens a preview instead of printing. It is then reset
                    // to 0, so the next receipt prints directly.
                    if (shift_print == 0)
                    {
                        mm = 3;
                        objstimal.stireport.Print(false, io);
                    }
                    else
                    {
                        mm = 4;
                        objstimal.stireport.Show();
                        mm = 5;
                        shift_print = 0;
                    }
                }
                mm = 6;
                // When the goods printer is active, stireport runs a second time with ds_prnt2 and
                // the same io copies. It is skipped if the first table of ds_prnt2 has no rows.
                if (io > 0)
                {
                    //if printer kala
                    if (globalvariables.active_printer_kala != 0)
                    {
                        if (ds_prnt2.Tables[0].Rows.Count > 0)
                        {
                            mm = 7;
                            objstimal.stireport.RegData(ds_prnt2);
                            mm = 8;
                            objstimal.stireport.Render(false);
                            mm = 9;
                            objstimal.stireport.Print(false, io);
                        }
                    }
                }
                // When the goods printer is off, the second printer prints the full receipt data
                // (ds_prnt1). When it is on, the second printer prints ds_prnt3, and only if that
                // dataset has rows.
                if (i2 > 0)
                {
                    if (globalvariables.active_printer_kala == 0)
                    {
                        mm = 10;
                        objstimal.stireport2.RegData(ds_prnt1);
                        mm = 11;
                        objstimal.stireport2.Render(false);
                        mm = 12;
                        objstimal.stireport2.Print(false, i2);
                    }
                    else
                    {
                        if (ds_prnt3.Tables[0].Rows.Count > 0)
                        {
                            mm = 13;
                            objstimal.stireport2.RegData(ds_prnt3);
                            mm = 14;
                            objstimal.stireport2.Render(false);
                            mm = 15;
                            objstimal.stireport2.Print(false, i2);
                        }
                    }
                }
                // The third printer follows the same rule as the second, using stireport3 and
                // ds_prnt4.
                if (i3 > 0)
                {
                    if (globalvariables.active_printer_kala == 0)
                    {
                        mm = 16;
                        objstimal.stireport3.RegData(ds_prnt1);
                        mm = 17;
                        objstimal.stireport3.Render(false);
                        mm = 18;
                        objstimal.stireport3.Print(false, i3);
                    }
                    else
                    {
                        if (ds_prnt4.Tables[0].Rows.Count > 0)
                        {
                            mm = 19;
                            objstimal.stireport3.RegData(ds_prnt4);
                            mm = 20;
                            objstimal.stireport3.Render(false);
                            mm = 21;
                            objstimal.stireport3.Print(false, i3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The stage number is shown first, so the message that follows can be tied to the
                // step that failed.
                MessageBox.Show(mm.ToString(), "cyvelin");
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "ارسال اطلاعات به كلاس شيي استيمال و چاپ فاكتور با توجه به چاپ با پرينتر اول ودوم وسوم";
                block = 75;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                // Focus returns to the form after printing or preview; any error from this step is
                // ignored.
                this.Focus();
            }
            catch (Exception)
            {
            }


            try
            {
                // st=8 with the receipt number runs only after every earlier step has returned
                // without error. A SqlException is logged and the method continues; any other
                // exception returns before the grid is recolored.
                st = 8;
                p1 = Convert.ToInt32(tb_FishNo.Text.Trim());
                con.Open();
                SqlCommand cmd = con.CreateCommand();
                cmd.CommandText = "b1_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@fishno", p1);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                run_sp.set_exception_log(this.Name, "b1_sp", ex.Message, "8");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "آپ ديت اطلاعات جدول اي دي كست ت ام پي و نوشتن انجام دستور چاپ";
                block = 76;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "b1_sp,st=8", ex.Message, "");
                return;
            }
            finally
            {
                con.Close();
            }
            try
            {
                // The goods grid turns pink as a visible sign that the print sequence reached its
                // end.
                dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "صورتی كردن ليست كالاهاي فيش";
                block = 77;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Returns the PaperName of every paper size known to the named printer. These are the same
        /// names that print_factor compares with the pagename setting.
        /// </summary>
        System.Collections.ArrayList GetPaperSources(string pname)
        {
            ArrayList sources = new ArrayList();
            PrinterSettings printerSettings = new PrinterSettings();
            printerSettings.PrinterName = pname;
            foreach (PaperSize paperSize in printerSettings.PaperSizes)
            {
                string s = paperSize.PaperName;
                sources.Add(s);
            }

            return sources;
        }


        /// <summary>
        /// If a sync task exists, the UI thread blocks until it finishes; a task that has already
        /// completed returns at once. Otherwise snd is created on first use, sync_listkala_kasbkol
        /// runs synchronously, and sync_prm_after_tafseli starts on a background task.
        /// </summary>
        private void timer_sync_prc_tafseal_user_Tick(object sender, EventArgs e)
        {
            if (taskrunsync_idcasttmp != null)
            {
                taskrunsync_idcasttmp.Wait();

            }
            else
            {
                if (snd == null)
                    snd = new sync_with_server();
                snd.sync_listkala_kasbkol(globalvariables.shomareh_sandogh);
                taskrunsync_idcasttmp = new System.Threading.Tasks.Task
                    (new Action(snd.sync_prm_after_tafseli));
                taskrunsync_idcasttmp.Start();
            }
        }

        /// <summary>
        /// Each tick adds trace lines through snd.add_to_t2. Nothing else happens until snd.is_comp
        /// becomes true.
        /// </summary>
        private void timer5_Tick(object sender, EventArgs e)
        {
            snd.add_to_t2("چک استیت کالا");
            snd.add_to_t2("is_comp");
            snd.add_to_t2(snd.is_comp.ToString());
            if (snd.is_comp == true)
            {
                if (snd.res_all == true)
                {
                    // TimeOfDay.ToString() begins with hh:mm:ss, so Substring(0, 8) keeps just
                    // that part. For example, "14:05:09.1234567" becomes "14:05:09".
                    lable_web_stut.Text = "بروزرسانی کالا و حسابها و کاربرها انجام شد  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
                }
                else
                {
                    lable_web_stut.Text = "مشکل در بروز رسانی کالا و حسابها و کاربرها  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8) + "  مشاهده خطا در اکسپشن لاگ ";
                }
                // Checked after the success or failure text, so an unreachable server overwrites
                // either message.
                if (snd.server_is_ok == false)
                {
                    lable_web_stut.Text = "سرور در دسترس نیست  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
                }
                // zarib_snc counts ticks that found is_comp true, and the test is for exact
                // equality. Example: with a threshold of 3, ticks 1 and 2 re-enable
                // timer_sync_prc_tafseal_user, and tick 3 starts the partial send.
                zarib_snc++;
                if (_zarib_snc_prc_to_idcasttmp == zarib_snc)
                {
                    // A get_is_client result of 0 returns before any task is created.
                    if (snd.get_is_client() == 0)
                    {
                        return;
                    }


                    // This replaces taskrunsync_idcasttmp, so the next timer_sync_prc_tafseal_user
                    // tick waits on this send instead of starting a new sync.
                    taskrunsync_idcasttmp = new System.Threading.Tasks.Task
                    (new Action(snd.send_partial_idcasttmp));
                    taskrunsync_idcasttmp.Start();
                }
                else
                    timer_sync_prc_tafseal_user.Enabled = true;
            }
        }

        private void timer_chk_sstate_sync_idcasttmp_Tick(object sender, EventArgs e)
        {
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Standard form disposal: the components container is disposed only for an explicit
        /// dispose, and the base Form always runs its own disposal last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
