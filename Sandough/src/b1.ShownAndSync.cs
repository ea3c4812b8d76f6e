/*
 * Runs the startup sequence of the b1 form and drives a chain of timers that keep a background
 * sync going. When the form is first shown, b1_Shown runs a fixed series of guarded steps. Each
 * step reads a stored procedure through run_sp or a direct SqlCommand and fills text boxes and
 * form fields. Later steps parse text boxes written by earlier ones (txt17, tb_FishNo, tb_factor),
 * so the steps must keep their order. Two timers take turns: timer_sync_prc_tafseal_user starts a
 * sync Task and enables timer_chk_state_sync_prc, which polls snd.is_comp and every few rounds
 * hands over to the idcasttmp send and its own check timer. The rest wires on-screen buttons to
 * the goods grid, a courier assignment and a price dialog.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.SqlClient;
using Sandough.Forms;

namespace Sandough
{
	public partial class b1 : Form
	{
		/// <summary>
		/// Each step's catch shows the message, reports a block code (100 to 113, or 415) through
		/// msg.ok and writes run_sp.set_exception_log. Blocks 100 and 101 to 111 end with return or
		/// allowed_quit. Blocks 110, 112, 113 and 415 only report, and the sequence goes on.
		/// </summary>
		private void b1_Shown(object sender, EventArgs e)
		{
            // This connection is used only by the step 9 query further down, and that step's
            // finally closes it.
            SqlConnection mycon = new SqlConnection(mainclass.ConString);
            int ggg = 0;
            int x;
            int factor;
            int result; 
            DataTable mydt = new DataTable();
            DataTable mydt2 = new DataTable();
            DataTable mydt44 = new DataTable();
            try
            {
                // Leaving is asked for only when cup200 is false. An exception here returns at
                // once, so none of the later steps run.
                if (globalvariables.cup200==false )
                {
                    allowed_quit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"cyvelin");
                addtext = "بررسي دسترسي اجازه ورود";
                block = 100;
                msg.ok(block,addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                st = 1;
                // Step 1 reads a settings row. The fields idmainmatch, farsisaz, tarazo and
                // auto_new_fish all come from its first row.
                mydt = run_sp.b1_sp(st, 0);
                if (mydt.Rows.Count == 0)
                {
                    MessageBox.Show("ركورد جدول لوكال مچ وجود ندارد بلوك 100");
                    allowed_quit();
                }
                
                // The account number is idmainmatch plus one. For example, idmainmatch 4 puts "5"
                // in both txt17 and tb_eshtrak, and later steps parse it back from there.
                txt17.Text = (Convert.ToInt32(mydt.Rows[0]["idmainmatch"]) + 1).ToString();
                tb_eshtrak.Text = txt17.Text; // اختصاص شماره درافت صندوق

                globalvariables.farsi = Convert.ToInt32(mydt.Rows[0]["farsisaz"]);
                globalvariables.tarazoo = Convert.ToInt32(mydt.Rows[0]["tarazo"]);

                globalvariables.auto_fish= Convert.ToInt32(mydt.Rows[0]["auto_new_fish"]);

                x = Convert.ToInt32(tb_eshtrak.Text.ToString()); //شماره اشتراک تعیین شده جهت انتقال افت به حساب باقیمانده صندوقها
                // The limit applies to the incremented value. An idmainmatch of 20 gives 21, which
                // is over 20, so allowed_quit is called.
                if (x > 20)
                {
                    MessageBox.Show("عدد وارد شده در جدول لوكال مچ جهت كاربر پايه سيستم بزرگتر از 20 است");
                    allowed_quit();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"cyvelin");
                addtext = "خواندن كد حساب صندوق از جدول لوكال مچ و تنظيم تكس باكس شماره حساب";
                block = 101;
                msg.ok(block,addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            try
            {
                tb_pricestut.Text = "1";
                st = 2;
                result = Convert.ToInt32(txt17.Text);
                // Step 2 looks up the account number from txt17 and shows the nam column of the
                // first row. An empty result throws on Rows[0] and is reported as block 102.
                mydt = run_sp.b1_sp(st, result);
                tb_21.Text = mydt.Rows[0]["nam"].ToString();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"cyvelin");
                addtext = "خواندن نام حساب صندوق از جدول تفصيل و تنظيم تكس باكس شماره حساب";
                block = 102;
                msg.ok(block,addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }        
            //==========يوزر جاري
            try
            {
                // Refreshes the goods list before the current user name is shown; a failure in
                // either is reported as block 103.
                Refresh_DG_Selected();

                lblUser.Text = globalvariables.curusernam;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "رفرش ليست كالا وپر كردن تكس باكس نام كاربر جاري";
                block = 103;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }

            
            //تابع يافتن بزرگترين شماره فيشش
            st = 3;
            try
            {
                result = Convert.ToInt32(txt17.Text);
                // b1_sp3 returns an int, and -1 means the call failed. In that case the handler
                // shows a message and returns, which skips every later step, including the timer
                // start and the focus calls.
                ggg = run_sp.b1_sp3(st,result);
                // aa keeps this largest fish number, because step 7 below passes it as its input.
                aa = ggg;
                if (aa == -1)
                {
                    MessageBox.Show("ايراد در اجراي b1_sp3");
                    return;
                }
                
                tb_FishNo.Text = aa.ToString();
                // Nz turns an empty trimmed text into "0" before parsing. fishnonumbsform holds
                // this number for use outside this method.
                fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"cyvelin");
                addtext = "يافتن بزرگترين شماره فيش";
                block = 105;
                msg.ok(block,addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            try
            {
                // Step 9 calls b1_sp directly with only @st and writes the first cell of the first
                // row to lblSandogh. If tb_FishNo is not numeric, the parse throws first and the
                // step is reported as block 106.
                st = 9;
                factor = Convert.ToInt32(tb_FishNo.Text.Trim());
                mycon.Open();
                SqlCommand mycom = mycon.CreateCommand();
                mycom.CommandText = "b1_sp";
                mycom.CommandType = System.Data.CommandType.StoredProcedure;
                mycom.Parameters.AddWithValue("@st", st);
                SqlDataAdapter myadp = new SqlDataAdapter(mycom);
                myadp.Fill(mydt44);
                {
                    lblSandogh.Text = mydt44.Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"cyvelin");
                addtext = "تنظيم نام حساب فعال صندوق";
                block = 106;
                msg.ok(block,addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            finally
            {
                // Closes the connection whether the fill succeeded or threw.
                mycon.Close();
            }

                    decimal fish = 0;
                    // =======يافتن بزرك ترين شماره فاكتور برا ي اين كامپيوتر
                    try
                    {
                        st = 7;
                        // Step 7 takes the fish number found in step 3, through aa, as its input
                        // and returns the largest factor number for this computer. It uses the
                        // same -1 failure value as step 3.
                        result = aa;
                        ggg = run_sp.b1_sp3(st, result);
                        aa = ggg;

                        if (aa == -1)
                        {
                            MessageBox.Show("ايراد در اجراي b1_sp3");
                            return;
                        }
                        fish = (decimal)aa;
                        tb_factor.Text = fish.ToString();
                        // tnff2numbsform keeps the factor number as an int after it has been shown
                        // in tb_factor.
                        tnff2numbsform = Convert.ToInt32(tb_factor.Text);//این فیش برای نمایش شماره فیش بعدی در نامب فرم می باشد
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message,"cyvelin");
                        addtext = "يافتن بزرگترين شماره فاكتور اين كامپيوتر";
                        block = 107;
                        msg.ok(block,addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        allowed_quit();
                    }
                    try
                    {
                        st = 5;              //تابع يافتن شماره فيش مورد قبول
                        factor = Convert.ToInt32(tb_factor.Text.Trim());
                        result = Convert.ToInt32(txt17.Text.Trim());
                        // Step 5 looks up the fish matching this factor and account. It overwrites
                        // the tb_FishNo value set in step 3.
                        mydt = run_sp.b1_sp2(st,factor,result);
                        if (mydt.Rows.Count == 0)
                        {
                            // With no matching row the fish number becomes 0. Otherwise the idtmp
                            // column of the first row is used, so fishnonumbsform always follows
                            // the final text.
                            tb_FishNo.Text = "0";
                            fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                        }
                        else
                        {
                            tb_FishNo.Text = mydt.Rows[0]["idtmp"].ToString();
                            fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message,"cyvelin");
                        addtext = "يافتن شماره فيش مرتبط با فاكتور جاري";
                        block = 108;
                        msg.ok(block,addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        allowed_quit();
                    }
                    try
                    {
                        st = 6;
                        result = 1;
                        // Step 6 passes 1 and shows idcastanbar, the warehouse account, from the
                        // first row.
                        mydt = run_sp.b1_sp(st, result);
                        tb_idcastanbar.Text = mydt.Rows[0]["idcastanbar"].ToString();

                        txtcureentanbar.Text = "1";
                       

                        // txtcureentanbar was just set to "1". txtNS becomes "1" when IsNumeric
                        // accepts that text, and the next check turns it back to "0" whenever
                        // nag_foroosh is false.
                        if (mainclass.IsNumeric(txtcureentanbar.Text,"",0,0))
                        {
                            txtNS.Text = "1";
                        }
                        if (globalvariables.nag_foroosh == false || txtcureentanbar.Text != "1")
                        {
                            txtNS.Text = "0";
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message,"cyvelin");
                        addtext = "يافتن شماره حساب انبار";
                        block = 109;
                        msg.ok(block,addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        allowed_quit();
                    }
                    try //پر کردن تحویل   کننده
                    {
                        // firstOpen is set to 1 before the combo is bound. Step 15 fills the
                        // courier list.
                        firstOpen = 1;
                        mydt2 = run_sp.b1_sp(15, 0);
                        // The combo is bound only when rows come back, but in every case nothing
                        // is left selected, because SelectedIndex is set to -1. A failure here is
                        // only reported, and startup continues.
                        if (mydt2.Rows.Count > 0)
                        {
                            cmb_pakhshnam.DataSource = mydt2;
                            cmb_pakhshnam.DisplayMember = "nam";
                            cmb_pakhshnam.ValueMember = "id";

                        }

                        cmb_pakhshnam.SelectedIndex = -1;
                    }
                    catch (Exception ex)
                    {
                    MessageBox.Show(ex.Message,"cyvelin");
                        addtext = "پر كردن ليست پيكها";
                        block = 110;
                        msg.ok(block,addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    try
                    {
                        // The current user's smallest and largest ids go through Convert.ToString,
                        // then Nz with "0", then Int64. A null or empty result therefore becomes
                        // 0.
                        minidcasttmp = Convert.ToInt64(mainclass.Nz(Convert.ToString(run_sp.min_id(globalvariables.curuserid)), "0"));
                        maxidcasttmp = Convert.ToInt64(mainclass.Nz(Convert.ToString(run_sp.max_id(globalvariables.curuserid)), "0"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message,"cyvelin");
                        addtext = "تنظيم بزرگترين وكوچكترين شماره فيش ";
                        block = 111;
                        msg.ok(block,addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        allowed_quit();
                    }
                    try
                    {
                        // Starts timer_search_prc at 100 ms to load the goods list after the form
                        // has appeared.
                        timer_search_prc.Interval = 100;
                        timer_search_prc.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "cyvelin");
                        addtext = "فعال كردن تايمر بارگزاري ليست كالا";
                        block = 112;
                        msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    
                    try
                    {
                        objstimal.load_report();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "cyvelin");
                        addtext = "بارگزاري شيي چاپ  فاكتور";
                        block = 113;
                        msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    try
                    {
                        
                        // Builds the numbs form with this form as its argument and keeps it in F.
                        numbs N = new numbs(this);
                        F = N;
                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "cyvelin");
                        addtext = " ايجاد فرم نامب";
                        block = 415;
                        msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    this.Focus();

                    // Gives focus to the goods grid last, after all the steps above have finished.
                    dg_Allgoods.Focus();  // فوکوس بگیرد تا اینکه بتوان بلافاصله از کیبورد استفاده کرد و کالا خواند
		}
		/// <summary>
		/// Each on-screen key button first focuses dg_Allgoods, because SendKeys delivers
		/// keystrokes to whichever control has focus.
		/// </summary>
		private void bt_arrow_left_Click(object sender, EventArgs e)
		{
			dg_Allgoods.Focus();
			System.Windows.Forms.SendKeys.Send("{Left}");
		}
		private void bt_ctrl_Click(object sender, EventArgs e)
		{
			dg_Allgoods.Focus();
			// In SendKeys syntax, "^" is the Ctrl prefix.
			System.Windows.Forms.SendKeys.Send("^");
		}
		private void button5_Click(object sender, EventArgs e)
		{
			dg_Allgoods.Focus();
			System.Windows.Forms.SendKeys.Send("{Enter}");
		}
		private void bt_ch_price_Click(object sender, EventArgs e)
		{
			dg_Allgoods.Focus();
			System.Windows.Forms.SendKeys.Send("{F2}");
		}
		
		
		
		/// <summary>
		/// Reloads hot_kala from hot_kala_sp, using the first result table. The control's height
		/// follows the form: a form 1000 pixels tall gives 460. CommandTimeout on SqlCommand is in
		/// seconds.
		/// </summary>
		private void refrsh_hot_kala()
		{
            SqlConnection mycon = new SqlConnection(mainclass.ConString);
            SqlCommand mycom =new SqlCommand();
            DataSet mydt = new DataSet();
            
            mycom.Connection = mycon;
            mycom.CommandType = System.Data.CommandType.StoredProcedure;
            mycom.CommandTimeout = 15000;
            mycom.CommandText = "hot_kala_sp";
            try
            {
                mycon.Open();
                
                SqlDataAdapter myadp = new SqlDataAdapter(mycom);
                myadp.Fill(mydt);
                hot_kala.dt = mydt.Tables[0];
                hot_kala.wp = 390;
                hot_kala.hp = this.Height - 540;
                hot_kala.refrsh_c();
            }
            catch (SqlException er)
            {
                MessageBox.Show(er.Message);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            finally
            {
                mycon.Close();
            }
		}
		private void roundedButton1_Click(object sender, EventArgs e)
		{
            // Entry is refused only when both cup(00223) and chk_cart() are false. The literal
            // 00223 is the decimal 223, since C# has no octal literals.
            if (main.cup(00223) == false && main.chk_cart() == false)
            {
                MessageBox.Show("شما مجوز ورود به اين قسمت را نداريد");
                return;
            }
            // A negative Row means no current grid row, so there is no mainid to read.
            if (dg_Allgoods.Row < 0)
            {
                return;
            }
            
            // The mainid cell of the current row is parsed to an int and passed to
            // frm_price_masraf. The dialog opens modally, owned by this form and centered on it.
            int maincode=Convert.ToInt32(dg_Allgoods.GetRow().Cells["mainid"].Value.ToString() );
            frm_price_masraf frm = new frm_price_masraf(maincode);
            frm.Owner = this;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();

		}



        /// <summary>
        /// Polls snd until its sync Task reports completion, writing trace lines through add_to_t2
        /// on every tick. Once is_comp is true, it stops itself and sets the status label from
        /// resall. If server_is_ok is false, that message replaces the status.
        /// </summary>
        private void timer_chk_state_sync_prc_Tick(object sender, EventArgs e)
        {
            /////////////چک استیت کالا
            snd.add_to_t2("چک استیت کالا");
            snd.add_to_t2("is_comp");
            snd.add_to_t2(snd.is_comp.ToString());
            if (snd.is_comp)
            {
                timer_chk_state_sync_prc.Enabled = false;
                if (snd.resall == true)
                {
                    // TimeOfDay.ToString() gives text such as "14:05:09.1234567", and Substring(0,
                    // 8) keeps "14:05:09".
                    lable_web_stut.Text = "بروزرسانی کالا و حسابها و کاربرها انجام شد  --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8);
                }
                else
                {
                 lable_web_stut.Text = "مشکل در بروز رسانی کالا و حسابها و کاربرها  --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8)+"  مشاهده خطا در اکسپشن لاگ ";
                }

                if (snd.server_is_ok == false)
                { lable_web_stut.Text = "سرور در دسترس نیست  --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8); }
                 
                // zarib_snc counts the completed sync rounds. For example, if
                // _zarib_snc_prc_to_idcasttmp is 3, the third round starts the idcasttmp send, and
                // every other round re-enables the tafseal timer.
                zarib_snc = zarib_snc + 1;
                if (_zarib_snc_prc_to_idcasttmp == zarib_snc)
                {
                    // When get_is_client() returns 0, this method returns without enabling either
                    // timer.
                    if (snd.get_is_client() == 0)
                    {
                        return;
                    }
                    // The Task is created cold and then started, so send_partial_idcasttmp runs on
                    // the thread pool while timer_chk_state_sync_idcasttmp watches for it to
                    // finish.
                    taskrunsync_idcasttmp = new Task(snd.send_partial_idcasttmp);
                    taskrunsync_idcasttmp.Start();
                    timer_chk_state_sync_idcasttmp.Enabled = true;
                }
                else //چطور چک استیت کالا بالا اومده است پس تفصیل کاربران ارسال شوند
                    {
                        timer_sync_prc_tafseal_user.Enabled = true;
                    }

            }
        }

        /// <summary>
        /// Disables itself first so that each enable starts exactly one sync Task. It then hands
        /// over to timer_chk_state_sync_prc to wait for completion.
        /// </summary>
        private void timer_sync_prc_tafseal_user_Tick(object sender, EventArgs e)
        {

            timer_sync_prc_tafseal_user.Enabled = false;
            lable_web_stut.Text = "شروع بروز رسانی-- ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8);
            // Refresh and DoEvents paint the start message before the background Task is started.
            lable_web_stut.Refresh();
            Application.DoEvents();
            taskrunsync_prc = new Task(snd.run_sync_prc_tafsseal_user_lasttot);
            snd.add_to_t2(" timer_sync_prc_tafseal_user");
            taskrunsync_prc.Start();

            timer_chk_state_sync_prc.Enabled = true;
        }

        /// <summary>
        /// Only switches itself off, so each enable gives at most one tick.
        /// </summary>
        private void timer_disable_web_before_Tick(object sender, EventArgs e)
        {
            timer_disable_web_before.Enabled = false;
        }

        /// <summary>
        /// Waits for the idcasttmp send Task in the same way. On completion it stops itself,
        /// re-enables the tafseal sync timer and resets the round counter.
        /// </summary>
        private void timer_chk_state_sync_idcasttmp_Tick(object sender, EventArgs e)
        {
            snd.add_to_t2("timer_chk_sstate_sync_idcasttmp ");
            snd.add_to_t2("is_comp ");
            snd.add_to_t2(snd.is_comp.ToString());
            if (snd.is_comp)
            {
                
                timer_chk_state_sync_idcasttmp.Enabled = false;
                timer_sync_prc_tafseal_user.Enabled = true;
                // The counter is reset and the tafseal timer re-enabled before the flag check, so
                // the sync cycle keeps running even when no fish data is sent.
                zarib_snc = 0;
                if (snd.get_sync_idcasttmp_flag() == 0)
                {
                    return;//در صورتی که کلاینت نباشد فیش ها ارسال نمی شود
                }
                // The label reports resall, and an unreachable server overrides that message, as
                // in the product sync check.
                if (snd.resall == true)
                {
                    lable_web_stut.Text = "بروزرسانی ارسال فیشها انجام شد  --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8);
                }
                else
                {
                    lable_web_stut.Text = "مشکل در بروز رسانی ارسال فیشها --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8) + "  مشاهده خطا در اکسپشن لاگ ";
                }

                if (snd.server_is_ok == false)
                { 
                    lable_web_stut.Text = "سرور در دسترس نیست  --ساعت" + (System.DateTime.Now.TimeOfDay.ToString()).Substring(0, 8); 
                }
                 
                 zarib_snc = 0;
                 timer_sync_prc_tafseal_user.Enabled = true;
            }
        }

		private void bt_keyboard_Click(object sender, EventArgs e)
		{

			// The keyboard's row in tlp_keyboard_grids counts as hidden when its height is 0.
			int invisible_row = tlp_keyboard_grids.GetRow(keybord3451); //صفحه کلید ر ه مخفی می کند
			if (tlp_keyboard_grids.RowStyles[invisible_row].Height==0)//اگر صفحه کلید مخفی است
			{
                // Showing the keyboard sets the row to 40 and focuses the grid, so the on-screen
                // keys act on it right away. Hiding it sets the row back to 0.
                tlp_keyboard_grids.RowStyles[invisible_row].Height =40;
                dg_Allgoods.Focus();
			}
			else // اگر صفحه کلید مخفی نیست
			{
			    tlp_keyboard_grids.RowStyles[invisible_row].Height =0;
			}
		}
        /// <summary>
        /// Reads the courier name for the current fish number with st 3 and shows the nam column of
        /// the first row. When no row comes back, tb_nam_pike keeps its previous text.
        /// </summary>
        private void refresh_nam_paik()
        {
            DataSet mydt = new DataSet();
            SqlConnection mycon = new SqlConnection(mainclass.ConString);
            SqlCommand mycom = new SqlCommand();

            mycom.Connection = mycon;
            mycom.CommandType = System.Data.CommandType.StoredProcedure;
            mycom.CommandTimeout = 15000;
            mycom.CommandText = "mamorpakhsh_sp";
            try
            {
                mycon.Open();
                mycom.Parameters.AddWithValue("@st", 3);
                // The raw tb_FishNo text is sent here, without removing commas.
                mycom.Parameters.AddWithValue("fishno", tb_FishNo.Text);
                SqlDataAdapter myadp = new SqlDataAdapter(mycom);
                myadp.Fill(mydt);
                if (mydt.Tables[0].Rows.Count > 0)
                {
                    tb_nam_pike.Text = mydt.Tables[0].Rows[0]["nam"].ToString();
                }

            }
            catch (SqlException er)
            {
                MessageBox.Show(er.Message);
                MessageBox.Show("خطا در خواندن نام پیک");
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                MessageBox.Show("خطا در خواندن نام پیک");
            }
            finally
            {
                mycon.Close();
            }
        }

        /// <summary>
        /// Opens the courier picker modally. Only an OK result saves the chosen courier id against
        /// the current fish.
        /// </summary>
        private void bt_mamor_pakhsh_Click(object sender, EventArgs e)
        {
            frm_mamor_pakhsh frm = new frm_mamor_pakhsh();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                SqlConnection mycon = new SqlConnection(mainclass.ConString);
                SqlCommand mycom = new SqlCommand();
                DataSet mydt = new DataSet();

                mycom.Connection = mycon;
                mycom.CommandType = System.Data.CommandType.StoredProcedure;
                mycom.CommandTimeout = 15000;
                mycom.CommandText = "mamorpakhsh_sp";
                try
                {
                    mycon.Open();
                    mycom.Parameters.AddWithValue("@st", 2);
                    // Thousands separators are removed before the fish number is sent, so "1,250"
                    // is sent as "1250".
                    mycom.Parameters.AddWithValue("@fishno", tb_FishNo.Text.Replace(",",""));
                    mycom.Parameters.AddWithValue("@idmamor",frm.id);
                    mycom.ExecuteNonQuery();

                }
                catch (SqlException er)
                {
                    MessageBox.Show(er.Message);
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
                finally
                {
                    mycon.Close();
                }
                // Reads the name back from the database after the save, so tb_nam_pike shows what
                // was stored. This runs even when the save threw, because it comes after the
                // finally.
                refresh_nam_paik();
            }

        }

        /// <summary>
        /// Disposes the designer's components container only when disposing is true, then lets the
        /// base Form release the rest.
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
