/*
 * Handles the buttons, grid clicks and keys of a receipt-editing form with two Janus GridEX grids:
 * dg_Allgoods lists all goods, and dg_SelectedGoods lists the lines of the receipt whose number is
 * in tb_FishNo. Most toolbar buttons only focus dg_Allgoods and send it a key with SendKeys, so
 * that grid's key handling does the real work. Handlers that change a receipt line first check
 * flags on globalvariables and main.chk_cart(), then call b1_sp with @st 10 for the receipt's
 * status. Each failing step shows the error, reports a block number and text through msg.ok, and
 * logs it with run_sp.set_exception_log. Fields such as idctmp, st, sstr, srch and focus_out carry
 * state between handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Sandough.Forms;
using Janus.Windows.GridEX;

namespace Sandough
{
    public partial class b1 : Form
    {
        /// <summary>
        /// Focus must come first, because SendKeys delivers F1 to whichever control has focus. Here
        /// that is dg_Allgoods, so its handling of F1 runs.
        /// </summary>
        private void bt_fishes_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{F1}");
        }

        /// <summary>
        /// Opens the calculator modally; ShowDialog blocks this form until the calculator closes.
        /// </summary>
        private void bt_calculator_Click(object sender, EventArgs e)
        {
            Calculator.frmMain calc = new Calculator.frmMain();
            calc.ShowDialog();
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            // Row is negative when no line is current, and then nothing is sent. Otherwise DEL
            // reaches dg_SelectedGoods_KeyDown, which runs the whole delete path with all of its
            // checks.
            if (dg_SelectedGoods.Row < 0) return;
            dg_SelectedGoods.Focus();
            SendKeys.Send("{DEL}");        
        }

        /// <summary>
        /// Sends F3 to dg_Allgoods, so that grid's key handling decides what happens.
        /// </summary>
        private void bt_print_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{F3}");
        }

        /// <summary>
        /// Sends PGUP to dg_Allgoods; bt_before_Click below sends PGDN.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{PGUP}");
        }

        private void bt_before_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{PGDN}");
        }

        /// <summary>
        /// Sends INS to dg_Allgoods through the same focus-then-SendKeys pattern as the other
        /// toolbar buttons.
        /// </summary>
        private void bt_new_fish_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{INS}");
        }

        private void bt_takh_Click(object sender, EventArgs e)
        {
            // Either cup206 or a true main.chk_cart() is enough to continue; without both the
            // handler leaves without a message.
            if (globalvariables.cup206 == false && main.chk_cart() == false) return;
            // A receipt whose total in tb_mabpardakht is zero stops here with a message, before
            // the dialog is built.
            if ( Convert.ToDecimal(tb_mabpardakht.Text) == 0)
            {
                MessageBox.Show("جمع مبلغ فیش صفر است");
                return;
            }
            // get_takh receives the receipt number from tb_FishNo. Owner and CenterParent centre
            // it over this form.
            get_takh t = new get_takh(Convert.ToInt32(tb_FishNo.Text));
            t.Owner = this;
            t.StartPosition = FormStartPosition.CenterParent;
            t.ShowDialog();
            // Once the dialog closes, the receipt lines are reloaded so any change it made shows,
            // and focus returns to the goods list.
            Refresh_DG_Selected();
            dg_Allgoods.Focus();
        }

        private void bt_haml_Click(object sender, EventArgs e)
        {
            // A receipt with no lines can't take a courier fee, so the handler stops with a
            // message.
            if (dg_SelectedGoods.RowCount == 0)
            {
                MessageBox.Show("فیش فاقد کالا نمی تواند شامل هزینه پیک گردد");
                return;
            }
            // Removes every "n" character from the fee text before the text is used.
            tb_hazinehaml.Text = tb_hazinehaml.Text.Replace("n", "");

            DataTable dt = new DataTable();

            // When cup10262 is false, the receipt row from run_sp.idcasttmp is read, and a
            // printcount above zero stops with a message. The fee dialog is opened only in the
            // else branch. An empty result makes Rows[0] throw.
            if (globalvariables.cup10262 == false)
            {
                dt = run_sp.idcasttmp(Convert.ToInt32(tb_FishNo.Text));
                if (Convert.ToInt32(dt.Rows[0]["printcount"]) > 0)
                {
                    MessageBox.Show("این فیش چاپ شده است و امکان تغییر هزینه پیک وجود ندارد");
                    return;
                }
            }
            else
            {
                // An empty fee becomes "0", so the dialog always starts from a number text.
                if (tb_hazinehaml.Text.Trim() == "")
                {
                    tb_hazinehaml.Text = "0";
                }
                // frm_hazhaml gets the current fee text. On OK its Tag holds the new fee, which is
                // written back to tb_hazinehaml.
                frm_hazhaml f = new frm_hazhaml(tb_hazinehaml.Text);
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    tb_hazinehaml.Text = f.Tag.ToString();
                    dg_Allgoods.Focus();
                }
            }
        }

        private void bt_pay_Click(object sender, EventArgs e)
        {
            // The print check runs only when mainclass.cup(1038) is false. Then a receipt with
            // printcount above zero can't open payments unless main.chk_cart() is true.
            if (mainclass.cup(1038) == false)
            {
                try
                {
                    DataTable dt = run_sp.idcasttmp(Convert.ToInt32(tb_FishNo.Text));
                    if ( Convert.ToInt32(dt.Rows[0]["printcount"])>0 &&  main.chk_cart() == false)
                    {
                        MessageBox.Show("اين فيش چاپ شده است و امكان ايجاد تغيير در آن وجود ندارد", "صبا");
                        return;
                    }
                }
                catch (Exception te)
                {
                    // Any failure here, such as a non-numeric tb_FishNo or an empty result, is
                    // shown, reported as block 3257 and logged. The payment form is then not
                    // opened.
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "بررسی وضعیت چاپ فیش قبل از ورود به  فرم پرداخت";
                    block = 3257;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }
            }
            
        
            try
            {
                // An empty receipt stops with a right-aligned message and never reaches the
                // payment form.
                if (dg_SelectedGoods.RowCount == 0)
                {
                    MessageBox.Show("هیچ کالایی در این فیش وارد نشده است", "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    return;
                }
                // paytmp receives this form in its constructor. After it closes, the receipt lines
                // are reloaded to show any payment-side changes.
                Sandough.Forms.paytmp utmp = new Forms.paytmp(this);
                utmp.ShowDialog();
                Refresh_DG_Selected();
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "باز كردن فرم پرداخت";
                block = 23;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
            }
        }

        private void bt_pos_Click(object sender, EventArgs e)
        {
            dg_Allgoods.Focus();
            SendKeys.Send("{F5}");
        }

        private void dg_SelectedGoods_Click(object sender, EventArgs e)
        {
           // The item is the clicked receipt line's, whose cod is the item id.
           if (dg_SelectedGoods.RowCount == 0) return;
           int idprc = Convert.ToInt32((dg_SelectedGoods.GetRow().Cells["cod"].Value).ToString());
           DataSet dsprc = new DataSet();
           // idprc is an int, so only digits and possibly a minus sign are joined into the exec
           // text for get_data_prc.
           dsprc = mainclass.selsql("exec get_data_prc " + "@id=" + idprc);
           if (dsprc.Tables[0].Rows.Count != 0)
           {
               // A ptype of 0 shows price_takh in dark red. Any other ptype shows lastpric in
               // blue. Both go through cut_per_2 and then num_format. When no row comes back, the
               // textbox keeps its previous value.
               if (ptype == 0)
               {
                   tb_gheimatejoze.Text = mainclass.cut_per_2(dsprc.Tables[0].Rows[0]["price_takh"].ToString());
                   tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                   tb_gheimatejoze.ForeColor = Color.DarkRed;
               }
               else
               {
                   tb_gheimatejoze.Text = mainclass.cut_per_2(dsprc.Tables[0].Rows[0]["lastpric"].ToString());
                   tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                   tb_gheimatejoze.ForeColor = Color.Blue;
               }
           }
        }

        private void dg_SelectedGoods_DoubleClick(object sender, EventArgs e)
        {
                // The connection is created before the checks but opened only after they pass.
                SqlConnection cn = new SqlConnection(mainclass.ConString);
                try
                {

                    if (dg_SelectedGoods.RowCount == 0) return;
                    if (dg_SelectedGoods.Row == -1) return;

                    // The current row index is kept so the same line can be selected again after
                    // the edit form closes.
                    int row = dg_SelectedGoods.Row;
                    //بررسی دسترسی به کارکرد تغییر ردیف فیش
                    if (globalvariables.cup1037 == false && main.chk_cart() == false)
                    {
                        MessageBox.Show("شما مجوز انجام این کار را ندارید");
                        return;
                    }
                    // A del_kala of 0 blocks editing unless main.chk_cart() is true.
                    int dl = Convert.ToInt16(globalvariables.del_kala);
                    if (dl == 0 && main.chk_cart() == false)
                    {
                        MessageBox.Show("امکان حذف کالا پس از ورود به فیش وجود ندارد ");
                        return;
                    }
                    DataTable dt = new DataTable();
                    // idctmp and st are fields, so after this call they hold the receipt number
                    // and 10 for the rest of the class.
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    st = 10;
                    int fsx = Convert.ToInt32(tb_FishNo.Text);
                    cn.Open();
                    SqlCommand cmd = cn.CreateCommand();
                    // Runs b1_sp with @st 10 for this receipt. No row gives a message. A first
                    // column equal to 1 returns silently unless cup204 is set or main.chk_cart()
                    // is true.
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", idctmp);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    dt.Clear();
                    da.Fill(dt);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط با فيش در ليست ركوردهاي جدول اي دي كست تي ام پي پيدا نشد");
                        return;
                    }
                    if (Convert.ToInt32(dt.Rows[0][0]) == 1 && globalvariables.cup204 == false && main.chk_cart() == false) return;

                    cn.Close();
                    // edit_numbs receives this form. After it closes, the row saved above is made
                    // current again.
                    Sandough.Forms.edit_numbs fedit = new Sandough.Forms.edit_numbs(this);
                    fedit.ShowDialog();
                    dg_SelectedGoods.Row = row;
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "باز شدن فرم تغییر کالا";
                    block = 95;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                }

        }

        private void dg_SelectedGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // These locals are filled in the first step of the Delete path and used in its later
            // steps. The grid is reloaded between those steps, so the current row can't be read
            // again.
            decimal id_tmp_prc = 0;
            decimal cod = 0;
            object sel_expr1 = null;
            SqlConnection cn = new SqlConnection(mainclass.ConString);
            // Sort keys are removed from the last index down, so RemoveAt never shifts an item
            // still to be removed. This branch does not return, so the checks further down still
            // run. With an empty grid, focus then moves to dg_Allgoods.
            if (e.KeyCode == Keys.Pause)
            {
                try
                {
                    int countctmorder;

                    countctmorder = dg_SelectedGoods.RootTable.SortKeys.Count;
                    for (int i = countctmorder - 1; i >= 0; i--)
                    {
                        dg_SelectedGoods.RootTable.SortKeys.RemoveAt(i);
                    }
                    dg_SelectedGoods.ResetComponentSettings();
                    dg_SelectedGoods.Refresh();
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "حذف سرتهاي موجود در ليست كالاهاي فيش";
                    block = 89;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }

            }

            // The Delete path runs in this order: capture the line's values, check status with
            // b1_sp @st 10, check del_kala, check payments, delete and recalculate, then clean up
            // if the receipt is now empty. Any step can end the handler.
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    // Deleting from an empty grid only resets the total's colour and sends focus
                    // back to the goods list.
                    if (dg_SelectedGoods.RowCount == 0)
                    {
                        tb_mabpardakht.BackColor = Color.WhiteSmoke;
                        dg_Allgoods.Focus();
                        return;
                    }

                    id_tmp_prc = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["idprctmp"].Value);
                    cod = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["cod"].Value);
                    int num_s = Convert.ToInt32(dg_SelectedGoods.CurrentRow.Cells["numb"].Value);
                    sel_expr1 = dg_SelectedGoods.CurrentRow.Cells["expr1"].Value;
                    // The reload happens after the cell values are captured, so the later steps
                    // don't depend on which row is current after it.
                    Refresh_DG_Selected();
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "بررسي خالي نبودن ليست كالا در زمان حذف كالا از فيش و دريافت  اي د وكود كالاو تعداد از ليست كالاهاي فيش";
                    block = 90;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }
                // The status check matches the one in the double-click handler. The finally block
                // closes cn on every exit, including the returns inside the try.
                try
                {
                    DataTable dt = new DataTable();
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    st = 10;
                    int fsx = Convert.ToInt32(tb_FishNo.Text);
                    cn.Open();
                    SqlCommand cmd = cn.CreateCommand();
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", idctmp);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    dt.Clear();
                    da.Fill(dt);

                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط با فيش در ليست ركوردهاي جدول اي دي كست تي ام پي پيدا نشد");
                        return;
                    }
                    if (Convert.ToInt32(dt.Rows[0][0]) == 1 && globalvariables.cup204 == false && main.chk_cart() == false) return;

                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "  بررسي آنكه قبلا اين فيش چاپ شده است يا نه  وبررسي دسترسي 204 و خروج در صورت نياز";
                    block = 91;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }
                finally
                {
                    cn.Close();
                }
              // A del_kala of 0 lets deletion continue only when main.chk_cart() is true, which
              // sets del_k to 1. Otherwise the handler returns without a message. The delete
              // further down runs only when del_k equals 1, so a del_kala of 2 passes here but
              // deletes nothing.
              int del_k=Convert.ToInt16(globalvariables.del_kala);  
               if ( del_k== 0)
                {           
                    if (main.chk_cart() == true) del_k = 1; else
                    return;
                }

                // refresh_flag records the last step reached, and the catch shows it first. A 4
                // means the expr1 conversion succeeded and the tb_mabpardakht conversion failed.
                int refresh_flag = 0;
                //بررسی اینکه حذف کالا باعث منفی شدن جمع پرداختها نگردد
                try
                {
                    refresh_flag = 1;
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    refresh_flag = 2;
                    // A zero from run_sp.chk_fish skips the payment comparison entirely.
                    int rtt = run_sp.chk_fish(idctmp);
                    if (rtt != 0)
                    {
                        refresh_flag = 3;
                        // expr1 was captured before Refresh_DG_Selected, like the cod and
                        // idprctmp used for the delete.
                        int stmntray = Convert.ToInt32(sel_expr1);
                        refresh_flag = 4;
                        // Commas are stripped so that a formatted total such as "500,000" parses
                        // as 500000.
                        int mab = Convert.ToInt32(tb_mabpardakht.Text.ToString().Replace(",", ""));
                        refresh_flag = 5;
                        // With a total of 500000, a line expr1 of 120000 and rtt of 400000, the
                        // result is -20000, so the delete is refused. With rtt of 300000 the
                        // result is 80000 and deletion goes on.
                        int hy_afzyt = mab - stmntray - rtt;

                        refresh_flag = 7;
                        if (hy_afzyt < 0)
                        {
                            // Answering Yes opens paytmp. Either answer then returns without
                            // deleting the line.
                            if (MessageBox.Show("در صورت حذف این ردیف کالا جمع پرداختها از جمع فاکتور بیشتر می شود \r\n لطفا ابتدا با مراجعه به منوی پرداخت وضعبت پرداختها را مشخص نمایید\r\n آیا مایل به باز کردن فرم پرداختها هستید", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1,MessageBoxOptions.RightAlign) == DialogResult.Yes)
                            {
                                Sandough.Forms.paytmp p = new paytmp(this);
                                p.ShowDialog();
                            }
                            return;
                        }


                    }
                }
                catch (Exception te)
                {
                    MessageBox.Show(refresh_flag.ToString());
                    MessageBox.Show(te.Message.ToString());
                    addtext = "بررسی پرداختها";
                    block = 9300;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,b1", te.Message, "");
                    return;
                }


                try
                {
                    // Deletes by cod, idprctmp and receipt number. takhfif_rules then runs in mode
                    // 1 if apply_takhfif is nonzero and in mode 2 if av_ma is nonzero, each with
                    // the current time. Both grids are reloaded after that.
                    if (del_k == 1)
                    {
                        run_sp.Deletekala(cod, id_tmp_prc, Convert.ToInt32(tb_FishNo.Text.ToString()));
                        if (globalvariables.apply_takhfif != 0)
                        {
                            takhfif_rules(1, System.DateTime.Now, Convert.ToInt32(tb_FishNo.Text));
                        }
                        if (globalvariables.av_ma != 0)
                        {
                            takhfif_rules(2, System.DateTime.Now, Convert.ToInt32(tb_FishNo.Text));
                        }
                        Refresh_DGAllgoods();
                        Refresh_DG_Selected();

                        //محاسبه مجدد عوارض و ماليات در صورت تغيير در مبلغ تخفيفات
                        cn.Open();
                        // This b1_sp call uses @st 19 with the fishnonumbsform field, not
                        // tb_FishNo. The DataSet is disposed without being read, so only the
                        // call's effect in the database matters.
                        SqlCommand cmd1 = cn.CreateCommand();
                        cmd1.CommandText = "b1_sp";
                        cmd1.CommandType = CommandType.StoredProcedure;
                        cmd1.Parameters.AddWithValue("@st", 19);
                        cmd1.Parameters.AddWithValue("@id", fishnonumbsform);
                        SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                        DataSet ds = new DataSet();
                        da1.Fill(ds);
                        cn.Close();
                        ds.Dispose();
                        // refresh_mand_kol runs last, after the @st 19 call has finished.
                        refresh_mand_kol();
                    }
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message.ToString());
                    addtext = "حذف كالا از فيش و محاسبه مجدد تخفيف اتومايك وعوارض وماليات و ذخيره بر روي فيش";
                    block = 93;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }
                try
                {
                    // If the delete emptied the receipt, payments are read with chk_pay_fish. A
                    // nonzero sumpay shows a notice. The courier fee text is reset to "0" and
                    // focus moves to the goods list.
                    if (dg_SelectedGoods.RowCount == 0)
                    {
                        tb_mabpardakht.BackColor = Color.WhiteSmoke;
                        long fishno = Convert.ToInt64(tb_FishNo.Text);
                        DataSet dspay = run_sp.chk_pay_fish(fishno);
                        if (dspay.Tables[0].Rows.Count > 0 && Convert.ToDecimal(dspay.Tables[0].Rows[0]["sumpay"].ToString()) != 0)
                        {
                            MessageBox.Show("به دلیل حذف تمامی کالاها از فیش کل اطلاعات پرداختها نیز صفر شد");
                        }
                        tb_hazinehaml.Text = "0";
                        dg_Allgoods.Focus();
                        return;
                    }
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = " بررسي موجود بودن كالا در ليست كالاهاي فيش وانتقال فكوس به ليست كالا در صورت خالي بودن ليست";
                    block = 94;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                    return;
                }
                // Delete ends here so the Left/Return branch below never runs for it.
                return;
            }
            //اگر کلید چپ فشرده شده باشد یا ليست کالا شامل رکوردی نباشد
            if ((e.KeyCode == Keys.Left) || dg_SelectedGoods.RowCount == 0)
            {
                // This branch runs for the Left key, and for any key at all while the receipt has
                // no lines.
                try
                {
                    dg_Allgoods.Focus();
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "انتقال فكوس به ليست كالاها";
                    block = 95;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return repeats the double-click path: the same permission checks, the same b1_sp
                // @st 10 status call, edit_numbs, and restoring the saved row.
                try
                {
                    if (dg_SelectedGoods.RowCount == 0)
                    { return; }
                    if (dg_SelectedGoods.Row == -1)
                    { return; }

                    int row = dg_SelectedGoods.Row;


                    if (globalvariables.cup1037 == false && main.chk_cart() == false)
                    {
                        MessageBox.Show("شما مجوز انجام این کار را ندارید");
                        return;
                    }

                    // This compares del_kala directly, where the double-click path first converts
                    // it with Convert.ToInt16.
                    if (globalvariables.del_kala == 0 && main.chk_cart() == false)
                    {
                        MessageBox.Show("امکان حذف کالا پس از ورود به فیش وجود ندارد");
                        return;
                    }

                    DataTable dt = new DataTable();
                    idctmp = Convert.ToInt32(tb_FishNo.Text);
                    st = 10;
                    int fsx = Convert.ToInt32(tb_FishNo.Text);
                    cn.Open();
                    SqlCommand cmd = cn.CreateCommand();
                    cmd.CommandText = "b1_sp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@st", st);
                    cmd.Parameters.AddWithValue("@id", idctmp);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    dt.Clear();
                    da.Fill(dt);

                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("ركورد مرتبط با فيش در ليست ركوردهاي جدول اي دي كست تي ام پي پيدا نشد");
                        return;
                    }
                    if (Convert.ToInt32(dt.Rows[0][0]) == 1 && globalvariables.cup204 == false && main.chk_cart() == false) return;

                    cn.Close();
                    Sandough.Forms.edit_numbs fedit = new Sandough.Forms.edit_numbs(this);
                    fedit.ShowDialog();
                    dg_SelectedGoods.Row = row;
                }
                catch (Exception te)
                {
                    MessageBox.Show(te.Message, "cyvelin");
                    addtext = "باز شدن فرم تغییر کالا";
                    block = 95;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                }
            }
        }

        private void dg_SelectedGoods_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A right click opens frmgridxsetting on this grid. Block 139 marks failures
                    // here, and block 140 marks the matching dg_Allgoods handler.
                    frmgridxsetting ff = new frmgridxsetting(dg_SelectedGoods);
                    ff.ShowDialog();
                }
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "باز كردن فرم تنظيمات";
                block = 139;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
            }
        }

        private void dg_Allgoods_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter and two specific character codes return early and never reach the search
                // text.
                if (e.KeyChar == Convert.ToChar(Keys.Enter)) return;
                if (Convert.ToInt32(e.KeyChar) == 47) return;
                if (e.KeyChar == 1567) return;

                // Escape clears the search and reloads. With countprc at 149, srch becomes "%%";
                // at 150 or more, srch becomes a pattern that matches only names beginning with
                // one fixed character.
                if (e.KeyChar == Convert.ToChar(Keys.Escape))
                {
                    sstr = "";
                    txtSearch.Text = "";
                    if (countprc < 150)
                    {
                        srch = "%%";
                    }
                    else
                    {
                        srch = "ا%";
                    }

                    Refresh_DGAllgoods();
                    return;
                }
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "فشردن كليدهاي خاص در ليست كالا";
                block = 40;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                return;
            }
            try
            {

                // Backspace on a one-character search resets it just as Escape does. On a longer
                // search it drops the last character, so "abc" becomes "ab" and srch becomes
                // "%ab%", followed by a reload.
                if (e.KeyChar == Convert.ToChar(Keys.Back))
                {
                    string txt = sstr;

                    if (txt.Length == 1)
                    {
                        sstr = "";
                        txtSearch.Text = "";
                        if (countprc < 150)
                        {
                            srch = "%%";
                        }
                        else
                        {
                            srch = "ا%";
                        }
                        Refresh_DGAllgoods();
                        return;
                    }
                    else if (sstr.Length != 0)
                    {
                        sstr = sstr.Substring(0, sstr.Length - 1);
                        txtSearch.Text = sstr;
                        srch = "%" + sstr + "%";
                        Refresh_DGAllgoods();
                        return;
                    }
                }
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "فشردن كليد بك اسپيس در ليست كالا";
                block = 41;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
                return;
            }
            try
            {

                // A null sstr is treated as empty. An empty txtSearch also resets sstr, so a new
                // search never extends stale text.
                if (sstr == null)
                {
                    sstr = "";
                }

                if (txtSearch.Text == "")
                {
                    sstr = "";
                }

                // txtSearch gets the raw character, while sstr gets the character after
                // mainclass.uch. The two strings can therefore differ.
                txtSearch.Text = txtSearch.Text + e.KeyChar.ToString();

                // Disabling and re-enabling the timer restarts its 150 ms countdown. Fast typing
                // therefore gives one tick after the last key, not one per key.
                timer_search_prc.Enabled = false;
                sstr = sstr + mainclass.uch(e.KeyChar.ToString());
                timer_search_prc.Interval = 150;
                timer_search_prc.Enabled = true;
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "اضافه كردن حرف جديد به اس اس تي آر و روشن كردن تايمر جستجو";
                block = 42;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
            }
        }

        private void dg_Allgoods_KeyUp(object sender, KeyEventArgs e)
        {
            // When no_exit is set, F6 clears focus_out. This is the one key that lets
            // dg_Allgoods_Leave release focus.
            if (globalvariables.no_exit == true && (e.KeyCode == Keys.F6))
            {
                focus_out = 0;
            }
        }

        private void dg_Allgoods_Leave(object sender, EventArgs e)
        {
            // When no_exit is set and focus_out is 0, leaving the goods grid pulls focus straight
            // back to it.
            if (globalvariables.no_exit == true && focus_out == 0)
            {
                dg_Allgoods.Focus();
            }
        }

        private void dg_Allgoods_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Any exception while opening the settings form is shown, reported as block
                    // 140 and logged.
                    frmgridxsetting ff = new frmgridxsetting(dg_Allgoods);
                    ff.ShowDialog();
                }
            }
            catch (Exception te)
            {
                MessageBox.Show(te.Message, "cyvelin");
                addtext = "باز كردن فرم تنظيمات";
                block = 140;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", te.Message, "");
            }
        }
    }
}
