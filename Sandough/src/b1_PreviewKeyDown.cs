/*
 * Handles key presses on the dg_Allgoods grid by switching on the key code; nothing follows the
 * switch, so any break or return simply ends the handler. PageDown and PageUp step tb_factor to
 * another number from superi_fn.find_fish, move data with superi_fn.movef and reload the header
 * boxes from the matching idcasttmp row. Left, Right, F11, F2, F3 and the question-mark key reset
 * the search, move focus, open dialogs, set or clear the spec flag, or switch the price shown in
 * tb_gheimatejoze. Enter adds an item: a code in sstr with a flagged two-digit prefix is either
 * sent whole to a stored procedure or sliced into an item id and quantity, and other input goes
 * through barcod_group, a credit check and addtoprctmp2 or the numbs dialog. The branches share
 * form fields such as sstr, srch, idkala, shiftstut and fishnonumbsform, so each path that uses
 * the typed or scanned text clears sstr, srch and txtSearch itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Data.SqlClient;
using System.Xml.XPath;
namespace Sandough
{
    public partial class b1 : Form
    {
        /// <summary>
        /// Each press runs exactly one case. A break inside a try block leaves the switch, so every
        /// early break in the steps below ends the handler without running the later steps of that
        /// key.
        /// </summary>
        private void dg_Allgoods_KeyDown(object sender, KeyEventArgs e)
        {
            // i1 carries printcount from the idcasttmp row to the row-colour choice. It starts at
            // 0, so a missing idcasttmp row leads to white rows rather than pink ones.
            int i1 = 0;
            string fj = "";
            switch (e.KeyCode)
            {
                case Keys.Pause:
                    try
                    {
                        // The grid's component settings are reset and then saved, in that order,
                        // so the saved settings are the reset ones and not the layout the user had
                        // before the key press.
                        dg_Allgoods.ResetComponentSettings();
                        dg_Allgoods.SaveComponentSettings();
                    }
                    catch (Exception ex)
                    {
                        // Every catch in this handler follows one pattern: a step text and a block
                        // number go to msg.ok, then a row goes to set_exception_log with the form
                        // name, a fixed tag and the exception message. The tag text is identical
                        // in every catch, so the block number is what tells the steps apart; 2121
                        // is shared by the two discount steps. Only this catch and the
                        // question-mark key's catch also show the raw exception message first.
                        System.Windows.Forms.MessageBox.Show(ex.Message, "cyvelin");
                        addtext = "حذف مرتب سازي از ليست كالا"; block = 43; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    break;
                case Keys.PageDown:
                    try
                    {
                        // PageDown stops when tb_factor already holds 1, or when tb_FishNo equals
                        // the value run_sp.min_id returns for the current user. That comparison is
                        // on text after parsing, so "007" in tb_FishNo is compared as "7". A
                        // non-numeric value in either box throws, is reported as block 44 and ends
                        // the handler, so neither test can be passed by bad input.
                        if (Convert.ToInt32(tb_factor.Text) == 1)
                        {
                            break;
                        }
                        aa = Convert.ToInt32(tb_FishNo.Text);
                        if (aa.ToString() == mainclass.Nz(Convert.ToString(run_sp.min_id(globalvariables.curuserid)), "0"))
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = " بررسي شماره فاكتور وخروج در صورت تاييد فاكتور شماره يك بودن يااولين فاكتور بودن"; block = 44; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        #region moveF
                        // find_fish is given mode 1 and the current tb_factor value; a result of 0
                        // ends the branch before anything is moved. movef receives the old number
                        // twice, as aa and again as the decimal parsed from tb_factor, because
                        // tb_factor is only overwritten with bb after the call returns.
                        aa = Convert.ToInt32(tb_factor.Text);
                        bb = superi_fn.find_fish(1, aa);
                        if (bb == 0)
                        {
                            break;
                        }
                        superi_fn.movef(aa, bb, Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()), this);
                        // After the move tb_factor shows bb and tnff2numbsform follows it.
                        // tb_FishNo is refilled from refresh_label79 for the new number, and
                        // fishnonumbsform is parsed from it with "0" as the mainclass.Nz fallback.
                        // fishnonumbsform must be updated here because the idcasttmp query that
                        // follows is keyed on it.
                        tb_factor.Text = Convert.ToString(bb);
                        tnff2numbsform = Convert.ToInt32((tb_factor.Text));
                        fj = superi_fn.refresh_label79(Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()));
                        tb_FishNo.Text = fj;
                        fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                        tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        addtext = "تغيير شماره فيش  انتقال كالاها بين جداول"; block = 45; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        DataSet dt22 = new DataSet();
                        DataSet dt222 = new DataSet();
                        // The idcasttmp id is appended to the SQL text from fishnonumbsform, and
                        // only the first returned row is read. If these queries fail, the step is
                        // reported as block 46 and timer2, refresh_labels and refresh_nam_paik do
                        // not run.
                        dt22 = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");
                        dt222 = mainclass.selsql("select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma,convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount,mar from idcasttmp where id=" + fishnonumbsform);
                        // mar2 is the mar text with "True" as the mainclass.Nz fallback when a row
                        // exists, and "" when there is none. A bit column prints as "True" or
                        // "False" through ToString, so true gives a yellow tb_mabpardakht and
                        // anything else, including no row, gives WhiteSmoke.
                        string mar2 = dt222.Tables[0].Rows.Count > 0 ? mainclass.Nz(dt222.Tables[0].Rows[0]["mar"].ToString(), "True") : "";
                        if (mar2 == "True")
                        {
                            tb_mabpardakht.BackColor = Color.Yellow;
                        }
                        else
                        {
                            tb_mabpardakht.BackColor = Color.WhiteSmoke;
                        }
                        int temppp2 = dt22.Tables[0].Rows.Count;
                        if (dt222.Tables[0].Rows.Count > 0)
                        {
                            // hazine_haml goes through decimal before it is shown. The query maps
                            // a null id_pakhsh to 0 with isnull, and any value of 0 or less clears
                            // cmb_pakhshnam with SelectedIndex -1 instead of selecting a value; a
                            // positive id is selected by value.
                            tb_hazinehaml.Text = Convert.ToString(Convert.ToDecimal(mainclass.Nz(dt222.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));
                            if (Convert.ToInt32(dt222.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                            {
                                cmb_pakhshnam.SelectedValue = Convert.ToInt32(dt222.Tables[0].Rows[0]["id_pakhsh"]);
                            }
                            else
                            {
                                cmb_pakhshnam.SelectedIndex = -1;
                            }
                            tb_secnam.Text = mainclass.Nz(dt222.Tables[0].Rows[0]["secnam"].ToString(), "");
                            i1 = Convert.ToInt32(mainclass.Nz(dt222.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                        }
                        else
                        {
                            // With no idcasttmp row only tb_hazinehaml and tb_secnam are reset;
                            // cmb_pakhshnam keeps its previous selection and i1 stays 0.
                            tb_hazinehaml.Text = "0";
                            tb_secnam.Text = "";
                        }
                        // The colour is set through RowFormatStyle, so it applies to every row of
                        // dg_SelectedGoods. For example, printcount 2 paints all rows pink, while
                        // 0 or a missing row paints them white.
                        if (i1 == 0)
                        {
                            dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                        }
                        else
                        {
                            dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
                        }
                        // The DataSets are disposed first, and then Refresh_DG_Selected and
                        // refresh_mand_kol run for the number that has just been put into
                        // tb_factor and tb_FishNo.
                        dt22.Dispose();
                        dt222.Dispose();
                        Refresh_DG_Selected();
                        refresh_mand_kol();
                    }
                    catch (Exception ex)
                    {
                        addtext = "تنظيم ساير پارامترها -تخفيف اتوماتيك-وضعيت چاپ- ليبلهاي انتهاي صفحه-عوارض وماليات "; block = 46; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        // After the header reload, timer2 is started with a 200 ms interval and
                        // refresh_labels runs. refresh_nam_paik runs last, outside every try, and
                        // only when all earlier steps of this key succeeded.
                        timer2.Interval = 200;
                        timer2.Enabled = true;
                        refresh_labels();
                    }
                    catch (Exception ex)
                    {
                        addtext = " رفرش ليست كالاي فيش "; block = 47; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    refresh_nam_paik();
                    break;
                case Keys.Prior:
                    try
                    {
                        // PageUp stops when tb_factor already equals run_sp.max_tnff2_2 for the
                        // current user. The first test compares raw text. The second compares
                        // after parsing tb_factor, so "0012" in the box still matches a maximum of
                        // 12. A non-numeric box throws here, is reported as block 48 and ends the
                        // handler.
                        string aaa24 = mainclass.Nz(Convert.ToString(run_sp.max_tnff2_2(globalvariables.curuserid)), "0");
                        if (aaa24 == tb_factor.Text)
                        {
                            break;
                        }
                        aa = Convert.ToInt32(tb_factor.Text);
                        if (aa.ToString() == mainclass.Nz(Convert.ToString(run_sp.max_tnff2_2(globalvariables.curuserid)), ""))
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي شماره آخرين فيش و خروج در صورت نيازدر كليد كي آپ"; block = 48; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        #region moveF
                        aa = Convert.ToInt32(tb_factor.Text);
                        // This is the same move as PageDown, but find_fish gets mode 2 instead of
                        // 1. A result of 0 again ends the branch before movef runs, and tb_factor,
                        // tb_FishNo and the two numbering fields are updated in the same order.
                        bb = superi_fn.find_fish(2, aa);
                        if (bb == 0)
                        {
                            break;
                        }
                        superi_fn.movef(aa, bb, Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()), this);
                        tb_factor.Text = Convert.ToString(bb);
                        tnff2numbsform = Convert.ToInt32((tb_factor.Text));
                        fj = superi_fn.refresh_label79(Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()));
                        tb_FishNo.Text = fj;
                        fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                        tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        addtext = "انتقال كالا بين جداول تمپ در كي آپ"; block = 49; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        DataSet dt2 = new DataSet();
                        DataSet dt21 = new DataSet();
                        dt2 = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");
                        dt21 = mainclass.selsql("select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma,convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount,mar from idcasttmp where id=" + fishnonumbsform);
                        if (dt2.Tables[0].Rows.Count > 0)
                        {
                            if ((Convert.ToInt32(dt2.Tables[0].Rows[0]["apply_takhfif"])) != 0)
                            {
                                int temppp2 = dt21.Tables[0].Rows.Count;
                            }
                            int temppp = dt21.Tables[0].Rows.Count;
                        }
                        // Unlike PageDown, the mar colour is set only inside the row branch. With
                        // no idcasttmp row, tb_mabpardakht keeps whatever colour it already had,
                        // while tb_hazinehaml and tb_secnam are reset.
                        if (dt21.Tables[0].Rows.Count > 0)
                        {
                            tb_hazinehaml.Text = Convert.ToString(Convert.ToDecimal(mainclass.Nz(dt21.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));
                            if (Convert.ToInt32(dt21.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                            {
                                cmb_pakhshnam.SelectedValue = Convert.ToInt32(dt21.Tables[0].Rows[0]["id_pakhsh"]);
                            }
                            else
                            {
                                cmb_pakhshnam.SelectedIndex = -1;
                            }
                            tb_secnam.Text = mainclass.Nz(dt21.Tables[0].Rows[0]["secnam"].ToString(), "");
                            i1 = Convert.ToInt32(mainclass.Nz(dt21.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                            // Here mar2 is always the row's mar text with "True" as the fallback,
                            // so a row whose mar is true gives yellow and any other value gives
                            // WhiteSmoke.
                            string mar2 = mainclass.Nz(dt21.Tables[0].Rows[0]["mar"].ToString(), "True");
                            if (mar2 == "True")
                            {
                                tb_mabpardakht.BackColor = Color.Yellow;
                            }
                            else
                            {
                                tb_mabpardakht.BackColor = Color.WhiteSmoke;
                            }
                        }
                        else
                        {
                            tb_hazinehaml.Text = "0";
                            tb_secnam.Text = "";
                        }
                        if (i1 == 0)
                        {
                            dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                        }
                        else
                        {
                            dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
                        }
                        dt2.Dispose();
                        dt21.Dispose();
                        Refresh_DG_Selected();
                        refresh_mand_kol();
                    }
                    catch (Exception ex)
                    {
                        addtext = "تنظيم ساير پارامترها -تخفيف اتوماتيك-عوارض ماليات-جمع فاكتور-وضعيت چاپ-نام دوم-پيك "; block = 50; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        // As with PageDown, timer2, refresh_labels and refresh_nam_paik run only
                        // after the header reload succeeded. A failure here is reported as block
                        // 51 and skips refresh_nam_paik.
                        timer2.Enabled = true;
                        timer2.Interval = 200;
                        refresh_labels();
                    }
                    catch (Exception ex)
                    {
                        addtext = "رفرش ليست كالاهاي فيش وساير ليبلهاي انتهاي صفحه"; block = 51; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    refresh_nam_paik();
                    break;
                case Keys.Left:
                    try
                    {
                        // Left clears sstr and the search box and reloads the goods grid. Before
                        // the reload, txtNS is set to "1" when globalvariables.nag_foroosh is true
                        // and to "0" otherwise. srch becomes "%%" while countprc is below 150, so
                        // 149 gives "%%" and 150 gives the other pattern.
                        sstr = "";
                        if (globalvariables.nag_foroosh == false)
                        {
                            txtNS.Text = "0";
                        }
                        else
                        {
                            txtNS.Text = "1";
                        }
                        if (countprc < 150)
                        {
                            srch = "%%";
                        }
                        else
                        {
                            srch = "ا%";
                        }
                        txtSearch.Text = "";
                        Refresh_DGAllgoods();
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي وضعيت فروش منفي ورفرش ليست كالاها"; block = 52; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    break;
                case Keys.Right:
                    try
                    {
                        // Right does nothing while dg_SelectedGoods has no rows. Otherwise it
                        // moves focus to that grid and resets sstr and srch with the same 150
                        // threshold as Left, but it leaves txtSearch and the goods grid as they
                        // are.
                        if (dg_SelectedGoods.RowCount == 0)
                        {
                            break;
                        }
                        dg_SelectedGoods.Focus();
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
                        addtext = "بررسي  خالي نبودن ليست كالاهاي فيش وانتقال فكوس به ليست كالاهاي فيش و خالي كردن اس اس تي ار"; block = 53; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    break;
                case Keys.Tab:
                    // Nothing follows the switch, so returning here has the same effect as break.
                    return;
                case Keys.F6:
                    // F6 only sets focus_out to 1, and only while globalvariables.no_exit is true;
                    // otherwise the key has no effect.
                    if (globalvariables.no_exit == true)
                    {
                        focus_out = 1;
                    }
                    break;
                case Keys.F11:
                    try
                    {
                        // F11 opens Forms.prc_s modally when globalvariables.cup202 is true, or
                        // else when main.chk_cart() returns true; with both false nothing happens.
                        // sstr is cleared and ps set to 0 before the dialog, and ps is read after
                        // it closes: a value of 1 clears txtSearch.
                        if (globalvariables.cup202 == true)
                        {
                            sstr = "";
                            ps = 0;
                            Forms.prc_s prcs = new Forms.prc_s(this);
                            prcs.ShowDialog();
                            if (ps == 1)
                            {
                                txtSearch.Text = "";
                            }
                        }
                        else
                        {
                            if (main.chk_cart() == true)
                            {
                                sstr = "";
                                ps = 0;
                                Forms.prc_s prcs2 = new Forms.prc_s(this);
                                prcs2.ShowDialog();
                                if (ps == 1)
                                {
                                    txtSearch.Text = "";
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي دسترسي 133و باز كردن فرم كالاي جديد"; block = 54; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    break;
                case Keys.F2:
                    try
                    {
                        // F2 needs a current row, so a Row below 0 ends the handler. Ctrl+F2
                        // writes spec=1 for the row's id through fn_prc() and reloads with
                        // refrsh_hot_kala. Ctrl+F3 writes spec=0 the same way, so the two keys set
                        // and clear one flag.
                        if (dg_Allgoods.Row < 0) break;
                        if (e.Control == true)
                        {
                            idkala = Convert.ToInt32(dg_Allgoods.CurrentRow.Cells["id"].Value);
                            String query5 = "update fn_prc() set spec=1 where id=" + idkala;
                            mainclass.runsql(query5);
                            refrsh_hot_kala();
                            break;
                        }
                        // Plain F2 needs globalvariables.cup212 or main.chk_cart(). idkala is set
                        // from the current row before chprice is opened with this form. The row
                        // index is saved before the modal dialog and written back after it, so the
                        // grid returns to the same position by index.
                        if (!(globalvariables.cup212 == true || main.chk_cart() == true)) break;
                        idkala = Convert.ToInt32(dg_Allgoods.CurrentRow.Cells["id"].Value);
                        Forms.chprice changeprice = new Forms.chprice(this);
                        int holdrow1 = dg_Allgoods.Row;
                        changeprice.ShowDialog();
                        dg_Allgoods.Row = holdrow1;
                    }
                    catch (Exception ex)
                    {
                        addtext = "خواندن اي دي كالا از ليست كالاها و بازكردن فرم تغيير قيمت"; block = 55; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    break;
                case Keys.F3:
                    // Without Ctrl, F3 has no effect. With Ctrl and no current row it returns,
                    // which ends the handler just like break.
                    if (e.Control == true)
                    {
                        if (dg_Allgoods.Row < 0) return;
                        int curr_kala = Convert.ToInt32(dg_Allgoods.CurrentRow.Cells["id"].Value);
                        idkala = curr_kala;
                        String query = "update fn_prc() set spec=0 where id=" + idkala;
                        mainclass.runsql(query);
                        refrsh_hot_kala();
                        break;
                    }
                    break;
                case Keys.OemQuestion:
                    try
                    {
                        // This key needs mainclass.cup(1040). Keys.OemQuestion has the value 191,
                        // so the inner test always passes in this case, and ptype flips between 0
                        // and 1 on every press, even when the list then turns out to be empty.
                        if (mainclass.cup(1040) == false) break;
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
                        if (DtAllgoods.Rows.Count == 0)
                        {
                            break;
                        }
                        // The current row's id is passed to get_data_prc. With ptype 0,
                        // tb_gheimatejoze shows price_takh in dark red; with ptype 1 it shows
                        // lastpric in blue, so the colour tells which price is on screen. Each
                        // value passes through mainclass.cut_per_2 and then mainclass.num_format.
                        // When no row comes back, the box keeps its old text, though ptype has
                        // already flipped.
                        int id_prc = Convert.ToInt32(dg_Allgoods.GetRow().Cells["id"].Value.ToString());
                        DataSet ad = new DataSet();
                        ad = mainclass.selsql("exec get_data_prc @id=" + id_prc);
                        if (ad.Tables[0].Rows.Count != 0)
                        {
                            if (ptype == 0)
                            {
                                tb_gheimatejoze.Text = mainclass.cut_per_2(ad.Tables[0].Rows[0]["price_takh"].ToString());
                                tb_gheimatejoze.ForeColor = Color.DarkRed;
                                tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            }
                            else
                            {
                                tb_gheimatejoze.Text = mainclass.cut_per_2(ad.Tables[0].Rows[0]["lastpric"].ToString());
                                tb_gheimatejoze.ForeColor = Color.Blue;
                                tb_gheimatejoze.Text = mainclass.num_format(tb_gheimatejoze.Text);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message, "cyvelin");
                        addtext = " تغيير وضعيت قيمت خريد وفروش وگرفتن اطلاعات از ليست كالاها ونوشتن آنها در تكس باكس پايين صفحه"; block = 62; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    }
                    break;
                case Keys.Return:
                    // hold_row2 records the selected-goods row count before Enter is processed,
                    // for comparison after the numbs dialog on the non-numeric path.
                    int hold_row2 = dg_SelectedGoods.RowCount;
                    DataTable dt221 = new DataTable();
                    DataTable dt2222 = new DataTable();
                    try
                    {
                        // A pending search timer is stopped and the search is run at once, so the
                        // goods grid and its current row reflect the typed text before Enter reads
                        // them.
                        if (timer_search_prc.Enabled == true)
                        {
                            timer_search_prc.Enabled = false;
                            search_prc();
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي وضعيت تايمر جستجوي كالا در ليست كالاها و انجام جستجو در صورت نياز"; block = 56; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        // Unless globalvariables.cup204 is true, the idcasttmp row for tb_FishNo
                        // is checked: a printcount above 0 plays a sound, and if main.chk_cart()
                        // is false a message is shown and the key is ignored. When chk_cart() is
                        // true only the sound plays and processing continues. A missing row throws
                        // on Rows[0] and ends the key as block 57.
                        if (globalvariables.cup204 == false)
                        {
                            dt221 = run_sp.idcasttmp(Convert.ToInt32(this.tb_FishNo.Text));
                            if (Convert.ToInt32(dt221.Rows[0]["printcount"]) > 0)
                            {
                                paly_sound();
                                if (main.chk_cart() == false)
                                {
                                    MessageBox.Show("اين فيش چاپ شده است و امكان ايجاد تغيير در آن وجود ندارد");
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي دسترسي 204 ووضعيت چاپ قبلي فيش وخروج در صورت نياز"; block = 57; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    // This first pass runs only when sstr has more than two characters,
                    // globalvariables.tarazoo is 1 and main.chk_flag_scale accepts the first two
                    // characters. Each branch sends the code to a stored procedure and returns. A
                    // code matched by none of them falls through to the second pass, which repeats
                    // the same gate.
                    string GetKeydatalan07112 = "0";
                    if (sstr.Length > 2)
                    {
                        GetKeydatalan07112 = sstr.Substring(0, 2);

                        if (globalvariables.tarazoo == 1 && main.chk_flag_scale(GetKeydatalan07112) == 1)
                        {
                            // Before any branch runs, the numeric test is made on txtSearch. When
                            // chk_factor_type returns 1 for the tb_FishNo number, a sound and a
                            // message follow and nothing is added. A shiftstut other than 0, or
                            // globalvariables.show_numb being true, skips this test.
                            if ((mainclass.IsNumeric(this.txtSearch.Text, "", 0, 0) == true) && (shiftstut == 0) && (globalvariables.show_numb == false))
                            {
                                int ff1 = 0;
                                ff1 = Convert.ToInt32(tb_FishNo.Text);
                                ff1 = main.chk_factor_type(ff1);
                                if (ff1 == 1)
                                {
                                    paly_sound();
                                    MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                                    return;
                                }
                            }

                            #region lsg_new
                            // A "25" barcode needs at least 14 characters, because Substring(5, 9)
                            // throws on anything shorter, and the error is shown. For
                            // "25012123456789", fish_no1 is "012" and tarazo_no1 is "123456789".
                            if (sstr.Substring(0, 2) == "25")
                            {
                                using (SqlConnection con = new SqlConnection(global::Sandough.mainclass.ConString))
                                {
                                    // A short code, a non-numeric slice or tb_eshtrak value and a
                                    // SQL error are all shown. After any of them the input is still
                                    // cleared and the receipt grid refreshed.
                                    try
                                    {
                                        string fish_no1 = sstr.Substring(2, 3);
                                        string tarazo_no1 = sstr.Substring(5, 9);
                                        decimal fish_no = Convert.ToDecimal(tarazo_no1);
                                        decimal tarazo_no = Convert.ToInt32(fish_no1);
                                        decimal idcast = Convert.ToInt32(tb_eshtrak.Text);
                                        decimal idtot = Convert.ToDecimal(tb_factor.Text);
                                        con.Open();
                                        SqlCommand SQLC = con.CreateCommand();
                                        SQLC.CommandType = CommandType.StoredProcedure;
                                        SQLC.CommandText = "lsg_scale";
                                        // The procedure gets @st 1, the two slices, the numbers
                                        // from tb_eshtrak and tb_factor, and the whole code as
                                        // @barcod. The "24" branch calls the same procedure
                                        // without @barcod.
                                        SQLC.Parameters.AddWithValue("@st", 1);
                                        SQLC.Parameters.AddWithValue("@fish_no", fish_no);
                                        SQLC.Parameters.AddWithValue("@tarazo_no", tarazo_no);
                                        SQLC.Parameters.AddWithValue("@idcast", idcast);
                                        SQLC.Parameters.AddWithValue("@idtot", idtot);
                                        SQLC.Parameters.AddWithValue("@barcod", sstr);
                                        SQLC.ExecuteNonQuery();
                                    }
                                    catch (Exception ff)
                                    {
                                        MessageBox.Show(ff.Message, "talbedor");
                                    }
                                }
                                // Only dg_SelectedGoods is reloaded here, whereas the "26", "24",
                                // length-23 and "01"–"05" branches also call Refresh_DGAllgoods
                                // and refresh_labels.
                                srch = "%%";
                                sstr = "";
                                txtSearch.Text = "";
                                Refresh_DG_Selected();
                                return;
                            }
                            #endregion
                            #region تراز بین کالا

                            // A "26" code needs at least seven characters, because chars 2-6 are
                            // sliced before the try, which covers only the database call and the
                            // conversions inside it. For "2600123", the procedure gets 123 as
                            // @fish_no_out, a fixed 1 as @tarazo_no, idmainmatch + 1 as @idcast
                            // and tb_factor as @idtot.
                            if (sstr.Substring(0, 2) == "26")
                            {
                                string fish_no1 = sstr.Substring(2, 5);
                                string tarazo_no1 = "1";
                                using (SqlConnection con = new SqlConnection(mainclass.ConString))
                                {
                                    try
                                    {
                                        con.Open();
                                        SqlCommand SQLC = con.CreateCommand();
                                        SQLC.CommandType = CommandType.StoredProcedure;
                                        SQLC.CommandText = "soma_scale";
                                        SQLC.Parameters.AddWithValue("@st", 9);
                                        SQLC.Parameters.AddWithValue("@fish_no_out", Convert.ToInt32(fish_no1));
                                        SQLC.Parameters.AddWithValue("@tarazo_no", Convert.ToInt32(tarazo_no1));
                                        SQLC.Parameters.AddWithValue("@idcast", globalvariables.idmainmatch + 1);
                                        SQLC.Parameters.AddWithValue("@idtot", Convert.ToInt32(tb_factor.Text));
                                        SQLC.ExecuteNonQuery();
                                    }
                                    catch (Exception ff)
                                    {
                                        MessageBox.Show(ff.Message, "talbedor");
                                    }
                                }
                                srch = "%%";
                                sstr = "";
                                txtSearch.Text = "";
                                Refresh_DG_Selected();
                                Refresh_DGAllgoods();
                                refresh_labels();
                                return;
                            }
                            #endregion


                            #region lsg_new  درست
                            // A "24" barcode is sliced at the same positions as "25", but the
                            // slices go through as strings and idcast comes from idmainmatch + 1.
                            // A SQL error is shown.
                            if (sstr.Substring(0, 2) == "24")
                            {
                                // Both slices and the tb_factor conversion come before the try.
                                // For "24012123456789", the text "123456789" goes as @fish_no and
                                // "012" goes as @tarazo_no, both unconverted, with idcast1 as
                                // @idcast and idtot1 as @idtot.
                                string tarazo_no1 = sstr.Substring(5, 9);
                                string fish_no1 = sstr.Substring(2, 3);


                                int idcast1 = globalvariables.idmainmatch + 1;
                                int idtot1 = Convert.ToInt32(tb_factor.Text);
                                using (SqlConnection con = new SqlConnection(global::Sandough.mainclass.ConString))
                                {
                                    try
                                    {
                                        con.Open();
                                        SqlCommand SQLC = con.CreateCommand();
                                        SQLC.CommandType = CommandType.StoredProcedure;
                                        SQLC.CommandText = "lsg_scale";
                                        SQLC.Parameters.AddWithValue("@st", 1);
                                        SQLC.Parameters.AddWithValue("@fish_no", tarazo_no1);
                                        SQLC.Parameters.AddWithValue("@tarazo_no", fish_no1);
                                        SQLC.Parameters.AddWithValue("@idcast", idcast1);
                                        SQLC.Parameters.AddWithValue("@idtot", idtot1);
                                        SQLC.ExecuteNonQuery();
                                    }
                                    catch (Exception ff)
                                    {
                                        MessageBox.Show(ff.Message, "talbedor");
                                    }
                                }
                                srch = "%%";
                                sstr = "";
                                txtSearch.Text = "";
                                Refresh_DG_Selected();
                                Refresh_DGAllgoods();
                                refresh_labels();
                                return;
                            }

                            #endregion
                            #region radin_line_new
                            // Length 23 is tested only after the "25", "26" and "24" prefixes, so
                            // a 23-character code with one of those prefixes never reaches this
                            // branch. Chars 0-6 become @fish_no and chars 13-14 become @tarazo_no:
                            // for "12345670000004500000000" that is 1234567 and 45, converted
                            // inside the try.
                            if (sstr.Length == 23)
                            {
                                string fish_no1 = sstr.Substring(0, 7);
                                string tarazo_no1 = sstr.Substring(13, 2);
                                using (SqlConnection con = new SqlConnection(mainclass.ConString))
                                {
                                    try
                                    {
                                        con.Open();
                                        SqlCommand SQLC = con.CreateCommand();
                                        SQLC.CommandType = CommandType.StoredProcedure;
                                        SQLC.CommandText = "radin_scale";
                                        SQLC.Parameters.AddWithValue("@st", 1);
                                        SQLC.Parameters.AddWithValue("@fish_no", Convert.ToInt32(fish_no1));
                                        SQLC.Parameters.AddWithValue("@tarazo_no", Convert.ToInt32(tarazo_no1));
                                        SQLC.Parameters.AddWithValue("@idcast", Convert.ToInt32(tb_eshtrak.Text));
                                        SQLC.Parameters.AddWithValue("@idtot", Convert.ToInt32(tb_factor.Text));
                                        SQLC.ExecuteNonQuery();
                                    }
                                    catch (Exception ff)
                                    {
                                        MessageBox.Show(ff.Message, "talbedor");
                                    }
                                }
                                srch = "%%";
                                sstr = "";
                                txtSearch.Text = "";
                                Refresh_DG_Selected();
                                Refresh_DGAllgoods();
                                refresh_labels();
                                return;
                            }

                            #endregion
                            #region karin_line new
                            // Prefixes "01" to "05" need at least 25 characters, because sum_kala
                            // is read from chars 17-24. The prefix itself is sent as tarazo_no,
                            // and chars 7-9 are sent as fish_no_out. A short code or a SQL error
                            // is shown.
                            if ((sstr.Substring(0, 2) == "01") || (sstr.Substring(0, 2) == "02") || (sstr.Substring(0, 2) == "03") || (sstr.Substring(0, 2) == "04") || (sstr.Substring(0, 2) == "05"))
                            {
                                using (SqlConnection con = new SqlConnection(mainclass.ConString))
                                {
                                    try
                                    {
                                        // For "0100000123000000012345678", chars 7-9 ("123") go as
                                        // @fish_no_out, "01" goes as @tarazo_no and "12345678"
                                        // goes as @sum_kala, all as text. Only tb_eshtrak and
                                        // tb_factor are converted to numbers.
                                        string fish_no1 = sstr.Substring(7, 3);
                                        string tarazo_no1 = sstr.Substring(0, 2);
                                        string sum_kala1 = sstr.Substring(17, 8);
                                        con.Open();
                                        SqlCommand SQLC = con.CreateCommand();
                                        SQLC.CommandType = CommandType.StoredProcedure;
                                        SQLC.CommandText = "karin_scale";
                                        SQLC.Parameters.AddWithValue("@st", 1);
                                        SQLC.Parameters.AddWithValue("@fish_no_out", fish_no1);
                                        SQLC.Parameters.AddWithValue("@tarazo_no", tarazo_no1);
                                        SQLC.Parameters.AddWithValue("@sum_kala", sum_kala1);
                                        SQLC.Parameters.AddWithValue("@idcast", Convert.ToInt32(tb_eshtrak.Text));
                                        SQLC.Parameters.AddWithValue("@idtot", Convert.ToInt32(tb_factor.Text));
                                        SQLC.ExecuteNonQuery();
                                    }
                                    catch (Exception ff)
                                    {
                                        MessageBox.Show(ff.Message, "talbedor");
                                    }
                                }
                                srch = "%%";
                                sstr = "";
                                txtSearch.Text = "";
                                Refresh_DG_Selected();

                                Refresh_DGAllgoods();
                                refresh_labels();
                                return;
                            }
                            #endregion

                        }
                    }
                    // In the second pass, tedaddarkhasti starts at 1, and the branches set it and
                    // idkala from the code instead of calling a procedure. A flagged prefix that
                    // no branch handles keeps quantity 1 and the idkala already held. The pass
                    // always ends in the shared add step and its break, so the generic Enter path
                    // is never reached for a flagged prefix.
                    decimal tedaddarkhasti = 1;
                    string GetKeydatalan = "0";
                    if (sstr.Length > 2)
                    {
                        GetKeydatalan = sstr.Substring(0, 2);
                        if ((globalvariables.tarazoo == 1) && (main.chk_flag_scale(GetKeydatalan) == 1))
                        {
                            // Here the return-type test checks that sstr is numeric, rather than
                            // txtSearch as in the first pass; the other conditions and the message
                            // are the same.
                            if ((mainclass.IsNumeric(this.sstr, "", 0, 0) == true) && (shiftstut == 0) && (globalvariables.show_numb == false))
                            {
                                int ff1 = 0;
                                ff1 = Convert.ToInt32(tb_FishNo.Text);
                                ff1 = main.chk_factor_type(ff1);
                                if (ff1 == 1)
                                {
                                    paly_sound();
                                    MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                                    return;
                                }
                            }
                            #region lsg
                            // A "21" code that fails main.is_ean13 is discarded with a sound.
                            // Otherwise khat1 is char 2, the lookup code is chars 3-6 and the
                            // quantity is chars 7-11 divided by 1000. search_cod_dibal3 must run
                            // before search_cod_dibal, because the latter overwrites idkala with
                            // the found id. For "2112345012507": khat1 1, code 2345, quantity
                            // 1250/1000 = 1.25, or 1250 when flag1 is 1.
                            if (sstr.Substring(0, 2) == "21")
                            {
                                if (main.is_ean13(this.sstr) == false)
                                {
                                    srch = "%%";
                                    sstr = "";
                                    txtSearch.Text = "";
                                    paly_sound();
                                    return;
                                }
                                flag_barcod_khati = 1;
                                int khat1 = 0;
                                khat1 = Convert.ToInt32(sstr.Substring(2, 1));
                                idkala = Convert.ToInt32(sstr.Substring(3, 4));

                                int flag1 = 0;
                                flag1 = run_sp.search_cod_dibal3(idkala, khat1);
                                idkala = run_sp.search_cod_dibal(idkala, khat1);
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;

                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                    return;
                                }
                                if (flag1 == 1)
                                {
                                    tedaddarkhasti = tedaddarkhasti * 1000;
                                }
                            }

                            // "43" slices like "21" but skips the EAN-13 test, and its quantity is
                            // never multiplied by 1000; a lookup result of 0 stops with the
                            // not-found message.
                            if (sstr.Substring(0, 2) == "43")
                            {
                                flag_barcod_khati = 1;
                                idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                int khat1 = 0;
                                khat1 = Convert.ToInt32(sstr.Substring(2, 1));

                                int flag1 = 0;
                                flag1 = run_sp.search_cod_dibal3(idkala, khat1);
                                idkala = run_sp.search_cod_dibal(idkala, khat1);
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;

                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                    return;
                                }
                            }

                            // For "27", chars 2-6 are the lookup code with khat1 fixed at 0, and
                            // flag1 stays 0, so the quantity is never multiplied by 1000. For
                            // "270012302500", code 123 is looked up and the quantity is 2500/1000
                            // = 2.5.
                            if (sstr.Substring(0, 2) == "27")
                            {
                                flag_barcod_khati = 1;
                                idkala = Convert.ToInt32(sstr.Substring(2, 5));
                                int flag1 = 0;
                                int khat1 = 0;
                                idkala = run_sp.search_cod_dibal(idkala, khat1);
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;

                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                    return;
                                }
                                if (flag1 == 1)
                                {
                                    tedaddarkhasti = tedaddarkhasti * 1000;
                                }
                            }

                            if (sstr.Substring(0, 2) == "28")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                idkala = (Convert.ToInt32(sstr.Substring(2, 5)));
                                // The LIKE match takes the five digits as scanned, so "00456"
                                // keeps its leading zeros; the conversion above only checks it is
                                // a number. An empty result is turned into "0", so a missed lookup
                                // ends in the not-found message.
                                string id = main.DLookup("id", "fn_prc()", " barcod like '%" + sstr.Substring(2, 5) + "%'");
                                id = mainclass.Nz(id, "0");
                                if (id.Trim() == "")
                                {
                                    id = "0";
                                }
                                idkala = Convert.ToInt32(id);

                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(radin_line)");
                                    return;
                                }
                            }

                            // For "23", chars 2-6 go to run_sp.idkala_radin as text, so leading
                            // zeros are kept; a result of 0 plays a sound, shows a message and
                            // ends the key.
                            if (sstr.Substring(0, 2) == "23")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                string barcod1 = sstr.Substring(2, 5);
                                idkala = 0;
                                idkala = run_sp.idkala_radin(barcod1);
                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("کالا پیدا نشد", "talbedor");
                                    return;
                                }
                            }
                            // "42" and "22" barcodes set the quantity, and the item is the goods
                            // grid's current row, whose price is taken below.
                            if (sstr.Substring(0, 2) == "42")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                            }
                            // "44" slices like "43" but has no not-found stop and does not set
                            // flag_barcod_khati. A 0 from search_cod_dibal therefore skips the box
                            // check and reaches the add step with idkala 0.
                            if (sstr.Substring(0, 2) == "44")
                            {
                                idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                int khat1 = 0;
                                khat1 = Convert.ToInt32(sstr.Substring(2, 1));

                                int flag1 = 0;
                                flag1 = run_sp.search_cod_dibal3(idkala, khat1);
                                idkala = run_sp.search_cod_dibal(idkala, khat1);
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                            }
                            if (sstr.Substring(0, 2) == "22")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                                idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                            }
                            // "20" follows the "21" rules, including the ×1000 step when flag1 is
                            // 1, but without the EAN-13 test.
                            if (sstr.Substring(0, 2) == "20")
                            {
                                flag_barcod_khati = 1;
                                idkala = Convert.ToInt32(sstr.Substring(3, 4));
                                int khat1 = 0;
                                khat1 = Convert.ToInt32(sstr.Substring(2, 1));

                                int flag1 = 0;
                                flag1 = run_sp.search_cod_dibal3(idkala, khat1);
                                idkala = run_sp.search_cod_dibal(idkala, khat1);
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;

                                if (idkala == 0)
                                {
                                    paly_sound();
                                    MessageBox.Show("این کد کالا در لیست کالاها پیدا نشد(dibal_line)");
                                    return;
                                }
                                if (flag1 == 1)
                                {
                                    tedaddarkhasti = tedaddarkhasti * 1000;
                                }
                            }
                            // "29" divides chars 7-11 by 10000, so "12345" gives 1.2345. idkala is
                            // not assigned in this branch, so it keeps whatever the field already
                            // held.
                            if (sstr.Substring(0, 2) == "29")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 10000;
                            }
                            if (sstr.Substring(0, 2) == "27")
                            {
                                tedaddarkhasti = Convert.ToDecimal(sstr.Substring(7, 5)) / 1000;
                            }
                            #endregion

                            // Fractional quantities are allowed only when the item's box value is
                            // 1. For example, box 6 with quantity 1.25 shows the message and ends
                            // the key, while box 6 with 3.000 passes because Math.Floor leaves it
                            // unchanged. An idkala of 0 skips the check.
                            if (idkala != 0)
                            {
                                int box1 = Convert.ToInt32(main.DLookup("box", "fn_prc()", "id=" + idkala));
                                if (box1 != 1 && tedaddarkhasti != Math.Floor(tedaddarkhasti))
                                {
                                    MessageBox.Show("تعداد در واحد کالا یک نیست و امکان ثبت تعداد اعشاری برای آن وجود ندارد", "cyvelin");
                                    return;
                                }
                            }
                            // The default unit price is read from the goods grid's current row. If
                            // sstr is listed in barcod_group with box_barcod above 1, price_box is
                            // spread over the box instead: price_box 120000 and box_barcod 12 give
                            // unit price 10000 and quantity 12, and binaryus_barcode becomes 1.
                            // Single quotes are doubled so that the code stays inside the SQL
                            // string literal.
                            int binaryus_barcode = 0;
                            decimal addtoprctmp212 = Convert.ToDecimal(dg_Allgoods.GetValue("price").ToString());
                            int chk_barcode = main.Dcount("id", "barcod_group", "box_barcod > 1 and barcod='" + this.sstr.Replace("'", "''") + "'");
                            if (chk_barcode > 0)
                            {
                                addtoprctmp212 = Convert.ToDecimal(main.DLookup("price_box", "barcod_group", "barcod='" + this.sstr.Replace("'", "''") + "'"));
                                tedaddarkhasti = Convert.ToDecimal(main.DLookup("box_barcod", "barcod_group", "barcod='" + this.sstr.Replace("'", "''") + "'"));
                                addtoprctmp212 = addtoprctmp212 / tedaddarkhasti;
                                binaryus_barcode = 1;
                            }

                            decimal ttt = addtoprctmp212 * tedaddarkhasti;

                            // With shiftstut 0 and globalvariables.show_frm_numb 0, the item is
                            // added directly through addtoprctmp2. Otherwise the numbs dialog
                            // opens with the quantity filled in, and shiftstut is reset to 0
                            // afterwards.
                            if (shiftstut == 0 & globalvariables.show_frm_numb == 0)
                            {
                                addtoprctmp2(tedaddarkhasti, idkala, addtoprctmp212, binaryus_barcode);
                            }
                            else
                            {
                                Forms.numbs numbss = new Forms.numbs(this);
                                numbss.tb_tedaddarkhasti.Text = tedaddarkhasti.ToString();
                                numbss.ShowDialog();
                                shiftstut = 0;

                            }


                            GetKeydatalan07112 = "0";
                            // The discount step runs takhfif_rules with mode 2, the current time
                            // and fishnonumbsform, but only when globalvariables.av_ma is
                            // non-zero. A failure is reported as block 2121, and the input is
                            // still cleared after it.
                            try
                            {
                                DataSet Dt212 = new DataSet();
                                Dt212 = mainclass.selsql("select  takh_factor, takh, takh_kala from idcasttmp where id=" + fishnonumbsform);
                                int temp = Dt212.Tables[0].Rows.Count;
                                if (Convert.ToInt32(globalvariables.av_ma) != 0)
                                {
                                    takhfif_rules(2, System.DateTime.Now, fishnonumbsform);
                                }
                            }
                            catch (Exception ex)
                            {
                                addtext = "ذخيره ساير اطلاعات مانند تخفيف و جمع فاكتور در اي دي كست تمپ"; block = 2121; msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            }

                            this.txtSearch.Text = "";
                            // An empty tb_mand is set to "0". srch, sstr and txtSearch are then
                            // reset and the goods grid reloaded before the break ends the key.
                            if (string.IsNullOrEmpty(this.tb_mand.Text) == true)
                            {
                                this.tb_mand.Text = "0";
                            }
                            srch = "%%";
                            sstr = "";
                            txtSearch.Text = "";
                            Refresh_DGAllgoods();
                            break;

                        }

                    }
                    // An empty goods list never adds anything, and this block always ends the key.
                    // A code for which run_sp.fn_prc_Count returns rows, or a trimmed length above
                    // 14 other than 18, only plays a sound; for example 15 characters stops here
                    // while 18 goes on. A numeric code then opens prc_s when cup202 is true, or
                    // else shows the not-found message with the code; non-numeric text ends
                    // silently.
                    try
                    {
                        if (DtAllgoods.Rows.Count == 0)
                        {
                            DataTable DT1 = new DataTable();
                            DT1 = run_sp.fn_prc_Count(sstr);
                            if (DT1.Rows.Count > 0)
                            {
                                paly_sound();
                                break;
                            }
                            if (sstr.Trim().Length > 14 && sstr.Trim().Length != 18)
                            {
                                paly_sound();
                                break;
                            }

                            if (mainclass.IsNumeric(this.sstr, "", 0, 0) == true)
                            {

                                if (globalvariables.cup202 == true)
                                {
                                    ps = 0;
                                    paly_sound();

                                    Forms.prc_s prcs = new Forms.prc_s(this);
                                    prcs.ShowDialog();
                                    if (ps == 1)
                                    {
                                        txtSearch.Text = "";
                                    }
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
                                    System.Windows.Forms.MessageBox.Show("کالایی با این بارکد یافت نشد\n\n" + sstr, "talbedor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                                }
                            }
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        addtext = "بررسي نياز به باز كردن فرم كالاي جديد و باز كردن آن در صورت خالي بودن ليست كالاها"; block = 58; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    try
                    {
                        // idkala comes from the current grid row; no current row or a non-numeric
                        // id is reported as block 59 and ends the key.
                        idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                    }
                    catch (Exception ex)
                    {
                        addtext = "گرفتن اي دي كالا از ليست كالاها"; block = 59; msg.ok(block, addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                        break;
                    }
                    // An empty sstr takes the search box text, so later steps that read sstr see
                    // what was typed.
                    if (this.sstr == "")
                    {
                        this.sstr = this.txtSearch.Text;
                    }
                    // Only numeric search text with shiftstut 0 and globalvariables.show_numb
                    // false takes the direct path; it runs the same return-type test as the
                    // flagged-prefix passes before anything is added.
                    if ((mainclass.IsNumeric(this.txtSearch.Text, "", 0, 0) == true) && (shiftstut == 0) && (globalvariables.show_numb == false))
                    {
                        int ff1 = 0;
                        ff1 = Convert.ToInt32(tb_FishNo.Text);
                        ff1 = main.chk_factor_type(ff1);
                        if (ff1 == 1)
                        {
                            paly_sound();
                            MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                            return;
                        }
                        int addpric1 = 0;
                        #region barcod_group
                        try
                        {
                            // Here barcod_group is matched against txtSearch rather than sstr, and
                            // the quantity is set back to 1 before the match. A box match gives
                            // the per-unit price and the box quantity, as in the second pass, with
                            // addpric1 set to 1.
                            decimal addtoprctmp212 = Convert.ToDecimal(dg_Allgoods.GetValue("price").ToString());
                            tedaddarkhasti = 1;

                            int chk_barcode = main.Dcount("id", "barcod_group", "box_barcod > 1 and barcod='" + this.txtSearch.Text.Replace("'", "''") + "'");
                            if (chk_barcode > 0)
                            {
                                addtoprctmp212 = Convert.ToDecimal(main.DLookup("price_box", "barcod_group", "barcod='" + this.txtSearch.Text.Replace("'", "''") + "'"));
                                tedaddarkhasti = Convert.ToDecimal(main.DLookup("box_barcod", "barcod_group", "barcod='" + this.txtSearch.Text.Replace("'", "''") + "'"));
                                addtoprctmp212 = addtoprctmp212 / tedaddarkhasti;
                                addpric1 = 1;
                            }

                            // ttt is the total being added, for example 10000 × 12 = 120000 for
                            // the box match. run_sp.check_credit_addkala gets txt17, ttt and
                            // tb_FishNo; a false result plays a sound, shows a message, clears
                            // sstr and the search box, and ends the key before anything is added.
                            decimal ttt = addtoprctmp212 * tedaddarkhasti;

                            #region چک مبلغ بستانکاری

                            if (!run_sp.check_credit_addkala(Convert.ToInt32(txt17.Text), ttt, Convert.ToInt32(tb_FishNo.Text)))
                            {
                                paly_sound();
                                MessageBox.Show("عدم امکان ثبت کالا ، بدهی بیش از اعتبار است");
                                sstr = "";
                                this.txtSearch.Text = "";
                                break;
                            }
                            #endregion
                            if (idkala != 0)
                            {
                                int box1 = Convert.ToInt32(main.DLookup("box", "fn_prc()", "id=" + idkala));
                                if (box1 != 1 && tedaddarkhasti != Math.Floor(tedaddarkhasti))
                                {
                                    MessageBox.Show("تعداد در واحد کالا یک نیست و امکان ثبت تعداد اعشاری برای آن وجود ندارد", "cyvelin");
                                    return;
                                }
                            }
                            // When price_masraf_list has more than one row for idkala, sound2 is
                            // started on a Task so it plays while the numbs dialog is open, and
                            // the dialog is used instead of a direct add. The break then skips the
                            // discount step and the clearing of txtSearch.
                            int countt1 = main.Dcount("id", "price_masraf_list", "idprc=" + idkala);
                            if (countt1 > 1)
                            {
                                System.Action Sound2 = () => sound2();
                                var TT = new System.Threading.Tasks.Task(Sound2);
                                TT.Start();
                                Forms.numbs numbss = new Forms.numbs(this);
                                numbss.ShowDialog();
                                shiftstut = 0;
                                break;
                            }
                            else
                            {
                                // With one or no price_masraf_list row, the item is added directly
                                // with the quantity, the unit price and addpric1, which is 1 only
                                // for a box barcode.
                                addtoprctmp2(tedaddarkhasti, idkala, addtoprctmp212, addpric1);
                            }

                            GetKeydatalan07112 = "0";
                            try
                            {
                                DataSet Dt212 = new DataSet();
                                Dt212 = mainclass.selsql("select  takh_factor, takh, takh_kala from idcasttmp where id=" + fishnonumbsform);
                                int temp = Dt212.Tables[0].Rows.Count;
                                if (Convert.ToInt32(globalvariables.av_ma) != 0)
                                {
                                    takhfif_rules(2, System.DateTime.Now, fishnonumbsform);
                                }
                            }
                            catch (Exception ex)
                            {
                                addtext = "ذخيره ساير اطلاعات مانند تخفيف و جمع فاكتور در اي دي كست تمپ"; block = 2121; msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            }

                            this.txtSearch.Text = "";
                            if (string.IsNullOrEmpty(this.tb_mand.Text) == true)
                            {
                                this.tb_mand.Text = "0";
                            }

                        }
                        catch (Exception ex)
                        {
                            addtext = "گرفتن اي دي از ليست كالا و برسي باركد بودن متن عبارت وارد شده و استفاده از اد تو پرايس 2 در صورت نياز"; block = 60; msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            break;
                        }
                        #endregion
                    }
                    else
                    {
                        if (globalvariables.show_frm_numb == 0)
                        {
                            int holdrow_all = dg_Allgoods.Row;
                            try
                            {
                                Convert.ToDouble(dg_Allgoods.CurrentRow.Cells["id"].Value.ToString());
                                firstopendg = 1;
                                this.txtSearch.Text = "";
                                Forms.numbs numbs1 = new Forms.numbs(this);
                                numbs1.ShowDialog();
                                shiftstut = 0;
                            }
                            catch (Exception ex)
                            {
                                addtext = "گرفتن اي دي از ليست كالا و باز كردن فرم تعداد ورفرش ليست كالا به حالت اوليه وپيدا كردن كالاي جاري وانتقال فكوس به آن  در ليست كالاها"; block = 61; msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                break;
                            }
                            // Both grids are reloaded, and the saved goods-grid row index is
                            // written back. An index no longer valid after the reload is ignored
                            // by the empty catch.
                            Refresh_DG_Selected();
                            Refresh_DGAllgoods();
                            try
                            {
                                dg_Allgoods.Row = holdrow_all;
                            }
                            catch
                            {
                            }

                            if (hold_row2 == dg_SelectedGoods.RowCount)
                            {
                                break;
                            }
                        }
                    }
                    break;
            }
        }
    }
}
