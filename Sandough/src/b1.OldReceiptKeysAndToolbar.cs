/*
 * Handles keys and toolbar actions on the b1 sales form. The Delete and Enter keys remove or edit
 * lines of the current receipt in dg_SelectedGoods. Startup loads the cash account, receipt,
 * invoice and warehouse numbers and the courier list. Leaving the paid-amount box recalculates the
 * remainder, and selecting a good in dg_Allgoods shows its barcode and price. Most database work
 * goes through the stored procedure b1_sp, selected by the form field st, either on a local
 * SqlConnection or through run_sp helpers. FrmMain_Shown fills tb_FishNo, fishnonumbsform and
 * txt17, which the Delete and Enter handlers read later, so those handlers depend on startup
 * having succeeded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data;

namespace Sandough
{
    public partial class b1 : Form
    {
        //----------------------------------------
        private void dg_SelectedGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete branch reads these values from the current row before
            // Refresh_DG_Selected rebinds the grid, so the later Deletekala call uses the row the
            // user pressed Delete on rather than whatever row is current after the refresh.
            decimal cod = 0;
            int numb = 0;
            decimal idprctmp = 0;
            object itemprice = null;
            // One connection object serves the whole handler. It is opened and closed again around
            // each query block, which SqlConnection permits once it has been closed.
            SqlConnection cn = new SqlConnection(mainclass.ConString);

            // Pause clears any column sorting applied to the receipt grid. The key still reaches
            // the if/else chain below, so on an empty grid it also moves focus to dg_Allgoods.
            if (e.KeyCode == Keys.Pause)
            {//حذف سرتهاي موجود در ليست كالاهاي فيش
                try
                { //-حذف سرتهاي موجودردجدول كالاهاي فيش
                    int x = dg_SelectedGoods.RootTable.SortKeys.Count;
                    // Sort keys are removed from the last index down, so each RemoveAt leaves the
                    // indices still to be visited unchanged.
                    for (int k = x - 1; k >= 0; k--)
                    {
                        dg_SelectedGoods.RootTable.SortKeys.RemoveAt(k);
                    }
                    dg_SelectedGoods.ResetComponentSettings();
                    dg_SelectedGoods.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    // In every catch of this file, block holds the step code shown by msg.ok and
                    // addtext holds the description of the step that failed. Each section sets its
                    // own pair before reporting.
                    addtext = "حذف سرتهاي موجود در ليست كالاهاي فيش";
                    block = 89;
                    msg.ok(block, addtext);

                    // The location argument is "no_sp,timer1_Tick()" in almost every catch here.
                    // Log entries from different handlers therefore differ only in form name and
                    // exception text, not in block.
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }
            }
            //-------------------

            if (e.KeyCode == Keys.Delete)
            {//حذف كالا از فيش
                try
                {
                    //------------tedad satr moojood dar list dg_selected
                    if (dg_SelectedGoods.RowCount == 0)
                    {
                        // An empty receipt has nothing to delete. The amount-due box is greyed and
                        // focus returns to the goods list.
                        tb_mabpardakht.BackColor = Color.WhiteSmoke;
                        dg_Allgoods.Focus();
                        return;
                    }
                    //-----delete az sp
                    idprctmp = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["idprctmp"].Value);
                    // These cells pass through Convert.ToInt32 before being stored, so a
                    // non-integer numeric value is rounded first and a non-numeric value throws
                    // into the block 90 catch.
                    cod = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["cod"].Value);
                    numb = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["numb"].Value);
                    // The price is kept as the raw cell object. It is converted to int only later,
                    // in the payment balance check.
                    itemprice = dg_SelectedGoods.CurrentRow.Cells["expr1"].Value;
                    // The grid is reloaded from the database before any permission, printing or
                    // payment check. A delete that is refused later still leaves the refreshed
                    // grid on screen.
                    Refresh_DG_Selected();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = "بررسي خالي نبودن ليست كالا در زمان حذف كالا از فيش و دريافت  اي د وكود كالاو تعداد از ليست كالاهاي فيش";
                    block = 90;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }
                //--------baresi moojood boodan taghtire fish dar list b1_Sp2 status=5
                DataTable dt = new DataTable();
                // Step 10 of b1_sp is queried for this receipt. No row stops the delete with a
                // message. A first column equal to 1 lets the delete continue only with permission
                // cup204 or a successful main.chk_cart().
                try
                {
                    // idctmp is not a local, so this assignment also changes the value other
                    // members of the form see. A blank or non-numeric tb_FishNo throws here and is
                    // reported as block 91.
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    st = 10; //baresi ke aayaa fish darhali chap shodan ast ya na benabarin status.soot raa moshakhas mikonad
                    int numbsfacfish = Convert.ToInt32(tb_FishNo.Text.Trim());
                    cn.Open();
                    SqlCommand cmd = cn.CreateCommand();
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", idctmp);
                    SqlDataAdapter adp = new SqlDataAdapter(cmd);
                    dt.Clear();
                    adp.Fill(dt);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط با فيش در ليست ركوردهاي جدول اي دي كست تي ام پي پيدا نشد");
                        return;
                    }
                    // The inner if has no braces. A failed main.chk_cart() returns at once, and
                    // the finally below still closes the connection.
                    if (Convert.ToInt32(dt.Rows[0][0]) == 1 && !globalvariables.cup204)
                        if (!main.chk_cart()) { return; }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = "  بررسي آنكه قبلا اين فيش چاپ شده است يا نه  وبررسي دسترسي 204 و خروج در صورت نياز";
                    block = 91;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }
                finally
                {
                    // ---------
                    cn.Close();
                    //-----------
                }
                //---------baresi dastresi 037 baraye hazf kala az fish
                int del = Convert.ToInt16(globalvariables.del_kala);
                // When del_kala is 0, deleting needs main.chk_cart() to return true, otherwise the
                // handler stops silently. The delete itself runs only when del is exactly 1, so
                // any other non-zero del_kala skips it without a message.
                if (del == 0)
                {
                    if (main.chk_cart())
                    {
                        del = 1;
                    }
                    else
                    {

                        return;
                    }
                }

                //--------checking for existance of any factor for fish---------------

                int d = 0;
                // d records the last step reached. The first message box in the catch shows it, so
                // a failure can be placed between the conversions below.
                try
                {
                    d = 1;
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    d = 2;
                    // A non-zero result from run_sp.chk_fish is subtracted as the amount already
                    // paid on this receipt and triggers the balance check. A zero result skips the
                    // check entirely.
                    int chk_payment = run_sp.chk_fish(idctmp);
                    if (chk_payment != 0)
                    {
                        d = 3;
                        int currentitemprice = Convert.ToInt32(itemprice);
                        d = 4;
                        // The amount due is displayed with thousands separators, so commas are
                        // stripped before parsing. For example, "150,000" becomes 150000.
                        int mabparsoot = Convert.ToInt32(tb_mabpardakht.Text.ToString().Replace(",", ""));

                        d = 5;
                        // Example: due 150000, item price 60000 and paid 100000 give 150000 -
                        // 60000 - 100000 = -10000, so the delete is refused. With paid 80000 the
                        // result is 10000 and the delete goes ahead.
                        int remprice = mabparsoot - currentitemprice - chk_payment;
                        d = 7;
                        if (remprice < 0)
                        {
                            // Answering Yes opens the payments form modally. Either way the
                            // handler returns without deleting, so the user must press Delete
                            // again after adjusting payments.
                            if (System.Windows.Forms.MessageBox.Show("در صورت حذف این ردیف کالا جمع پرداختها از جمع فاکتور بیشتر می شود \r\n لطفا ابتدا با مراجعه به منوی پرداخت وضعبت پرداختها را مشخص نمایید\r\n آیا مایل به باز کردن فرم پرداختها هستید", "صبا", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign) == DialogResult.Yes)
                            { Forms.paytmp pt = new Forms.paytmp(this); pt.ShowDialog(); }
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Two message boxes appear on failure: first the step number from d, then the
                    // exception text.
                    MessageBox.Show(d.ToString());
                    MessageBox.Show(ex.Message.ToString());
                    addtext = "بررسی پرداختها";
                    block = 9300;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,b1", ex.Message, "");
                    return;
                }

                //------------
                try
                {
                    // Deletekala gets the code and price id read before the first refresh, plus
                    // the receipt number from tb_FishNo. The discount rules then run in mode 1
                    // and/or mode 2, depending on which settings are non-zero. Both grids are
                    // reloaded only after those passes.
                    if (del == 1)
                    {
                        //-------
                        run_sp.Deletekala(cod, idprctmp, Convert.ToInt32(tb_FishNo.Text.ToString()));
                        //------------
                        if (globalvariables.apply_takhfif != 0) takhfif_rules(1, DateTime.Now, Convert.ToInt32(tb_FishNo.Text));//1-mohasebe car="1"
                        // apply_takhfif and av_ma are checked independently, so both rule passes
                        // can run for one delete, mode 1 first.
                        if (globalvariables.av_ma != 0) takhfif_rules(2, DateTime.Now, Convert.ToInt32(tb_FishNo.Text));//2-new foroosh car="2" inja 
                        Refresh_DGAllgoods();
                        Refresh_DG_Selected();

                        //-------
                        //محاسبه مجدد مقدارعوارض ومالیات
                        cn.Open();
                        // Step 19 is called with fishnonumbsform rather than the text of
                        // tb_FishNo. It therefore acts on the receipt number held in that field,
                        // which FrmMain_Shown sets from tb_FishNo.
                        SqlCommand cmd2 = cn.CreateCommand();
                        cmd2.CommandText = "b1_sp";
                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.AddWithValue("@st", 19);
                        cmd2.Parameters.AddWithValue("@id", fishnonumbsform);
                        SqlDataAdapter adp2 = new SqlDataAdapter(cmd2);
                        DataSet ds2 = new DataSet();
                        adp2.Fill(ds2);
                        cn.Close();

                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                        }
                        //------
                        ds2.Dispose();
                        // refresh_mand_kol runs last, after the delete, the discount passes, the
                        // grid reloads and step 19.
                        refresh_mand_kol();
                        //------
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    addtext = "حذف كالا از فيش و محاسبه مجدد تخفيف اتومايك وعوارض وماليات و ذخيره بر روي فيش";
                    block = 93;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }


                try
                {
                    // An empty grid here means the last item of the receipt was just removed. The
                    // user is told when the receipt still shows a non-zero payment sum, the
                    // delivery-cost box is reset to 0 and focus returns to the goods list.
                    if (dg_SelectedGoods.RowCount == 0)
                    {
                        tb_mabpardakht.BackColor = Color.WhiteSmoke;
                        //--------
                        Int64 fishno_tmp=0;
                        fishno_tmp =Convert.ToInt64( tb_FishNo.Text);
                        DataSet ds_tmp = new DataSet();
                        // run_sp.chk_pay_fish is expected to return at least one table. Its first
                        // row's sumpay column decides whether the message is shown.
                        ds_tmp = run_sp.chk_pay_fish(fishno_tmp);
                        if (ds_tmp.Tables[0].Rows.Count > 0)
                        {
                            if (Convert.ToDecimal(ds_tmp.Tables[0].Rows[0]["sumpay"].ToString()) != 0)
                            {
                                MessageBox.Show("به دلیل حذف تمامی کالاها از فیش کل اطلاعات پرداختها نیز صفر شد");
                            }
                        }




                        //-----------
                        tb_hazinehaml.Text = "0";
                        dg_Allgoods.Focus();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = " بررسي موجود بودن كالا در ليست كالاهاي فيش وانتقال فكوس به ليست كالا در صورت خالي بودن ليست";
                    block = 94;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }
            }
            else if (e.KeyCode == Keys.Left || dg_SelectedGoods.RowCount == 0)
            {
                try
                {
                    dg_Allgoods.Focus();
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = "انتقال فكوس به ليست كالاها";
                    block = 95;
                    msg.ok(block, addtext);

                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {//باز شدن فرم ويرايش تعداد و قيمت در صورت موجود بودن كالا در ليست قيمت
                try
                {
                    // Row is -1 when the grid has rows but none is current. Both cases leave
                    // without opening the editor.
                    if (dg_SelectedGoods.RowCount == 0)
                    {
                        return;
                    }
                    if (dg_SelectedGoods.Row == -1)
                    {
                        return;
                    }
                    // k holds the selected row index, so the same row can be selected again after
                    // the edit dialog closes.
                    int k = dg_SelectedGoods.Row;

                    //--------baresi dastresi 1037 baraye hazf kala az fish
                    if (!globalvariables.cup1037)
                    {
                        // A user without cup1037 must pass main.chk_cart(). If del_kala is also 0,
                        // main.chk_cart() is asked a second time below, so such a user may be
                        // checked twice for one Enter press.
                        if (!main.chk_cart())
                        {
                            MessageBox.Show("شما مجوز انجام این کار را ندارید");
                            return;
                        }
                    }
                    if (globalvariables.del_kala == 0)
                    {//جلوگیری از ویرایش کالا
                        if (!main.chk_cart())
                        {
                            MessageBox.Show("امکان حذف کالا پس از ورود به فیش وجود ندارد");
                            return;
                        }

                    }
                    //--------baresi moojood boodan taghtire fish dar list b1_Sp2 status=5
                    DataTable dt = new DataTable();
                    // This is the same printing check as in the Delete branch. A first column of 1
                    // needs cup204 or main.chk_cart() before the editor opens.
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    st = 10; //baresi ke aayaa fish darhali chap shodan ast ya na benabarin status.soot raa moshakhas mikonad
                    int numbsfacfish = Convert.ToInt32(tb_FishNo.Text.Trim());
                    cn.Open();
                    SqlCommand cmd = cn.CreateCommand();
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", idctmp);
                    SqlDataAdapter adp = new SqlDataAdapter(cmd);
                    dt.Clear();
                    adp.Fill(dt);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط با فيش در ليست ركوردهاي جدول اي دي كست تي ام پي پيدا نشد");
                        return;
                    }
                    // The early returns between cn.Open and cn.Close, and any exception here,
                    // are followed by the finally block, which closes the connection.
                    if (Convert.ToInt32(dt.Rows[0][0]) == 1 && !globalvariables.cup204)
                        if (!main.chk_cart()) { return; }
                    // The connection is closed before the modal edit dialog opens, so it is not
                    // held while the dialog waits for input.
                    cn.Close();

                    // edit_numbs receives this form as its argument. The handler continues only
                    // after the dialog is closed.
                    Forms.edit_numbs rp2 = new Forms.edit_numbs(this);
                    rp2.ShowDialog();
                    dg_SelectedGoods.Row = k;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = "باز شدن فرم تغییر کالا";
                    block = 95;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }
                finally
                {
                    cn.Close();
                }
            }
        }
        /// <summary>
        /// Validates the paid amount when focus leaves tb_prdakhti. A blank value becomes "0" and
        /// commas are removed. The remainder, amount due minus paid, is written to tb_mande in
        /// display format. Example: due 250000 and paid "200,000" give tm "200000" and a remainder
        /// of 50000 before num_format is applied. Non-numeric input keeps the user in the box with
        /// its text selected, and the on-screen keyboard panel is hidden only after a valid value.
        /// </summary>
        private void tb_prdakhti_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_prdakhti.Text))
                {
                    tb_prdakhti.Text = "0";
                }
                string tm = tb_prdakhti.Text.Trim();
                // Only tb_prdakhti is stripped of commas here. tb_mabpardakht is parsed as
                // displayed.
                tm = tm.Replace(",", "");
                if (!mainclass.IsNumeric(tm, "", 0, 1))
                {
                    MessageBox.Show("اين عبارت ارزش عددي ندارد");
                    tb_prdakhti.SelectAll();
                    tb_prdakhti.Focus();
                    return;

                }
                tb_mande.Text = Convert.ToString(Convert.ToDecimal(tb_mabpardakht.Text.Trim()) - Convert.ToDecimal(tm));
                tb_mande.Text = mainclass.num_format(tb_mande.Text);
                pnl_keybord.Visible = false;


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "saba");
                addtext = "خروج از تكس باكس پرداختي";
                block = 96;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        //---------------
        private void allowed_quit()
        {
            // Clears flag_clmaster on the open master form and then asks the application to exit.
            try
            {
                // Application.OpenForms returns null when no form named master is open. The
                // assignment then throws, the catch reports block 102 and the application is not
                // exited.
                master p = (master)Application.OpenForms["master"];
                p.flag_clmaster = false;
                // Application.Exit returns to the caller, so code after a call to allowed_quit
                // keeps running until the message loop ends.
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "خروج مجاز";
                block = 102;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        /// <summary>
        /// Runs the startup steps in order, each in its own try block. It checks entry permission,
        /// reads the local configuration and cash account, finds the receipt and invoice numbers,
        /// reads the warehouse account and fills the courier list. It also sets the current user's
        /// id range, starts the goods-list timer, loads the invoice report and creates the numbs
        /// form. Most failures call allowed_quit, but because Application.Exit returns, the later
        /// steps still run. A -1 from b1_sp3 instead returns from the whole method and skips every
        /// later step.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            SqlConnection cn = new SqlConnection(mainclass.ConString);

            int tnff = 0;

            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();

            //----
            try
            {
                // Without permission cup200 the application is asked to exit. The steps below
                // still execute until the exit takes effect.
                if (!globalvariables.cup200)
                {
                    allowed_quit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "بررسي دسترسي اجازه ورود";
                block = 100;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            //----
            try
            {//-شماره حساب صندوق برمي گرداند
                st = 1;
                // Step 1 of b1_sp returns the local configuration row. That row sets the account
                // code and the globals farsi, tarazoo and auto_fish.
                dt1 = run_sp.b1_sp(st, 0);
                if (dt1.Rows.Count == 0)
                {
                    // With no row, allowed_quit returns and Rows[0] on the next line throws. The
                    // catch then reports block 101 and calls allowed_quit again.
                    MessageBox.Show("ركورد جدول لوكال مچ وجود ندارد بلوك 100");
                    allowed_quit();
                }
                // The account code is idmainmatch plus one. For example, 4 gives 5. An idmainmatch
                // of 20 gives 21, which fails the check below and quits.
                txt17.Text = (Convert.ToInt32(dt1.Rows[0]["idmainmatch"]) + 1).ToString();
                tb_eshtrak.Text = txt17.Text;
                globalvariables.farsi = Convert.ToInt32(dt1.Rows[0]["farsisaz"]);
                globalvariables.tarazoo = Convert.ToInt32(dt1.Rows[0]["tarazo"]);
                globalvariables.auto_fish = Convert.ToInt32(dt1.Rows[0]["auto_new_fish"]);
                int eshtrak = Convert.ToInt32(tb_eshtrak.Text.ToString());
                if (eshtrak > 20)
                {
                    MessageBox.Show("عدد وارد شده در جدول لوكال مچ جهت كاربر پايه سيستم بزرگتر از 20 است");
                    allowed_quit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "خواندن كد حساب صندوق از جدول لوكال مچ و تنظيم تكس باكس شماره حساب";
                block = 101;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            //------
            try
            {
                tb_pricestut.Text = "1";
                //-شماره حساب صندوق برمي گرداند
                st = 2;
                int id = Convert.ToInt32(txt17.Text);
                // Step 2 looks up the account code from txt17 and shows the account name. No row
                // makes Rows[0] throw, which quits through the catch.
                dt1 = run_sp.b1_sp(st, id);
                tb_21.Text = dt1.Rows[0]["nam"].ToString();
                //-
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "خواندن نام حساب صندوق از جدول تفصيل و تنظيم تكس باكس شماره حساب";
                block = 102;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            //------
            try
            {
                // The receipt grid is filled before any receipt number has been set by this
                // method.
                Refresh_DG_Selected();
                lblUser.Text = globalvariables.curusernam;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "رفرش ليست كالا وپر كردن تكس باكس نام كاربر جاري";
                block = 103;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            //------
            //----------Find max numbs fac in this computer/ one row return
            st = 3;
            try
            {
                int id = Convert.ToInt32(txt17.Text);
                tnff = run_sp.b1_sp3(st, id);
                aa = tnff;
                if (aa == -1)
                {
                    MessageBox.Show("ايراد در اجراي b1_sp3");
                    return;
                }
                tb_FishNo.Text = aa.ToString();
                fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "يافتن بزرگترين شماره فيش";
                block = 105;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }

            //وضعيت فعال صندوق
            try
            {
                //Baresi ke aayaa fish jari az ghabl vojood darad ya na . agar bashad aan raa tashkhis dade mishavad dar gheyre in sorat bedoone fish baaz mishavad
                st = 9;
                int id = Convert.ToInt32(tb_FishNo.Text.Trim());

                // Step 9 is sent with @st only. The first cell of its first row goes into
                // lblSandogh, and an empty result throws into the block 106 catch.
                cn.Open();

                SqlCommand cmd = cn.CreateCommand();
                cmd.CommandText = "b1_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(dt3);
                lblSandogh.Text = dt3.Rows[0][0].ToString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "تنظيم نام حساب فعال صندوق";
                block = 106;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            finally
            {
                cn.Close();
            }
            //-------
            decimal tnf = 0;
            try
            {
                //----------Find max factor code in this computer/ one row return
                st = 7;
                // Step 7 is called with aa, the receipt number from step 3, not with the account
                // code. Its result becomes the invoice number in tb_factor and tnff2numbsform.
                int id = aa;
                tnff = run_sp.b1_sp3(st, id);
                aa = tnff;
                if (aa == -1)
                {
                    MessageBox.Show("ايراد در اجراي b1_sp3");
                    return;
                }
                tnf = aa;
                tb_factor.Text = tnf.ToString();
                tnff2numbsform = Convert.ToInt32(tb_factor.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "يافتن بزرگترين شماره فاكتور اين كامپيوتر";
                block = 107;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            //----------
            try
            {
                //-------poshtibani az fish jadid va qadimi/--------
                st = 5;
                // Step 5 of b1_sp2 looks for a receipt tied to this invoice and account. With no
                // row, tb_FishNo becomes "0". Otherwise its idtmp replaces the number found in
                // step 3, and fishnonumbsform follows tb_FishNo in both cases.
                int id = Convert.ToInt32(tb_factor.Text.Trim());
                int com = Convert.ToInt32(txt17.Text.Trim());
                dt1 = run_sp.b1_sp2(st, id, com);
                if (dt1.Rows.Count == 0)
                {
                    tb_FishNo.Text = "0";
                    fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                }
                else
                {
                    tb_FishNo.Text = dt1.Rows[0]["idtmp"].ToString();
                    fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "يافتن شماره فيش مرتبط با فاكتور جاري";
                block = 108;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }

            //----
            try
            {
                st = 6;
                // The warehouse lookup always uses id 1.
                int id = 1; //--shomare hesabe andbar naduram bardashteh mishavad

                dt1 = run_sp.b1_sp(st, id);
                tb_idcastanbar.Text = dt1.Rows[0]["idcastanbar"].ToString();

                //---------------
                txtcureentanbar.Text = "1";
                // txtcureentanbar has just been set to "1". txtNS is "1" after the numeric check
                // and is reset to "0" below only when nag_foroosh is false.
                if (mainclass.IsNumeric(txtcureentanbar.Text, "", 0, 0))
                {
                    txtNS.Text = "1";
                }
                if (!globalvariables.nag_foroosh || txtcureentanbar.Text != "1") { txtNS.Text = "0"; }
                //---------------
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "يافتن شماره حساب انبار";
                block = 109;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }
            try
            {//ايجاد ليست پيكها
                firstOpen = 1;
                // Step 15 supplies the courier list. The combo is bound only when rows come back,
                // and no item is selected afterwards even when the list is empty.
                dt2 = run_sp.b1_sp(15, 0);
                if (dt2.Rows.Count > 0)
                {
                    cmb_pakhshnam.DataSource = dt2;
                    cmb_pakhshnam.DisplayMember = "nam";
                    cmb_pakhshnam.ValueMember = "id";
                }
                cmb_pakhshnam.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "پر كردن ليست پيكها";
                block = 110;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }


            //---------
            try
            {
                // These are the smallest and largest receipt ids for the current user. A result
                // that becomes an empty string is turned into 0 before parsing.
                minidcasttmp = Convert.ToInt64(mainclass.Nz(Convert.ToString(run_sp.min_id(globalvariables.curuserid)), "0"));
                maxidcasttmp = Convert.ToInt64(mainclass.Nz(Convert.ToString(run_sp.max_id(globalvariables.curuserid)), "0"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "تنظيم بزرگترين وكوچكترين شماره فيش ";
                block = 111;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                allowed_quit();
            }

            //------------
            try
            {
                //-باز شدن ليست كالا در سطر اول
                timer_first_open.Interval = 100;
                // The goods list is loaded by timer_first_open on the UI thread 100 ms later. It
                // therefore runs only after this handler has returned.
                timer_first_open.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "فعال كردن تايمر بارگزاري ليست كالا";
                block = 112;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            //------------
            try
            {
                // A failure to load the invoice report is reported but does not stop startup.
                objstimal.load_report();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "بارگزاري شيي چاپ  فاكتور";
                block = 113;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            //------------
            try
            {
                // One numbs form is created here with this form as its argument and kept in F for
                // later use.
                Forms.numbs frmn = new Forms.numbs(this);
                F = frmn;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " ايجاد فرم نامب";
                block = 415;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

            //-------
            this.Focus();
            //----------
        }
        /// <summary>
        /// Reloads the courier combo from step 15 of b1_sp. Unlike startup, it keeps the current
        /// selection behaviour, and when no rows come back it leaves the previous data source in
        /// place.
        /// </summary>
        public void fillcmb()
        {//ايجاد ليست پيكها
            try
            {
                DataTable dt1 = run_sp.b1_sp(15, 0);
                if (dt1.Rows.Count > 0)
                {
                    cmb_pakhshnam.DataSource = dt1;
                    cmb_pakhshnam.DisplayMember = "nam";
                    cmb_pakhshnam.ValueMember = "id";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "پر كردن ليست پيكها ";
                block = 115;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        //----------------
        private void tb_prdakhti_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F9 and Enter both leave the paid-amount box by moving focus to the goods list,
                // which also triggers tb_prdakhti_Leave.
                if (e.KeyCode == Keys.F9) dg_Allgoods.Focus();
                if (e.KeyCode == Keys.Return) dg_Allgoods.Focus();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "انتقال فكوس به ليست كالا";
                block = 116;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        private void TsBtnCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start("calc") lets the shell find the calculator program. A launch
                // failure is reported as block 117.
                Process.Start("calc");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "باز كردن ماشين حساب";
                block = 117;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Turns timer_refresh_list_kala off before reloading the receipt grid. The refresh happens
        /// once, and another one needs the timer to be enabled again.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                timer_refresh_list_kala.Enabled = false;
                Refresh_DG_Selected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "رفرش ليست كالاهاي فيش";
                block = 118;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Opens the payments form modally for this form. It is the same form the Delete handler
        /// offers when a delete would leave payments above the total.
        /// </summary>
        private void TsBtnPardakht_Click_1(object sender, EventArgs e)
        {
            try
            {

                Forms.paytmp pt = new Forms.paytmp(this);
                pt.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "باز كردن ليست پرداختها";
                block = 119;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }


        }
        //----
        private void dg_Allgoods_SelectionChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            int id;
            // The first selection after firstopendg is set tolerates a missing barcode column and
            // reports errors without a message box. It clears firstopendg only after a lookup
            // returns a row. Later selections go through the else branch, which shows error
            // messages.
            if (firstopendg == 1)
            {
                try
                {
                    if (dg_Allgoods.RowCount == 0) { return; }
                    // The id cell of the current row is parsed to int and then appended to the
                    // exec text for get_data_prc.
                    id = Convert.ToInt32(dg_Allgoods.GetRow().Cells["id"].Value.ToString());
                    ds = mainclass.selsql("exec get_data_prc @id=" + id);
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        try
                        {
                            tb_barcod.Text = ds.Tables[0].Rows[0]["barcod"].ToString();
                        }
                        catch { }
                        // ptype 0 shows the price_takh column in dark red. Any other ptype shows
                        // pric in blue, so the colour tells which price is displayed.
                        if (ptype == 0)
                        {
                            tb_gheimatejoze.Text = mainclass.cut_per_2(ds.Tables[0].Rows[0]["price_takh"].ToString());
                            tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            tb_gheimatejoze.ForeColor = Color.DarkRed;

                        }
                        else
                        {
                            tb_gheimatejoze.Text = mainclass.cut_per_2(ds.Tables[0].Rows[0]["pric"].ToString());
                            tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            tb_gheimatejoze.ForeColor = Color.Blue;

                        }

                        firstopendg = 0;
                    }
                }
                catch
                {
                    tb_barcod.Text = "";
                    tb_gheimatejoze.Text = "0";
                    addtext = "پر كردن تكستهاي بار كد وقيمت ";
                    block = 119;
                    msg.ok(block, addtext);
                }
            }
            else
            {
                try
                {
                    if (dg_Allgoods.RowCount == 0) { return; }
                    id = Convert.ToInt32(dg_Allgoods.GetRow().Cells["id"].Value.ToString());
                    ds = mainclass.selsql("exec get_data_prc @id=" + id);
                    // In this branch the barcode is read before the row-count check. An empty
                    // result throws here, and the catch clears both boxes and reports block 120.
                    tb_barcod.Text = ds.Tables[0].Rows[0]["barcod"].ToString();
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        if (ptype == 0)
                        {
                            tb_gheimatejoze.Text = mainclass.cut_per_2(ds.Tables[0].Rows[0]["price_takh"].ToString());
                            tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            tb_gheimatejoze.ForeColor = Color.DarkRed;
                        }
                        else
                        {
                            tb_gheimatejoze.Text = mainclass.cut_per_2(ds.Tables[0].Rows[0]["pric"].ToString());
                            tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            tb_gheimatejoze.ForeColor = Color.Blue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    tb_barcod.Text = "";
                    tb_gheimatejoze.Text = "0";
                    addtext = "پر كردن تكستهاي بار كد وقيمت ";
                    block = 120;
                    msg.ok(block, addtext);

                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }
            }
        }
        // Show setting form
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // When the permission check fails, the handler returns before the settings form
                // opens. If the check itself throws, the handler also returns.
                if (!globalvariables.cup215)
                {if (!main.chk_cart())
                    {
                        MessageBox.Show("شما مجوز ورود به اين قسمت را نداريد");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "بررسي دسترسي 215 ";
                block = 121;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            //----
            try
            {
                // The settings form is shown without blocking. Each click creates a new instance,
                // so several can be open at once.
                Forms.setting frm = new Forms.setting(this);
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "باز كردن فرم تنظيمات";
                block = 122;
                msg.ok(block, addtext);

                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            //----
        }
        //-----------
    }
}
