/*
 * Handles key presses on the all-goods grid of the sales form, with each key mapped to one switch
 * case that reads or changes shared form fields. PageUp and PageDown move between the current
 * user's open receipts: find_fish picks the neighbour, movef transfers the goods, and the header
 * fields, printed colouring and totals are reloaded from idcasttmp for the new receipt number.
 * Enter adds goods to the current receipt in up to three passes. Scale barcodes are posted
 * straight to stored procedures. Weighed or box barcodes are parsed into an item id and quantity
 * for addtoprctmp2. Otherwise the selected grid row or typed barcode is added after a credit
 * check. Other keys reset the grid layout, switch search and focus, toggle labels and price views,
 * or open the new-item, price and quantity dialogs. Failures in the guarded steps are reported
 * through msg.ok with a block number and written to the exception log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Sandough.Forms;


namespace Sandough
{
    public partial class b1 : Form
    {

        /// <summary>
        /// Key handler for the goods list. Every case ends in a break, and many break early to
        /// abandon the action. Fields such as sstr, srch, idkala, fish_no and the fish/factor
        /// numbers are shared form state that later steps read, so the order in which a case sets
        /// them matters.
        /// </summary>
        public void dg_Allgoods_KeyDown(object sender, KeyEventArgs e)
        {
            // lnprintcount stays 0 unless an idcasttmp row supplies a printcount value. A receipt
            // with no such row is therefore coloured as unprinted by both the PageUp and PageDown
            // cases.
            int lnprintcount = 0;

            // KeyCode carries no modifier flags, so Ctrl+Home or Shift+Left land in the same case
            // as the plain key. The Enter case reads the separate shiftstut field to tell a
            // shifted press apart.
            switch (e.KeyCode)
            {
                // Pause resets the grid's layout, including sorting, to defaults and saves it.
                case Keys.Pause:
                    {
                        try
                        {
                            // Reset must run before Save so that the default layout, not the one
                            // the user had, is what gets written back as the stored settings.
                            this.dg_Allgoods.ResetComponentSettings();
                            this.dg_Allgoods.SaveComponentSettings();
                        }
                        catch (Exception ex)
                        {
                            // This catch shows the raw exception text first, then reports block 43
                            // through msg.ok, then writes the same message to the exception log.
                            // Most other catches in this handler skip the first step.
                            MessageBox.Show(ex.Message , "Kavand" );
                            addtext = "حذف مرتب سازي از ليست كالا";
                            block = 43;
                            msg.ok(block, addtext);
                            // Every catch in this handler passes the same fixed source label to
                            // set_exception_log. Only the block number given to msg.ok tells the
                            // log entries from different steps apart.
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }

                        break;
                    }

                case Keys.Home:
                    {
                        // Home shows the rounded-up result of calcsod, or hides the label if it is
                        // already showing.
                        decimal sod = run_sp.calcsod();
                        // Math.Ceiling rounds toward positive infinity, so a calcsod result of
                        // 12.1 shows as 13, while -12.9 shows as -12.
                        lable_web_stut.Text = Math.Ceiling(sod).ToString();
                        // The text is recomputed on every press, including the one that hides the
                        // label, so showing it again displays a fresh value rather than the one
                        // from the last time it was visible.
                        if (lable_web_stut.Visible == false)
                        {
                            lable_web_stut.Visible = true;
                        }
                        else
                        {
                            lable_web_stut.Visible = false;
                        }
                        break;
                    }

                // PageDown moves to the previous open receipt. It stops on factor 1 or on the
                // user's lowest receipt id.
                case Keys.PageDown:
                    {
                        try
                        {
                            // Convert.ToInt32 throws on empty or non-numeric text in tb_factor.
                            // The catch then reports block 44 and ends the case before any receipt
                            // is moved.
                            if (Convert.ToInt32(this.tb_factor.Text) == 1)
                            {
                                // A break inside a try block leaves the whole switch, because try
                                // is not a loop. The rest of the PageDown case is skipped and
                                // nothing is moved.
                                break;
                            }
                            // Here fish_no briefly holds the receipt number from tb_FishNo, only
                            // for the comparison with the lowest id. It is overwritten from
                            // tb_factor before find_fish is called.
                            fish_no = Convert.ToInt32(this.tb_FishNo.Text);
                            // The comparison is between strings: fish_no's plain decimal text and
                            // the current user's lowest id passed through Nz with "0" as the
                            // fallback. A number written differently on either side does not
                            // match.
                            if (fish_no.ToString() == mainclass.Nz(Convert.ToString(run_sp.min_id(globalvariables.curuserid)), "0"))
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = " بررسي شماره فاكتور وخروج در صورت تاييد فاكتور شماره يك بودن يااولين فاكتور بودن";
                            block = 44;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            // Any failure in these bounds checks ends navigation before find_fish
                            // runs, so the receipt and its goods stay where they are.
                            break;
                        }
                        try
                        {
                            // From here fish_no is the factor number. find_fish searches from this
                            // value and movef receives it as the receipt being left.
                            fish_no = Convert.ToInt32(this.tb_factor.Text);
                           
                            
                            // find_fish returns 0 when there is no receipt in that direction; the
                            // handler then stays put.
                            int fn = superi_fn.find_fish(1, fish_no);
                            if (fn == 0)
                            {
                                break;
                            }
                            // movef runs before tb_factor is changed, so it receives both the old
                            // number and the new one.
                            superi_fn.movef(fish_no, fn, Convert.ToInt32(this.txt17.Text), Convert.ToDecimal(this.tb_factor.Text.Trim()), this);
                            
                            // tb_factor changes only after movef returns. If movef throws, the
                            // catch reports block 45 and the box still shows the old number.
                            this.tb_factor.Text = Convert.ToString(fn);
                            // tnff2numbsform is assigned again at the end of this block with the
                            // same value, since nothing between the two assignments changes
                            // tb_factor.
                            tnff2numbsform = Convert.ToInt32(this.tb_factor.Text);
                            // refresh_label79 receives the value in txt17 and the new factor
                            // number. Its string result becomes the receipt number shown in
                            // tb_FishNo, which the lines below convert.
                            string res = superi_fn.refresh_label79(Convert.ToInt32(this.txt17.Text), Convert.ToDecimal(this.tb_factor.Text.Trim()));
                            this.tb_FishNo.Text = res;
                            // fishnonumbsform must be set before the idcasttmp query below, which
                            // filters on it.
                            fishnonumbsform = Convert.ToInt32(mainclass.Nz(this.tb_FishNo.Text.Trim(), "0"));
                            tnff2numbsform = Convert.ToInt32(this.tb_factor.Text);

                        }
                        catch (Exception ex)
                        {
                            addtext = "تغيير شماره فيش  انتقال كالاها بين جداول";
                            block = 45;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // fishnonumbsform is an int, so the concatenated where clause reads,
                            // for example, id=57, and always refers to the receipt number just
                            // moved to.
                            DataSet dt = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");
                            // The selected columns are only partly used. The userseting result dt
                            // is never read.
                            DataSet dt2 = mainclass.selsql("select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma,convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount,mar from idcasttmp where id=" + fishnonumbsform);
                             // The row count is checked before Rows[0] is read, so a missing
                             // idcasttmp row leaves the plain colour.
                             if (dt2.Tables[0].Rows.Count > 0 && mainclass.Nz(dt2.Tables[0].Rows[0]["mar"].ToString(), "True") == "True")
                                tb_mabpardakht.BackColor = Color.Yellow;
                            else
                                tb_mabpardakht.BackColor = Color.WhiteSmoke;

                            if (dt2.Tables[0].Rows.Count > 0)
                            {
                                // The query converts hazine_haml to decimal with SQL Server's
                                // default scale of zero, so the box shows a whole number.
                                // Convert.ToString prints it without grouping separators, for
                                // example 2500.
                                tb_hazinehaml.Text = Convert.ToString(Convert.ToDecimal(mainclass.Nz(dt2.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));
                                // id_pakhsh is wrapped in isnull(…,0) by the query, so
                                // Convert.ToInt32 does not meet DBNull here. A value of 0 clears
                                // the combo with index -1 instead of looking for a matching item.
                                if (Convert.ToInt32(dt2.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                                    cmb_pakhshnam.SelectedValue = Convert.ToInt32(dt2.Tables[0].Rows[0]["id_pakhsh"]);
                                else
                                    cmb_pakhshnam.SelectedIndex = -1;
                                // DBNull.ToString() yields empty text and the fallback is also
                                // empty, so a null secnam leaves the second-name box blank.
                                tb_secnam.Text = mainclass.Nz(dt2.Tables[0].Rows[0]["secnam"].ToString(), "");
                                // Nz falls back to "0", so a null printcount counts as not
                                // printed.
                                lnprintcount = Convert.ToInt32(mainclass.Nz(dt2.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                            }
                            else
                            {
                                // When idcasttmp has no row, only carrying cost and second name
                                // are reset. The distributor combo keeps whatever was selected for
                                // the previous receipt.
                                tb_hazinehaml.Text = "0";
                                tb_secnam.Text = "";
                            }
                            // A pink selected-goods grid marks a receipt that has already been
                            // printed.
                            if (lnprintcount == 0)
                            {
                                dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                            }
                            else
                            {
                                dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
                            }

                            // The datasets are disposed only on success. An exception above jumps
                            // to the catch before these calls are reached.
                            dt.Dispose(); dt2.Dispose();

                            // Both refreshes run after fishnonumbsform and tnff2numbsform point at
                            // the new receipt, so they load the receipt that was just moved to
                            // rather than the old one.
                            Refresh_DG_Selected();
                            refresh_mand_kol();
                        }
                        catch (Exception ex)
                        {
                            addtext = "تنظيم ساير پارامترها -تخفيف اتوماتيك-وضعيت چاپ- ليبلهاي انتهاي صفحه-عوارض وماليات ";
                            block = 46;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // Unlike PageUp, the interval is set before the timer is enabled.
                            timer_refresh_list_kala.Interval = 200;
                            // Enabling the timer only schedules its tick on the UI thread 200 ms
                            // later. refresh_labels runs right away, before that tick.
                            timer_refresh_list_kala.Enabled = true;
                            refresh_labels();


                        }
                        catch (Exception ex)
                        {
                            addtext = " رفرش ليست كالاي فيش ";
                            block = 47;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }

                        break;
                    }
                // PageUp moves to the next open receipt and stops at the user's highest one.
                case Keys.PageUp:
                    {
                        try
                        {
                            // The highest id is compared as text with tb_factor, so any formatting
                            // difference between the two counts as a mismatch.
                            string lnsql = mainclass.Nz(Convert.ToString(run_sp.max_tnff2_2(globalvariables.curuserid)), "0");
                            // tb_factor is compared without Trim, so padding makes this test fail.
                            // The numeric comparison just below catches the same receipt because
                            // it parses the text first.
                            if (lnsql == tb_factor.Text)
                            {
                                break;
                            }
                            // Convert.ToInt32 accepts surrounding spaces and leading zeros.
                            // fish_no.ToString() therefore normalises " 007" to "7" for the second
                            // comparison.
                            fish_no = Convert.ToInt32(this.tb_factor.Text);
                            // The Nz fallback here is empty text, which no integer's text can
                            // equal. A missing maximum therefore never stops the move at this
                            // test.
                            if (fish_no.ToString() == mainclass.Nz(Convert.ToString(run_sp.max_tnff2_2(globalvariables.curuserid)), ""))
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي شماره آخرين فيش و خروج در صورت نيازدر كليد كي آپ";
                            block = 48;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            fish_no = Convert.ToInt32(this.tb_factor.Text);
                            

                            // Direction code 2 looks forward from fish_no, as the counterpart of
                            // code 1 used by PageDown. A result of 0 again means there is nowhere
                            // to go.
                            int fn = superi_fn.find_fish(2, fish_no);
                            if (fn == 0)
                            {
                                break;
                            }
                            // movef gets the old factor twice, as an int in fish_no and as a
                            // decimal parsed from tb_factor, because tb_factor has not yet been
                            // updated.
                            superi_fn.movef(fish_no, fn, Convert.ToInt32(this.txt17.Text), Convert.ToDecimal(this.tb_factor.Text.Trim()), this);
                            
                            this.tb_factor.Text = Convert.ToString(fn);
                            tnff2numbsform = Convert.ToInt32(this.tb_factor.Text);
                            string res = superi_fn.refresh_label79(Convert.ToInt32(this.txt17.Text), Convert.ToDecimal(this.tb_factor.Text.Trim()));
                            this.tb_FishNo.Text = res;
                            // Trim runs before Nz, so a whitespace-only result from
                            // refresh_label79 is reduced to empty text before the "0" fallback is
                            // applied.
                            fishnonumbsform = Convert.ToInt32(mainclass.Nz(this.tb_FishNo.Text.Trim(), "0"));
                            tnff2numbsform = Convert.ToInt32(this.tb_factor.Text);
                        }
                        catch (Exception ex)
                        {
                            addtext = "انتقال كالا بين جداول تمپ در كي آپ";
                            block = 49;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // As in PageDown, the userseting dataset is only created and disposed
                            // here.
                            DataSet res3 = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");
                            DataSet dt2 = mainclass.selsql("select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma,convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount,mar from idcasttmp where id=" + fishnonumbsform);

                            if (dt2.Tables[0].Rows.Count > 0)
                            {
                                // Apart from where the mar colour is set, this block loads the
                                // same header fields as PageDown: carrying cost, distributor,
                                // second name and print count.
                                tb_hazinehaml.Text = Convert.ToString(Convert.ToDecimal(mainclass.Nz(dt2.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));
                                if (Convert.ToInt32(dt2.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                                    cmb_pakhshnam.SelectedValue = Convert.ToInt32(dt2.Tables[0].Rows[0]["id_pakhsh"]);
                                else
                                    cmb_pakhshnam.SelectedIndex = -1;
                                tb_secnam.Text = mainclass.Nz(dt2.Tables[0].Rows[0]["secnam"].ToString(), "");
                                lnprintcount = Convert.ToInt32(mainclass.Nz(dt2.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                                // Here the mar colouring is done inside the row-count check, so an
                                // empty result does not throw.
                                if (mainclass.Nz(dt2.Tables[0].Rows[0]["mar"].ToString(), "True") == "True")
                                    tb_mabpardakht.BackColor = Color.Yellow;
                                else
                                    tb_mabpardakht.BackColor = Color.WhiteSmoke;
                            }
                            else
                            {
                                tb_hazinehaml.Text = "0";
                                tb_secnam.Text = "";
                            }
                            // The grid colour is decided after the row check, so with no idcasttmp
                            // row lnprintcount is still 0 and the rows are shown white.
                            if (lnprintcount == 0)
                            {
                                dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                            }
                            else
                            {
                                dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
                            }

                            res3.Dispose(); dt2.Dispose();

                            Refresh_DG_Selected();
                            refresh_mand_kol();
                        }
                        catch (Exception ex)
                        {
                            addtext = "تنظيم ساير پارامترها -تخفيف اتوماتيك-عوارض ماليات-جمع فاكتور-وضعيت چاپ-نام دوم-پيك ";
                            block = 50;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // Enabled is set before Interval here. In Windows Forms, assigning
                            // Interval on a running timer restarts its countdown, so the tick
                            // still falls 200 ms after the next line.
                            timer_refresh_list_kala.Enabled = true;
                            timer_refresh_list_kala.Interval = 200;
                            refresh_labels();
                        }
                        catch (Exception ex)
                        {
                            addtext = "رفرش ليست كالاهاي فيش وساير ليبلهاي انتهاي صفحه";
                            block = 51;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }
                       
                        break;
                    }
                case Keys.Left:
                    {
                        try
                        {
                            // Clearing sstr means the next Enter falls back to the search box
                            // text, which is cleared below too, instead of reusing an earlier
                            // scan.
                            sstr = "";
                            // txtNS carries the negative-sale setting into the list query.
                            if (!globalvariables.nag_foroosh)
                                this.txtNS.Text = "0";
                            else
                                this.txtNS.Text = "1";
                            // Large catalogues, 150 or more items, start with a narrower "ا%"
                            // pattern instead of listing everything.
                            if (countprc < 150)
                            {
                                srch = "%%";
                            }
                            else
                            {
                                srch = "ا%";
                            }
                            this.txtSearch.Text = "";
                            // The reload runs after srch, txtNS and the search box are reset, so
                            // it uses the starting pattern and the current negative-sale setting.
                            Refresh_DGAllgoods();
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي وضعيت فروش منفي ورفرش ليست كالاها";
                            block = 52;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        try
                        {
                            // Focus only moves to the receipt's goods when there is at least one.
                            if (this.dg_SelectedGoods.RowCount == 0)
                            {
                                // This break leaves the switch without resetting sstr or srch. An
                                // empty receipt therefore keeps the current search state and focus
                                // stays on the goods list.
                                break;
                            }
                            // Focus moves before sstr and srch are reset. Unlike Left, the goods
                            // list is not reloaded and txtSearch is not cleared.
                            this.dg_SelectedGoods.Focus();
                            sstr = "";
                            if (countprc < 150)
                            {
                                srch = "%%";
                            }
                            else
                            {
                                srch = "ا%";
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي  خالي نبودن ليست كالاهاي فيش وانتقال فكوس به ليست كالاهاي فيش و خالي كردن اس اس تي ار";
                            block = 53;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }

                        break;
                    }
                case Keys.F11:
                    {
                        try
                        {
                            // The new-item form needs permission cup202 or, failing that, the
                            // chk_cart check. ps is set to 1 by the form when the search box
                            // should be cleared.
                            if (globalvariables.cup202)
                            {
                                // The two branches run the same steps. chk_cart is only consulted
                                // when cup202 is false, and when both fail nothing happens.
                                sstr = "";
                                // ps is zeroed before each dialog, so a value left by an earlier
                                // prc_s dialog cannot clear the search box this time.
                                ps = 0;
                                prc_s f3 = new prc_s(this);
                                // ShowDialog blocks until prc_s closes, so ps is read only after
                                // the dialog has finished.
                                f3.ShowDialog();
                                if (ps == 1)
                                this.txtSearch.Text = "";
                            }
                            else if (main.chk_cart())
                            {
                                sstr = "";
                                ps = 0;
                                prc_s f3 = new prc_s(this);
                                f3.ShowDialog();
                                if (ps == 1)
                                    this.txtSearch.Text = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي دسترسي 133و باز كردن فرم كالاي جديد";
                            block = 54;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }

                        break;
                    }
                   
                case Keys.Tab:
                    {

                        // Tab is matched but nothing is done. The key event is not suppressed, so
                        // other handling of Tab still takes place.
                        break;
                    }

                case Keys.F6:
                    {
                        // F6 sets focus_out only when no_exit is on.
                        if (globalvariables.no_exit == true)
                            focus_out = 1;

                        // When no_exit is false the key does nothing and focus_out keeps its
                        // previous value.
                        break;
                    }
                case Keys.F2:
                    {
                        try
                        {
                            // The price-change form needs permission cup212 or the chk_cart check.
                            if (!globalvariables.cup212)
                            {
                                // Without cup212 and without a passing chk_cart, the break leaves
                                // the switch before idkala changes or the dialog opens.
                                if (!main.chk_cart())
                                    break;
                            }
                            // If the grid has no current row, CurrentRow is null and this line
                            // throws. The catch then reports block 55 without opening the dialog.
                            // Otherwise idkala holds the selected row's id for as long as the
                            // dialog is open.
                            idkala = Convert.ToInt32(this.dg_Allgoods.CurrentRow.Cells["id"].Value);
                            chprice f2 = new chprice(this);
                            // The row index is saved because the dialog can refresh the grid.
                            int rownuber = this.dg_Allgoods.Row;
                            f2.ShowDialog();
                            // Restoring the row index puts the cursor back at the same position.
                            // If the list was reordered or shortened meanwhile, that position can
                            // hold a different item.
                            this.dg_Allgoods.Row = rownuber;
                        }
                        catch (Exception ex)
                        {
                            addtext = "خواندن اي دي كالا از ليست كالاها و بازكردن فرم تغيير قيمت";
                            block = 55;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }

                        break;
                    }
     

      
                // Pressing Ctrl+Enter is swallowed so it is not handled as Enter.
                case Keys.LineFeed:
                    {
                        e.SuppressKeyPress = true;
                        break;
                    }
                case Keys.Return:
                    {
                        // Both tables are declared before the first try so the later blocks can
                        // assign them. Each starts empty and is replaced by a query result when it
                        // is used.
                        DataTable dtidcast = new DataTable();
                        DataTable cn = new DataTable();
                        try
                        {
                            // If the first-open search timer is still pending, its search runs now
                            // so Enter acts on current results.
                            if (this.timer_first_open.Enabled)
                            {
                                // The timer is disabled before search_prc runs, so its tick cannot
                                // repeat the same search after Enter has been handled.
                                this.timer_first_open.Enabled = false;

                                this.search_prc();

                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي وضعيت تايمر جستجوي كالا در ليست كالاها و انجام جستجو در صورت نياز";
                            block = 56;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // Without permission cup204, a printed receipt can only be changed
                            // after the chk_cart check passes.
                            if (!globalvariables.cup204)
                            {
                                // tb_FishNo is parsed here. Empty or non-numeric text throws,
                                // reports block 57 and ends the case before anything is added.
                                dtidcast = run_sp.idcasttmp(Convert.ToInt32(tb_FishNo.Text));
                                // This assumes idcasttmp returns at least one row. An empty result
                                // throws and the catch ends the case.
                                if (Convert.ToInt32(dtidcast.Rows[0]["printcount"]) > 0)
                                {
                                    // The sound plays before the chk_cart check, so the user hears
                                    // it whether or not the check then lets the change go ahead.
                                    paly_sound();
                                    if (!main.chk_cart())
                                    {
                                        MessageBox.Show("اين فيش چاپ شده است و امكان ايجاد تغيير در آن وجود ندارد");
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي دسترسي 204 ووضعيت چاپ قبلي فيش وخروج در صورت نياز";
                            block = 57;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        // The scale-barcode pass only runs when sstr has more than two characters.
                        // Each recognised prefix sends the barcode to a stored procedure and
                        // breaks, so a matched barcode never reaches the list-based add further
                        // down.
                        string tarazoflag = "0";
                        if (sstr.Length > 2)
                        {
                            tarazoflag = sstr.Substring(0, 2);
                            // Both conditions must hold: globalvariables.tarazoo equal to 1 and
                            // chk_flag_scale accepting the first two characters. If either fails,
                            // the whole first pass is skipped.
                            if (globalvariables.tarazoo == 1 &&
                                  (main.chk_flag_scale(tarazoflag) == 1))
                            {
                                // This return-invoice guard tests txtSearch, while the guard in
                                // the second pass tests sstr. Both refuse only when shiftstut is 0
                                // and show_numb is off.
                                if (this.txtSearch.Text.IsNumeric("", 0, 0) && shiftstut == 0 && !globalvariables.show_numb)
                                {
                                    int lnfishtype = 0;
                                    lnfishtype = Convert.ToInt32(this.tb_FishNo.Text);
                                    // chk_factor_type turns the receipt number into a type. Type 1
                                    // stops the scan here with a sound and a message, and any
                                    // other type goes on to the prefix tests.
                                    lnfishtype = main.chk_factor_type(lnfishtype);
                                    if (lnfishtype == 1)
                                    {
                                        paly_sound();
                                        MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                                        break;
                                    }

                                }
                                // Prefix "25" is only handled for 13-character barcodes. Two
                                // procedures run one after the other, and each catches only
                                // SqlException, so a parse error in this block escapes the case.
                                if (sstr.Substring(0, 2) == "25" && sstr.Length == 13)
                                {
                                    // This local fish_no hides the form's fish_no field for the
                                    // rest of the block, so the scale parsing leaves the field
                                    // untouched.
                                    string fish_no;
                                    string tarazo_noin;
                                    string sum_kala_in;
                                    // The first call reads tarazo_noin from index 4 and the second
                                    // from index 5 to the end of the code.
                                    fish_no = sstr.Substring(2, 3);
                                    // For example, with "2500112345678", fish_no is "001" from
                                    // indices 2–4 and tarazo_noin is "112345678" from indices
                                    // 4–12, so index 4 is read by both slices.
                                    tarazo_noin = sstr.Substring(4, 9);
                                    sum_kala_in = "0";
                                    // Each call creates its own connection and closes it in
                                    // finally. A failed dibal_scale call still releases its
                                    // connection before lsg_scale starts.
                                    SqlConnection con = new SqlConnection(mainclass.ConString);
                                    try
                                    {

                                        // The names cross over here: @fish_no_out receives the
                                        // nine digits held in tarazo_noin, and @tarazo_no receives
                                        // the three digits held in fish_no. With the example above
                                        // these are 112345678 and 1.
                                        decimal fish_noin = Convert.ToDecimal(tarazo_noin);
                                        decimal tarazo_noind = Convert.ToInt32(fish_no);
                                        // Here the customer id is taken as idmainmatch + 1, while
                                        // the second call uses tb_eshtrak.
                                        decimal idcastind = globalvariables.idmainmatch + 1;
                                        decimal idtotdb = Convert.ToDecimal(this.tb_factor.Text);
                                        con.Open();
                                        SqlCommand cmdz = con.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "dibal_scale";
                                        // @sum_kala is passed as the string "0", so AddWithValue
                                        // infers a text parameter for it, while @st is an int.
                                        cmdz.Parameters.AddWithValue("@st", 18);
                                        cmdz.Parameters.AddWithValue("@fish_no_out", fish_noin);
                                        cmdz.Parameters.AddWithValue("@tarazo_no", tarazo_noind);
                                        cmdz.Parameters.AddWithValue("@sum_kala", sum_kala_in);
                                        cmdz.Parameters.AddWithValue("@idcast", idcastind);
                                        cmdz.Parameters.AddWithValue("@idtot", idtotdb);
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (SqlException ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con.Close();
                                    }
                                    // fish_no is re-read with the same slice, but tarazo_noin now
                                    // starts at index 5. With the example above it becomes
                                    // "12345678", which is converted for @fish_no.
                                    fish_no = sstr.Substring(2, 3);
                                    tarazo_noin = sstr.Substring(5);
                                    sum_kala_in = "0";
                                    SqlConnection con2 = new SqlConnection(mainclass.ConString);
                                    try
                                    {
                                        decimal fish_noin = Convert.ToDecimal(tarazo_noin);
                                        decimal tarazo_noind = Convert.ToInt32(fish_no);
                                        decimal idcastind = Convert.ToInt32(this.tb_eshtrak.Text);
                                        decimal idtotdb = Convert.ToDecimal(this.tb_factor.Text);
                                        con2.Open();
                                        // This creates the command from con2, the connection
                                        // opened just above.
                                        SqlCommand cmdz = con2.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "lsg_scale";
                                        cmdz.Parameters.AddWithValue("@st", 1);
                                        cmdz.Parameters.AddWithValue("@fish_no", fish_noin);
                                        cmdz.Parameters.AddWithValue("@tarazo_no", tarazo_noind);
                                        cmdz.Parameters.AddWithValue("@idcast", idcastind);
                                        cmdz.Parameters.AddWithValue("@idtot", idtotdb);
                                        // @barcod carries the whole scanned text. Only this second
                                        // call receives it.
                                        cmdz.Parameters.AddWithValue("@barcod", sstr);
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (SqlException ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con2.Close();
                                    }
                                    // After both calls the search state is reset and only the
                                    // receipt grid is refreshed. The other scale prefixes also
                                    // reload the goods list and the labels.
                                    srch = "%%";
                                    sstr = "";
                                    this.txtSearch.Text = "";
                                    Refresh_DG_Selected();
                                    break;
                                }
                                // Prefix "26" uses five characters after the prefix as the scale
                                // receipt number, with scale number fixed at 1. Any exception, not
                                // just SQL ones, is shown and the case ends.
                                if (sstr.Substring(0, 2) == "26")
                                {
                                    // For example, "2600123…" gives fish_no "00123", sent as 123.
                                    // The code needs at least seven characters, or Substring
                                    // throws outside any try and the exception leaves the handler.
                                    string fish_no = sstr.Substring(2, 5);
                                    string tarazo_no = "1";
                                    // Because this catch handles any Exception and sits before the
                                    // reset, a failed conversion or call is shown and the reset
                                    // and the three refreshes still run.
                                    SqlConnection con = new SqlConnection(mainclass.ConString);
                                    try
                                    {

                                        con.Open();
                                        SqlCommand cmdz = con.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "soma_scale";
                                        cmdz.Parameters.AddWithValue("@st", 9);
                                        cmdz.Parameters.AddWithValue("@fish_no_out", Convert.ToInt32(fish_no));
                                        cmdz.Parameters.AddWithValue("@tarazo_no", Convert.ToInt32(tarazo_no));
                                        // @idcast is idmainmatch + 1 here, as in the dibal_scale
                                        // call, not the value in tb_eshtrak.
                                        cmdz.Parameters.AddWithValue("@idcast", globalvariables.idmainmatch + 1);
                                        cmdz.Parameters.AddWithValue("@idtot", Convert.ToInt32(this.tb_factor.Text));
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con.Close();
                                    }
                                    // After success or failure alike, the search state is reset
                                    // and the receipt grid, goods list and labels are reloaded
                                    // before the case ends.
                                    srch = "%%";
                                    sstr = "";
                                    this.txtSearch.Text = "";
                                    Refresh_DG_Selected();
                                    Refresh_DGAllgoods();
                                    refresh_labels();
                                    break;
                                }
                                // Prefix "24" shows an open or execute failure and always closes
                                // the connection.
                                if (sstr.Substring(0, 2) == "24")
                                {
                                    // Substring(5, 9) needs at least 14 characters. For example,
                                    // with "24" + "003" + 9 digits, the scale is "003" and the
                                    // receipt is the last nine digits.
                                    string fish_no = sstr.Substring(5, 9);
                                    string tarazo_no = sstr.Substring(2, 3);
                                    SqlConnection con = new SqlConnection(mainclass.ConString);
                                    try
                                    {
                                        con.Open();
                                        SqlCommand cmdz = con.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "lsg_scale";
                                        cmdz.Parameters.AddWithValue("@st", 1);
                                        // fish_no and tarazo_no go to lsg_scale as strings here.
                                        // In the "25" block the same procedure gets converted
                                        // numbers.
                                        cmdz.Parameters.AddWithValue("@fish_no", fish_no);
                                        cmdz.Parameters.AddWithValue("@tarazo_no", tarazo_no);
                                        cmdz.Parameters.AddWithValue("@idcast", globalvariables.idmainmatch + 1);
                                        cmdz.Parameters.AddWithValue("@idtot", Convert.ToInt32(this.tb_factor.Text));
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con.Close();
                                    }
                                    srch = "%%";
                                    sstr = "";
                                    this.txtSearch.Text = "";
                                    Refresh_DG_Selected();
                                    Refresh_DGAllgoods();
                                    refresh_labels();
                                    break;
                                }
                                // This branch matches 23-character barcodes, whatever prefix
                                // chk_flag_scale accepted. The receipt is characters 0–6 and the
                                // scale is characters 13–14.
                                if (sstr.Length == 23)
                                {
                                    // For example, a code whose first seven characters are
                                    // "0001234" and whose characters 13–14 are "07" gives receipt
                                    // 1234 and scale 7. A 23-character code starting with "26" or
                                    // "24" is taken by those earlier blocks. One starting with
                                    // "25" fails the 13-character test and arrives here.
                                    string fish_no = sstr.Substring(0, 7);
                                    string tarazo_no = sstr.Substring(13, 2);
                                    SqlConnection con = new SqlConnection(mainclass.ConString);
                                    try
                                    {

                                        con.Open();
                                        SqlCommand cmdz = con.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "radin_scale";
                                        cmdz.Parameters.AddWithValue("@st", 1);
                                        cmdz.Parameters.AddWithValue("@fish_no", Convert.ToInt32(fish_no));
                                        cmdz.Parameters.AddWithValue("@tarazo_no", Convert.ToInt32(tarazo_no));
                                        cmdz.Parameters.AddWithValue("@idcast", Convert.ToInt32(this.tb_eshtrak.Text));
                                        cmdz.Parameters.AddWithValue("@idtot", Convert.ToInt32(this.tb_factor.Text));
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con.Close();
                                    }
                                    srch = "%%";
                                    sstr = "";
                                    this.txtSearch.Text = "";
                                    Refresh_DG_Selected();
                                    Refresh_DGAllgoods();
                                    refresh_labels();
                                    break;
                                }
                                // Prefixes "01" to "05" give the scale number. Substring(17, 8)
                                // requires at least 25 characters, otherwise it throws and the
                                // error is shown.
                                if (sstr.Substring(0, 2) == "01" || sstr.Substring(0, 2) == "02" || sstr.Substring(0, 2) == "03" || sstr.Substring(0, 2) == "04" || sstr.Substring(0, 2) == "05")
                                {
                                    SqlConnection con = new SqlConnection(mainclass.ConString);
                                    try
                                    {
                                        // For example, with "03" at the start, "045" at indices
                                        // 7–9 and eight characters from index 17, the scale is
                                        // "03", fish_no is "045" and sum_kala is those eight
                                        // characters.
                                        string fish_no = sstr.Substring(7, 3);
                                        string tarazo_no = sstr.Substring(0, 2);
                                        string sum_kala = sstr.Substring(17, 8);
                                        con.Open();
                                        SqlCommand cmdz = con.CreateCommand();
                                        cmdz.CommandType = System.Data.CommandType.StoredProcedure;
                                        cmdz.CommandText = "karin_scale";
                                        cmdz.Parameters.AddWithValue("@st", 1);
                                        cmdz.Parameters.AddWithValue("@fish_no_out", fish_no);
                                        cmdz.Parameters.AddWithValue("@tarazo_no", tarazo_no);
                                        // All three slices are sent as text. Only the customer
                                        // number from tb_eshtrak and the factor number are
                                        // converted to int.
                                        cmdz.Parameters.AddWithValue("@sum_kala", sum_kala);
                                        cmdz.Parameters.AddWithValue("@idcast", Convert.ToInt32(this.tb_eshtrak.Text));
                                        cmdz.Parameters.AddWithValue("@idtot", Convert.ToInt32(this.tb_factor.Text));
                                        cmdz.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Kavand");
                                    }
                                    finally
                                    {
                                        con.Close();
                                    }
                                    srch = "%%";
                                    sstr = "";
                                    this.txtSearch.Text = "";
                                    Refresh_DG_Selected();
                                    Refresh_DGAllgoods();
                                    refresh_labels();
                                    break;
                                }
                            }
                        }
                        // This is the second pass over the same prefix. Here the barcode carries
                        // the item code and weight instead of a receipt number, and it ends by
                        // adding one line through addtoprctmp2.
                        int tedadpace;
                        // tedad starts at 1. A prefix that chk_flag_scale accepts but that has no
                        // block below keeps tedad at 1, and idkala keeps the value it had before
                        // this key press.
                        decimal tedad = 1;
                        // tarazoflag is reset and then recomputed from the unchanged sstr, so this
                        // pass tests the same prefix as the first one.
                        tarazoflag = "0";
                        // Apart from the discount step, nothing in this pass is inside a try. A
                        // Substring or conversion error here propagates out of the handler instead
                        // of being reported with a block number.
                        if (sstr.Length > 2)
                        {
                            tarazoflag = sstr.Substring(0, 2);
                            if (globalvariables.tarazoo == 1 &&
                                  (main.chk_flag_scale(tarazoflag) == 1))
                            {

                                if (sstr.IsNumeric("", 0, 0) && shiftstut == 0 && !globalvariables.show_numb)
                                {
                                    int lnfishtype = 0;
                                    lnfishtype = Convert.ToInt32(this.tb_FishNo.Text);
                                    lnfishtype = main.chk_factor_type(lnfishtype);
                                    if (lnfishtype == 1)
                                    {
                                        paly_sound();
                                        MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                                        break;
                                    }

                                }
                                // "/21" is the "21" layout shifted by one leading character. Box
                                // is at index 3, the 4-digit code is at 4–7 and the weight is at
                                // 8–12.
                                if (sstr.Substring(0, 3) == "/21")
                                {
                                    int box;
                                    // flag_barcod_khati is set before the lookups and stays 1 even
                                    // when the item is not found and the case breaks.
                                    flag_barcod_khati = 1;

                                    box = 0;
                                    // For example, "/2130456" followed by "01250" gives box 3,
                                    // code 456 from "0456" and weight 1.25, or 1250 when
                                    // search_cod_dibal3 returns 1.
                                    box = Convert.ToInt32(sstr.Substring(3, 1));
                                    idkala = Convert.ToInt32(sstr.Substring(4, 4));
                                    // search_cod_dibal3 is called before search_cod_dibal replaces
                                    // idkala, because both calls need the scanned code, not the id
                                    // that comes back.
                                    int ls = run_sp.search_cod_dibal3(idkala, box);
                                    idkala = run_sp.search_cod_dibal(idkala, box);

                                    // Weight is in thousandths, so "01250" gives 1.25. When
                                    // search_cod_dibal3 returns 1 the item is counted, not
                                    // weighed, so the value is multiplied back up: 1.25 × 1000 =
                                    // 1250.
                                    tedad = Convert.ToDecimal(sstr.Substring(8, 5)) / 1000;
                                        if (idkala == 0)
                                        {
                                            paly_sound();
                                            MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                            break;
                                        }
                                        if (ls == 1)
                                        {
                                            tedad = tedad * 1000;
                                        }

                                }
                                // "21" must pass the EAN-13 check first. Box is index 2, the code
                                // is 3–6 and the weight is 7–11 in thousandths.
                                if (sstr.Substring(0, 2) == "21")
                                {
                                    int  box;
                                    // flag_new_lsg is raised before the EAN-13 check, so it stays
                                    // 1 even when the check fails and the case ends.
                                    flag_new_lsg = 1;
                                    if (!main.is_ean13(sstr))
                                    {
                                        srch = "%%";
                                        sstr = "";
                                        txtSearch.Text = "";
                                        paly_sound();
                                        // txtSearch.Text was just cleared, so this message box
                                        // shows empty text.
                                        MessageBox.Show(txtSearch.Text);
                                        break;
                                    }
                                    flag_barcod_khati = 1;

                                    box =0 ;
                                    // For example, "2150123012500" gives box 5, code 123 from
                                    // "0123" and weight 1.25 from "01250", provided it first
                                    // passes is_ean13.
                                    box = Convert.ToInt32(sstr.Substring(2, 1));
                                    idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                    int ls = run_sp.search_cod_dibal3(idkala, box);
                                    idkala = run_sp.search_cod_dibal(idkala, box);

                                    tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                    if (idkala == 0)
                                    {
                                        paly_sound();
                                        MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                        break;
                                    }
                                    if (ls == 1)
                                    {
                                        tedad = tedad * 1000;
                                    }
                                }
                                // Unlike "21" and "20", "43" never applies the ls ×1000 rescale,
                                // so the weight always stays in thousandths.
                                if (sstr.Substring(0, 2) == "43")
                                {
                                    int box;
                                    flag_barcod_khati = 1;
                                    // For example, "43" followed by "2", "0789" and "00500" gives
                                    // box 2, code 789 and weight 0.5.
                                    idkala = Convert.ToInt32(sstr.Substring(3, 4));

                                    box =0 ;
                                    box = Convert.ToInt32(sstr.Substring(2, 1));
                                    int ls = run_sp.search_cod_dibal3(idkala, box);
                                    idkala = run_sp.search_cod_dibal(idkala, box);

                                    tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                    if (idkala == 0)
                                    {
                                        paly_sound();
                                        MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                        break;
                                    }

                                 }
                                // The ls value here is fixed at 0, so the ×1000 branch never runs.
                                // The 5-digit code is looked up with box 0.
                                if (sstr.Substring(0, 2) == "27")
                                {
                                    int box;
                                    flag_barcod_khati = 1;

                                    // For example, "27" followed by "00123" and "02000" gives code
                                    // 123, looked up with box 0, and weight 2.
                                    idkala = Convert.ToInt32(sstr.Substring(2, 5));
                                    int ls = 0;
                                    box = 0;
                                    idkala = run_sp.search_cod_dibal(idkala, box);
                                    tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                    if (idkala == 0)
                                    {
                                        paly_sound();
                                        MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                        break;
                                    }
                                    if (ls == 1)
                                    {
                                        tedad = tedad * 1000;
                                    }

                                }
                                // "28" finds the item by barcode text instead of through
                                // search_cod_dibal, and its not-found message names radin_line
                                // instead of dibal_line.
                                if (sstr.Substring(0, 2) == "28")
                                    {

                                    tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                    idkala = Convert.ToInt32(sstr.Substring(2, 5));
                                    // The code is matched with LIKE '%code%' against barcod, with
                                    // its leading zeros as scanned ("00123" searches for
                                    // '%00123%'); the conversion above only checks it is a number.
                                    string idkalastr = main.DLookup("id", "fn_prc()", " barcod like '%" + sstr.Substring(2, 5) + "%'");
                                    idkalastr = mainclass.Nz(idkalastr, "0");
                                        // The blank check after Nz turns an empty lookup result
                                        // into "0". Such a result then reaches the not-found
                                        // message instead of making Convert.ToInt32 throw on empty
                                        // text.
                                        if (idkalastr.Trim() == "")
                                        {
                                            idkalastr = "0";
                                        }
                                        idkala = Convert.ToInt32(idkalastr);
                                        if (idkala == 0)
                                        {
                                            paly_sound();
                                            MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(radin_line)");
                                            break;
                                        }
                                    }
                                    // Prefixes "23", "42", "22" and "29" reach this point even
                                    // when "28" has already broken. Their tests are independent
                                    // ifs, not else-ifs, so several of them can overwrite tedad.
                                    if (sstr.Substring(0, 2) == "23")
                                    {

                                        tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                        // radin is the five-character code kept as text and passed
                                        // unparsed to idkala_radin, so any leading zeros are sent
                                        // as scanned.
                                        string radin = sstr.Substring(2, 5);
                                        idkala = 0;
                                        idkala = run_sp.idkala_radin(radin);
                                        if (idkala == 0)
                                        {
                                            paly_sound();
                                            MessageBox.Show("کالا پیدا نشد", "Kavand");
                                            break;
                                        }
                                    }
                                    // "42" and "22" set a weight, and the item is the goods grid's
                                    // current row, whose price is taken below.
                                    if (sstr.Substring(0, 2) == "42")
                                    {

                                        tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                        // GetValue reads the grid's current row. If there is none,
                                        // the ToString call throws, and with no enclosing try here
                                        // the exception leaves the handler.
                                        idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                                    }
                                    // "44" does not check idkala for zero, so an unknown code
                                    // falls through to the add with idkala = 0.
                                    if (sstr.Substring(0, 2) == "44")
                                    {
                                        int box;
                                        // For example, "44" followed by "1", "0042" and "00750"
                                        // gives box 1, code 42 and weight 0.75.
                                        idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                        box = 0;
                                        box = Convert.ToInt32(sstr.Substring(2, 1));
                                        int ls = run_sp.search_cod_dibal3(idkala, box);
                                        idkala = run_sp.search_cod_dibal(idkala, box);
                                        tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;

                                    }
                                    if (sstr.Substring(0, 2) == "22")
                                    {
                                        tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                        idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                                    }
                                    if (sstr.Substring(0, 2) == "20")
                                    {
                                        
                                        int box;
                                        flag_barcod_khati = 1;
                                        // For example, "20" followed by "4", "1234" and "00250"
                                        // gives box 4, code 1234 and weight 0.25, or 250 when
                                        // search_cod_dibal3 returns 1.
                                        box = Convert.ToInt32(sstr.Substring(2, 1));
                                        idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                        int ls = run_sp.search_cod_dibal3(idkala, box);
                                        idkala = run_sp.search_cod_dibal(idkala, box);

                                        tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                        if (idkala == 0)
                                        {
                                            paly_sound();
                                            MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                            break;
                                        }
                                        if (ls == 1)
                                        {
                                            tedad = tedad * 1000;
                                        }
                                    }
                                    if (sstr.Substring(0, 2) == "29")
                                    {
                                         // "29" uses ten-thousandths: "12500" gives 1.25.
                                         tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / (10000);
                                    }
                                // This repeats the "27" weight computation, because the ls branch
                                // above never changes it.
                                if (sstr.Substring(0, 2) == "27")
                                {
                                    tedad = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                }
                                // Items whose box size is not 1 must be sold in whole units. A
                                // weight such as 1.25 is refused for them.
                                if (idkala != 0)
                                {
                                    // For example, a box value of 6 with tedad 2.5 is refused,
                                    // while 6 with tedad 3 passes. A box value of 1 accepts any
                                    // fraction. With idkala 0 the test is skipped.
                                    tedadpace = Convert.ToInt32(main.DLookup("box", "fn_prc()", "id=" + idkala.ToString()));
                                    if (tedadpace != 1)
                                    {
                                        if (tedad != Math.Floor(tedad))
                                        {
                                            MessageBox.Show("تعداد در واحد کالا یک نیست و امکان ثبت تعداد اعشاری برای آن وجود ندارد", "Kavand");
                                            break;
                                        }
                                    }
                                }
                                // else_1 becomes 1 only when the barcod_group branch below
                                // replaces price and quantity. It is passed on to addtoprctmp2
                                // together with them.
                                int else_1 = 0;
                                // The default unit price is taken from the row currently selected
                                // in the goods grid, not from the scanned item.
                                decimal adopricelastin = Convert.ToDecimal(((this.dg_Allgoods.GetValue("price")).ToString()));
                                string barcodsql = sstr.Replace("'", "''");
                                // A barcode listed in barcod_group with box_barcod > 1 sells a
                                // whole box. Quantity becomes the box count and unit price becomes
                                // price_box / box_barcod; for example 120000 / 12 = 10000 each.
                                // Quotes are doubled so the barcode can go into the SQL literal.
                                int tedadbb = main.Dcount("id", "barcod_group", "box_barcod > 1 and barcod='" + barcodsql + "'");
                                if (tedadbb > 0)
                                {
                                    // These are three separate lookups for the same barcode. The
                                    // quantity from barcod_group replaces the weight the prefix
                                    // block computed, and the division uses box_barcod, which the
                                    // Dcount filter requires to exceed 1 for at least one matching
                                    // row.
                                    adopricelastin = Convert.ToDecimal(main.DLookup("price_box", "barcod_group", "barcod='" + barcodsql + "'"));
                                    tedad = Convert.ToDecimal(main.DLookup("box_barcod", "barcod_group", "barcod='" + barcodsql + "'"));
                                    adopricelastin = adopricelastin / tedad;
                                    else_1 = 1;
                                }

                                // A non-bitwise & is used; both sides are bool, so the result is
                                // the same. When shift is held or the quantity form is configured,
                                // the numbs form collects the quantity instead of adding directly.
                                if (shiftstut == 0 & globalvariables.show_frm_numb == 0)
                                {
                                    // The direct add happens only when shiftstut is 0 and
                                    // show_frm_numb is 0. Either one being set routes the scan to
                                    // the quantity dialog.
                                    addtoprctmp2(tedad, idkala, adopricelastin, else_1);
                                }
                                else
                                {
                                    // numbs is opened with the computed tedad already in its
                                    // quantity box. shiftstut is cleared only after the dialog
                                    // closes, so the next scan is not treated as shifted.
                                    numbs f4 = new numbs(this);
                                    f4.tb_tedaddarkhasti.Text = tedad.ToString();
                                    f4.ShowDialog();
                                    shiftstut = 0;
                                }
                                tarazoflag = "0";
                                try
                                {
                                    // dt1 is loaded but never read. Only the automatic discount
                                    // rules depend on av_ma being non-zero.
                                    DataSet dt1 = mainclass.selsql("select  takh_factor, takh, takh_kala from idcasttmp where id=" + fishnonumbsform);

                                    if (Convert.ToInt32(globalvariables.av_ma) != 0)
                                    {
                                        // takhfif_rules receives mode 2, the current time and the
                                        // receipt id. A failure is reported as block 2121 but does
                                        // not stop the reset steps below.
                                        takhfif_rules(2, System.DateTime.Now, fishnonumbsform);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    addtext = "ذخيره ساير اطلاعات مانند تخفيف و جمع فاكتور در اي دي كست تمپ";
                                    block = 2121;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                }
                                txtSearch.Text = "";
                                // Only empty text is replaced with "0". A non-empty value, even
                                // whitespace, is left unchanged.
                                if (String.IsNullOrEmpty(tb_mand.Text))
                                {
                                    tb_mand.Text = "0";
                                }

                                srch = "%%";
                                sstr = "";
                                // The search box is cleared a second time after the reset of srch
                                // and sstr. Refresh_DGAllgoods then reloads with "%%" whatever
                                // countprc is.
                                this.txtSearch.Text = "";
                                Refresh_DGAllgoods();
                                // This break ends every path through the scale pass, so a flagged
                                // prefix never reaches the plain barcode add below.
                                break;
                            }
                        }
                        // No scale barcode matched. An empty goods list means the typed text found
                        // nothing.
                        try
                        {
                            // DtAllgoods holds the result of the last search. When it is empty,
                            // every branch inside this block ends the case.
                            if (DtAllgoods.Rows.Count == 0)
                            {
                                // If fn_prc_Count returns rows, the code exists but is filtered
                                // out of the list, so the handler only beeps.
                                cn = run_sp.fn_prc_Count(sstr);
                                if (cn.Rows.Count > 0)
                                {
                                    paly_sound();
                                    break;
                                }
                                else if (sstr.Trim().Length > 14 && sstr.Trim().Length != 18)
                                {
                                    paly_sound();
                                    break;
                                }
                                else if (sstr.IsNumeric("", 0, 0))
                                {
                                    // With permission cup202, an unknown numeric code opens the
                                    // new-item form. Otherwise it only beeps and shows the code.
                                    if (globalvariables.cup202)
                                    {
                                        // Unlike F11, the sound plays before the new-item form
                                        // opens. Afterwards sstr and srch are reset as in the Left
                                        // case.
                                        ps = 0;
                                        paly_sound();
                                        prc_s f3 = new prc_s(this);
                                        f3.ShowDialog();
                                        if (ps == 1)
                                            this.txtSearch.Text = "";

                                        sstr = "";
                                        if (countprc < 150)
                                        {
                                            srch = "%%";
                                        }
                                        else
                                        {
                                            srch = "ا%";
                                        }
                                    }
                                    else
                                    {
                                        paly_sound();
                                        // The message puts the unknown code after a blank line and
                                        // uses right-aligned text with the Hand icon.
                                        MessageBox.Show("کالایی با این بارکد یافت نشد" + "\n\n" + sstr, "Kavand"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                                    }
                                }
                                // Non-numeric text that found nothing also ends here, with no
                                // sound or message.
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي نياز به باز كردن فرم كالاي جديد و باز كردن آن در صورت خالي بودن ليست كالاها";
                            block = 58;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        try
                        {
                            // The item id comes from the selected grid row. If the grid has no
                            // current row, this throws and the case ends.
                            idkala = Convert.ToInt32(((this.dg_Allgoods.GetValue("id")).ToString()));
                        }
                        catch (Exception ex)
                        {
                            addtext = "گرفتن اي دي كالا از ليست كالاها";
                            block = 59;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        // When sstr was never filled, the search box text is used as the code.
                        if (sstr == "")
                        {
                            sstr = txtSearch.Text;
                        }

                        // A numeric search text counts as a scanned barcode and adds one unit
                        // directly. Anything else opens the quantity form for the selected row.
                        if (this.txtSearch.Text.IsNumeric("", 0, 0) && shiftstut == 0 && !globalvariables.show_numb)
                        {
                            int lnfishtype = 0;
                            lnfishtype = Convert.ToInt32(this.tb_FishNo.Text);
                            lnfishtype = main.chk_factor_type(lnfishtype);
                            // Type 1 is a return invoice, so positive quantities are refused on
                            // it.
                            if (lnfishtype == 1)
                            {
                                paly_sound();
                                MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                                break;
                            }
                            try
                            {
                                
                                int else_1 = 0;
                                // The grid row's price is the default. For an ordinary barcode
                                // tedad is 1, so the line is one unit at that price.
                                decimal adopricelastin = Convert.ToDecimal(((this.dg_Allgoods.GetValue("price")).ToString()));
                                tedad = 1;
                                // The box-barcode lookup uses the text in txtSearch, not sstr.
                                // Quotes are doubled the same way as in the scale pass.
                                string searchsql = this.txtSearch.Text.Replace("'", "''");
                                int tedadbb = main.Dcount("id", "barcod_group", "box_barcod > 1 and barcod='" + searchsql + "'");
                                if (tedadbb > 0)
                                {
                                    adopricelastin = Convert.ToDecimal(main.DLookup("price_box", "barcod_group", "barcod='" + searchsql + "'"));
                                    tedad = Convert.ToDecimal(main.DLookup("box_barcod", "barcod_group", "barcod='" + searchsql + "'"));
                                    adopricelastin = adopricelastin / tedad;
                                    else_1 = 1;
                                }
                                // The line total is checked against the customer's credit before
                                // the item is added. For example, 3 × 10000 = 30000 must fit
                                // within the remaining credit.
                                decimal mblgh_roundin = adopricelastin * tedad;

                                // check_credit_addkala receives the value in txt17, the line total
                                // and the receipt number. A false result beeps, clears both sstr
                                // and the search box, and ends the case before anything is added.
                                if (run_sp.check_credit_addkala(Convert.ToInt32(this.txt17.Text), Convert.ToDecimal(mblgh_roundin), Convert.ToInt32(this.tb_FishNo.Text)) == false)
                                {
                                    paly_sound();
                                    MessageBox.Show("عدم امکان ثبت کالا ، بدهی بیش از اعتبار است");
                                    sstr = "";
                                    txtSearch.Text = "";
                                    break;
                                }
                                // In this branch the credit check runs before the box-size test,
                                // so a fractional quantity that would be refused can first be
                                // rejected for credit.
                                if (idkala != 0)
                                {
                                    tedadpace = Convert.ToInt32(main.DLookup("box", "fn_prc()", "id=" + idkala.ToString()));
                                    if (tedadpace != 1)
                                    {
                                        if (tedad != Math.Floor(tedad))
                                        {
                                            MessageBox.Show("تعداد در واحد کالا یک نیست و امکان ثبت تعداد اعشاری برای آن وجود ندارد", "Kavand");
                                            break;
                                        }
                                    }
                                }
                                // idkala here is the id read from the selected grid row just
                                // before this branch, not a scale lookup result.
                                addtoprctmp2(tedad, idkala, adopricelastin, else_1);

                                tarazoflag = "0";
                                try
                                {
                                    DataSet dt1 = mainclass.selsql("select  takh_factor, takh, takh_kala from idcasttmp where id=" + fishnonumbsform);

                                    if (Convert.ToInt32(globalvariables.av_ma) != 0)
                                    {
                                        takhfif_rules(2, System.DateTime.Now, fishnonumbsform);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    addtext = "ذخيره ساير اطلاعات مانند تخفيف و جمع فاكتور در اي دي كست تمپ";
                                    block = 2121;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                }
                                // Only the search box is cleared here. Unlike the scale pass, sstr
                                // and srch keep their values and the goods list is not reloaded.
                                txtSearch.Text = "";
                                if (String.IsNullOrEmpty(tb_mand.Text))
                                {
                                    tb_mand.Text = "0";
                                }

                            }
                            catch (Exception ex)
                            {
                                addtext = "گرفتن اي دي از ليست كالا و برسي باركد بودن متن عبارت وارد شده و استفاده از اد تو پرايس 2 در صورت نياز";
                                block = 60;
                                msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                break;
                            }
                        }
                        else
                        {
                            // When show_frm_numb is non-zero, non-numeric text does nothing and
                            // the case ends at the break below.
                            if (globalvariables.show_frm_numb == 0)
                            {
                                // The grid position is remembered so it can be restored after the
                                // refreshes rebuild the list. Failures from that restore are
                                // ignored.
                                int rownuber1 = this.dg_Allgoods.Row;
                                try
                                {
                                    // temp_id is unused. The conversion only makes the case fail
                                    // when there is no current row.
                                    double temp_id = Convert.ToDouble(((this.dg_Allgoods.CurrentRow.Cells["id"].Value).ToString()));
                                    firstopendg = 1;
                                    this.txtSearch.Text = "";
                                    numbs f4 = new numbs(this);
                                    f4.ShowDialog();
                                    // shiftstut is cleared only after numbs closes, so the dialog
                                    // still sees the shift state that led to it being opened.
                                    shiftstut = 0;


                                }
                                catch (Exception ex)
                                {
                                    addtext = "گرفتن اي دي از ليست كالا و باز كردن فرم تعداد ورفرش ليست كالا به حالت اوليه وپيدا كردن كالاي جاري وانتقال فكوس به آن  در ليست كالاها";
                                    block = 61;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                    break;
                                }
                                // The refreshes run only when the dialog opened without error. A
                                // failure before ShowDialog reaches the catch, reports block 61
                                // and ends the case.
                                Refresh_DG_Selected();
                                Refresh_DGAllgoods();
                                try
                                {
                                    this.dg_Allgoods.Row = rownuber1;
                                }
                                catch
                                {

                                }


                            }
                            break;
                        }
                        // The numeric branch reaches this break after its add. The other branch
                        // has already left at its own break.
                        break;
                    }

                // This toggles the bottom price box between sale price (ptype 0, dark red) and
                // last purchase price (ptype 1, blue). It requires permission 1040.
                case Keys.OemQuestion:
                    {
                        try
                        {
                            // mainclass.cup(1040) is checked on every press. Without it the key
                            // does nothing and ptype stays as it was.
                            if (mainclass.cup(1040))
                            {
                                // This is always true inside this case, because 191 is the value
                                // of Keys.OemQuestion.
                                if (Convert.ToInt32(e.KeyCode) == 191)
                                {
                                    if (ptype == 0)
                                    {
                                        ptype = 1;
                                    }
                                    else
                                    {
                                        ptype = 0;
                                    }
                                }
                                // With an empty list, ptype still flips but the price box is not
                                // updated.
                                if (this.DtAllgoods.Rows.Count == 0)
                                {
                                    break;
                                }
                                // The id is an int, so the exec text reads, for example, "exec
                                // get_data_prc @id=57". GetRow() gives the grid's current row.
                                int id = Convert.ToInt32(((this.dg_Allgoods.GetRow().Cells["id"].Value).ToString()));
                                DataSet ttmk = new DataSet();
                                ttmk = mainclass.selsql("exec get_data_prc @id=" + id.ToString());
                                // When no row comes back, the price box keeps its old text and
                                // colour even though ptype has already flipped.
                                if (ttmk.Tables[0].Rows.Count != 0)
                                {
                                    if (ptype == 0)
                                    {
                                        // The value passes through cut_per_2 and then through
                                        // num_format, which reads the text cut_per_2 has just
                                        // written to the box.
                                        this.tb_gheimatejoze.Text = mainclass.cut_per_2(ttmk.Tables[0].Rows[0]["price_takh"].ToString());
                                        this.tb_gheimatejoze.Text = mainclass.num_format(this.tb_gheimatejoze.Text);
                                        this.tb_gheimatejoze.ForeColor = Color.DarkRed;
                                    }
                                    else
                                    {
                                        this.tb_gheimatejoze.Text = mainclass.cut_per_2(ttmk.Tables[0].Rows[0]["lastpric"].ToString());
                                        this.tb_gheimatejoze.Text = mainclass.num_format(this.tb_gheimatejoze.Text);
                                        this.tb_gheimatejoze.ForeColor = Color.Blue;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // As in the Pause case, this catch shows the raw message before
                            // reporting block 62 and logging it.
                            MessageBox.Show(ex.Message, "Kavand");
                            addtext = " تغيير وضعيت قيمت خريد وفروش وگرفتن اطلاعات از ليست كالاها ونوشتن آنها در تكس باكس پايين صفحه";
                            block = 62;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        }
                        break;
                    }


            }

        }

    }

}
