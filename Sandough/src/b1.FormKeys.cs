/*
 * Handles keyboard shortcuts on the sales form and switches which receipt the form is showing.
 * Form1_KeyDown reacts only to a fixed set of keys, and each key drives one flow. Insert starts a
 * new invoice, F1/F4/F7/F12 open dialogs, F3 prints or skips printing, and F5 records a card
 * payment. F8 imports goods read from a scale. select_fish loads an existing receipt into the
 * form, and the fields tb_factor, tb_FishNo, tnff2numbsform and fishnonumbsform are kept in step
 * so later stored-procedure calls and refreshes read the same receipt. Almost every step sits in
 * its own try block whose catch shows a numbered block message through msg.ok, logs the exception
 * text through run_sp.set_exception_log and then stops the handler.
 */
using System;
using System.Windows.Forms;
using Sandough.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Media;


using System.IO.Ports;
using System.Timers;

namespace Sandough {
    public partial class b1 : Form
    {
        #region Form Event

        /// <summary>
        /// Every handled key ends with a return inside the switch, so at most one action runs per
        /// key press. A key outside the filter below does nothing at all.
        /// </summary>
        public void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // The operands are joined with the non-short-circuit | operator, so every comparison
            // is evaluated. The result is still a plain OR: the block is entered if the key
            // matches any listed code.
            if (e.KeyCode == Keys.ControlKey | e.KeyCode == Keys.Down | e.KeyCode == Keys.F4 | e.KeyCode == Keys.F8 | e.KeyCode == Keys.Up |
                e.KeyCode == Keys.F9 | e.KeyCode == Keys.F12 | e.KeyCode == Keys.F3 | e.KeyCode == Keys.F2 | e.KeyCode == Keys.Escape |
                e.KeyCode == Keys.F7 | e.KeyCode == Keys.Insert | e.KeyCode == Keys.F6 | e.KeyCode == Keys.F5 | e.KeyCode == Keys.F10 | e.KeyCode == Keys.F1)
            {
                // The connection is created for every filtered key but is opened and used only by
                // the F8 branch, which closes it in its finally block.
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);

                System.Data.DataTable tbfish = new System.Data.DataTable();
                int p1p;
                int p2p;
                int p3p;
                int p4p;
                int p5p;
                string p6p;

                System.Data.DataTable dtt = new System.Data.DataTable();

                // The form-level counters aa and bb are cleared on each key press, so Insert
                // always starts from zero rather than from a previous press.
                aa = 0;

                bb = 0;



                // These flags are only ever set to 1 here and never cleared in this handler. Any
                // reset has to happen where they are consumed.
                if (e.Control == true)
                {
                    shiftstut = 1;
                }
                if (e.Shift == true)
                {
                    shift_print = 1;
                }



                // Holding Ctrl or Shift does not stop the switch. The individual cases (F3, F4)
                // check the modifiers themselves where it matters.
                switch (e.KeyCode)
                {



                    // Insert creates a new invoice. It computes the next invoice number, moves the
                    // form to it through superi_fn.movef, then asks for the receipt number and
                    // resets the totals for an empty receipt.
                    case Keys.Insert:
                        aa = 0;
                        try
                        {
                            // aa keeps the current invoice number, so the form can be put back on
                            // it if movef refuses the move. A non-numeric tb_factor throws here
                            // and aborts with block 85.
                            aa = System.Convert.ToInt32(tb_factor.Text);
                            st = 4;
                            // txt17 holds the number passed to b1_sp as its scale argument and to
                            // movef and refresh_label79. It must parse as an integer, or the whole
                            // Insert action is aborted.
                            int scale = Convert.ToInt32(txt17.Text.Trim());
                            dtt = (run_sp.b1_sp(st, scale));
                            // Stored-procedure mode st=4 returns at least one row with a column m.
                            // If no row comes back, Rows[0] throws and the catch aborts the
                            // action.
                            bb = Convert.ToInt32(dtt.Rows[0]["m"]);
                            // The new invoice number is m + 1. For example, m = 57 makes tb_factor
                            // show "58", and tnff2numbsform is set to 58.
                            tb_factor.Text = (Convert.ToString(bb + 1));
                            tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                            // bb is zeroed again before movef, so movef always receives 0 as its
                            // second argument on this path.
                            bb = 0;
                        }
                        catch (Exception ex)
                        {
                            addtext = "تنظيم پارامترها قبل از تشكيل فيش جديد-شماره فاكتور جاري - شماره حساب جاري-شماره فيش جاري";
                            block = 85;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }

                        try
                        {
                            // movef gets the old invoice number (aa), 0, the txt17 value and the
                            // new number from tb_factor. A false result means the move did not
                            // take place, and the form is rolled back in the block below.
                            if (!superi_fn.movef(aa, bb, Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()),this))
                            {
                                // The old invoice number is restored, and every amount box is
                                // reset to "0" so the screen does not show half-moved totals.
                                tb_factor.Text = aa.ToString();
                                tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                                tb_jamefactor.Text = "0";
                                jamefactor_paytmp_form = 0;
                                tb_takhfif.Text = "0";
                                tb_av_ma.Text = "0";
                                tb_mabpardakht.Text = "0";
                                tb_prdakhti.Text = "0";
                                tb_mande.Text = "0";
                                tb_mand_kol.Text = "0";
                                tb_hazinehaml.Text = "0";
                                cmb_pakhshnam.SelectedIndex = -1;
                                tb_secnam.Text = "";
                                tb_nam_pike.Text = "";
                                dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                                // An empty tb_mand would break later numeric parsing, so it is set
                                // to "0" only when blank; a non-empty value is left as it is.
                                if ((tb_mand.Text == ""))
                                {
                                    tb_mand.Text = "0";
                                }

                                // The selected-goods grid is reloaded for the restored invoice
                                // before the handler returns.
                                Refresh_DG_Selected();

                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "اجراي روال اضافه كردن فيش جديد و باز گرداندن مقادير تكسهاي روي صفحه در صورت رخ دادن خطا";
                            block = 86;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }

                        try
                        {
                            string re = "";

                            // refresh_label79 returns the receipt number that belongs to the new
                            // invoice. It becomes tb_FishNo, and its numeric value becomes
                            // fishnonumbsform, which select_fish and other queries use.
                            re = (superi_fn.refresh_label79(Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim())));

                            tb_FishNo.Text = re.ToString();

                            // If the returned text is blank, Nz substitutes "0" and
                            // fishnonumbsform becomes 0.
                            fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                            jamefactor_paytmp_form = 0;

                            tb_mabpardakht.BackColor = System.Drawing.Color.WhiteSmoke;

                            // timer2 is started with a 200 ms interval, and its tick runs after
                            // this handler has returned. The text boxes reset after refresh_labels
                            // set the values for the new receipt.
                            timer2.Interval = 200;
                            timer2.Enabled = true;
                            refresh_labels();

                            tb_hazinehaml.Text = "0";
                            tb_takhfif.Text = "0";
                            cmb_pakhshnam.SelectedIndex = -1;
                            tb_secnam.Text = "";
                            tb_nam_pike.Text = "";
                        }
                        catch (Exception ex)
                        {
                            addtext = " پركردن شماره فاكتور و خالي كردن تكستهاي روي صفحه ";
                            block = 87;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }

                        try
                        {
                            // The row colour goes back to white because a new receipt has not been
                            // printed. select_fish uses pink for printed receipts.
                            dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                        }
                        catch (Exception ex)
                        {
                            addtext = "سفيد كردن بك گروند ليست كالاهاي فيش جاري";
                            block = 88;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }

                        return;




                    // F12 opens the new-account form modally, so the handler blocks until it
                    // closes.
                    case Keys.F12:
                        try
                        {
                            newcast _frmnewcast = new newcast();
                            _frmnewcast.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            addtext = "باز كردن فرم طرف حساب جديد";
                            block = 84;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }
                        return;



                    // Escape, F2 and F6 are accepted by the filter but do nothing on key down. F6
                    // is acted on in Form1_KeyUp instead.
                    case Keys.Escape:
                        return;

                    case Keys.F1:
                        try
                        {
                            // The list of receipts receives this form, so it can load the chosen
                            // receipt back into it, such as through select_fish.
                            fishlist _fishlist = new fishlist(this);
                            {
                                _fishlist.ShowDialog();
                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = " باز كردن ليست فيشها";
                            block = 65;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }
                        return;

                    case Keys.F2:
                        return;

                    // F3 finishes the current receipt. The setting globalvariables.paf3 decides
                    // how: 1 always prints, 2 never prints, 3 asks with Yes as default and 4 asks
                    // with No as default.
                    case Keys.F3:
                        {
                            // Ctrl+F3 is ignored, so the finishing action runs only for F3 pressed
                            // without Ctrl.
                            if (e.Control == true)
                            {
                                return;
                            }

                            // In each mode, set_count_print runs before autofish, so the print
                            // count is recorded before the form moves on. print_factor, when
                            // called, comes first of all.
                            if (globalvariables.paf3 == 1)
                            {
                                print_factor();
                                set_count_print();
                                autofish();
                            }

                            if (globalvariables.paf3 == 2)
                            {
                                set_count_print();
                                autofish();
                            }

                            // Answering No skips printing but still records the count and moves
                            // on, so the receipt is closed either way.
                            if (globalvariables.paf3 == 3)
                            {
                                DialogResult _bool = MessageBox.Show("آیا مایل به چاپ فاکتور هستید", "cyvelin", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                                if (_bool == System.Windows.Forms.DialogResult.No)
                                {
                                    set_count_print();
                                    autofish();
                                    return;
                                }
                                print_factor();
                                set_count_print();
                                autofish();
                            }

                            if (globalvariables.paf3 == 4)
                            {
                                DialogResult _bool = MessageBox.Show("آیا مایل به چاپ فاکتور هستید", "cyvelin", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
                                if (_bool == System.Windows.Forms.DialogResult.No)
                                {
                                    set_count_print();
                                    autofish();
                                    return;
                                }
                                print_factor();
                                set_count_print();
                                autofish();
                                return;
                            }

                            // Any paf3 value outside 1 to 4 falls through here without printing or
                            // closing the receipt.
                            return;
                        }





                    // F4 opens the payment dialog for the current total.
                    case Keys.F4:
                        try
                        {
                            // Shift+F4 is ignored.
                            if (e.Shift)
                            {
                                return;
                            }

                            // The total must pass mainclass.IsNumeric with the arguments shown
                            // before the payment dialog opens.
                            if (!mainclass.IsNumeric(this.tb_jamefactor.Text, "", 0, 1))
                            {
                                return;
                            }
                            else
                            {
                                // The string test catches the exact text "0". The decimal test
                                // below also catches forms like "0.00" or " 0 ", which are not
                                // equal to "0" as strings.
                                if ((this.tb_jamefactor.Text) == "0")
                                {
                                    return;
                                }

                                if ((Convert.ToDecimal(this.tb_jamefactor.Text.Trim()) == 0))
                                {
                                    return;
                                }
                                // paytmp receives this form, so it can read from and write back to
                                // this form's fields while it is open.
                                paytmp _paytmp = new paytmp(this);
                                _paytmp.ShowDialog();

                            }
                        }
                        catch (Exception ex)
                        {
                            addtext = "بررسي صفر نبودن جمع فاكتور و باز كردن ليست پرداخت";
                            block = 78;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                            return;
                        }
                        return;

                    // F5 records a card payment for the full amount in tb_mabpardakht. A payment
                    // row with typ=3 marks a card payment.
                    case Keys.F5:
                        {
                            int nm;
                            // The receipt number is converted to int before it is concatenated, so
                            // the condition text contains only digits. A non-numeric tb_FishNo
                            // throws here, and F5 has no catch around it.
                            nm = main.Dcount("id", "pay", "typ=3 and fishno=" + Convert.ToInt32(tb_FishNo.Text));
                            // One card payment per receipt: if any typ=3 row exists for this
                            // receipt, the handler stops before any device call.
                            if (nm > 0)
                            {
                                MessageBox.Show("قبلا برای این فیش یک پرداخت بانکی ثبت شده است ");
                                return;
                            }

                            // pakhshid is the bank id and pakhshnop the sink flag. Both are taken
                            // either from the only pc_pos row or from the pos_list dialog. A sink
                            // value of 1 means the payment is recorded without asking the
                            // operator.
                            int pakhshnop = 0;
                            int pakhshid = 0;
                            int fishnobd = Convert.ToInt32(tb_FishNo.Text);

                            string shrh_bd = "ثبت پرداخت کارت ";
                            decimal perec_bd = Convert.ToDecimal(tb_mabpardakht.Text);
                            int type_bd = 3;




                                // res_send is true only when the POS send reports success or the
                                // pos_list dialog closes with OK. If it is false, nothing is
                                // recorded.
                                bool res_send=false;

                            // With exactly one configured POS device, the first pc_pos row is used
                            // without asking. With any other count, the operator picks a device
                            // from pos_list.
                            if (get_count_pc_pos() == 1)
                            {
                                string sq = "Select * from pc_pos";
                                DataSet ds = mainclass.selsql(sq);
                                pakhshid = Convert.ToInt32(ds.Tables[0].Rows[0]["id_bank"].ToString());
                                pakhshnop = Convert.ToInt32(ds.Tables[0].Rows[0]["sink"].ToString());
                                string acceptor = ds.Tables[0].Rows[0]["acceptor"].ToString();
                                int multi = Convert.ToInt32(ds.Tables[0].Rows[0]["multi"].ToString());
                                // The amount and receipt number go to the device together with the
                                // acceptor and multi values read from the pc_pos row.
                                res_send=send_to_pos.send(Convert.ToDecimal( tb_mabpardakht.Text), this.tb_FishNo.Text, 0, 1, 0, acceptor, multi);
                            }
                            else
                            {
                                //ارائه لیست  پی او اس به صورت آپشنال


                                pos_list _conpos1 = new pos_list(Convert.ToDecimal(tb_mabpardakht.Text), Convert.ToDecimal(tb_FishNo.Text));
                                    // The dialog receives the amount and receipt number, and on OK
                                    // it exposes the chosen device's sink and bank id.
                                    _conpos1.ShowDialog();

                                    if (_conpos1.DialogResult == DialogResult.OK)
                                    {
                                        res_send = true;
                                        pakhshnop = _conpos1.sink;
                                        pakhshid = _conpos1.idbank;

                                    }
                                    else
                                     {
                                        // Cancelling the device choice leaves res_send false, so
                                        // the payment is not recorded.
                                        res_send = false;
                                        pakhshnop = 0;
                                        pakhshid = 0;

                                       }
                            }



                            if (res_send)
                            {
                            // For sink 1, sabt records the payment immediately and the print mode
                            // is read from localmatch.msg_print. For other sinks the operator must
                            // first confirm that the POS payment succeeded.
                            if (pakhshnop == 1)
                            {
                                sabt(shrh_bd, fishnobd, perec_bd, type_bd, pakhshid, 0);

                                // If msg_print cannot be read, paf5 stays 0 after the warning.
                                // Then none of the branches below match: the payment is recorded
                                // but nothing is printed and autofish is not called.
                                int paf5 = 0;

                                try
                                {
                                    paf5 = Convert.ToInt32(main.DLookup("msg_print", "localmatch", ""));
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("فیلد msg_print در تیبل لوکال مچ وجود ندارد", "cyvelin", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                                }

                                // msg_print uses the same codes as paf3: 1 print, 2 no print, 3
                                // ask with Yes as default, 4 ask with No as default.
                                if ((paf5 == 3) | (paf5 == 4))
                                {
                                    if (paf5 == 3)
                                    {
                                        // For mode 3, both answers record the print count and call
                                        // autofish. The No path has no return of its own but
                                        // reaches the return after the branch.
                                        if (MessageBox.Show("آیا مایل به چاپ فیش هستید", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                        {
                                            print_factor();
                                            set_count_print();
                                            autofish();
                                            return;
                                        }
                                        else
                                        {
                                            set_count_print();
                                            autofish();
                                        }
                                    }
                                    if (paf5 == 4)
                                    {
                                        if (MessageBox.Show("آیا مایل به چاپ فیش هستید", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                        {
                                            print_factor();
                                            set_count_print();
                                            autofish();
                                            return;
                                        }
                                        else
                                        {
                                            set_count_print();
                                            autofish();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    if (paf5 == 1)
                                    {
                                        print_factor();
                                        set_count_print();
                                        autofish();
                                        return;
                                    }
                                    if (paf5 == 2)
                                    {
                                        set_count_print();
                                        autofish();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // In the confirmation path, the print mode comes from
                                // globalvariables.paf5, not from the localmatch lookup used in the
                                // sink-1 path.
                                if (MessageBox.Show("آیا پرداخت در دستگاه پوز با موفقیت انجام شد", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                {
                                    // The payment is recorded only after the operator confirms
                                    // that the POS device succeeded.
                                    sabt(shrh_bd, fishnobd, perec_bd, type_bd, pakhshid, 0);

                                    if ((globalvariables.paf5 == 3) | (globalvariables.paf5 == 4))
                                    {
                                        if (globalvariables.paf5 == 3)
                                        {
                                            if (MessageBox.Show("آیا مایل به چاپ فیش هستید", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                            {
                                                print_factor();
                                                set_count_print();
                                                autofish();
                                                return;
                                            }
                                            else
                                            {
                                                set_count_print();
                                                autofish();
                                                return;
                                            }
                                        }
                                        if (globalvariables.paf5 == 4)
                                        {
                                            if (MessageBox.Show("آیا مایل به چاپ فیش هستید", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                            {
                                                print_factor();
                                                set_count_print();
                                                autofish();
                                                return;
                                            }
                                            else
                                            {
                                                set_count_print();
                                                autofish();
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (globalvariables.paf5 == 1)
                                        {
                                            print_factor();
                                            set_count_print();
                                            autofish();
                                            return;
                                        }
                                        if (globalvariables.paf5 == 2)
                                        {
                                            set_count_print();
                                            autofish();
                                            return;
                                        }

                                        // Any other paf5 value records the payment without
                                        // printing or moving to the next receipt.
                                        return;
                                    }
                                }
                                else
                                {
                                    // Answering No records nothing and leaves the receipt as it
                                    // is.
                                    return;
                                }
                            }



                            return;

                            }
                            return;
                        }


                    case Keys.F6:
                        return;

                    // F7 opens cast2 for the current receipt, for users who pass the permission
                    // check main.cup(1392).
                    case Keys.F7:
                        {
                            if (main.cup(1392) == false)
                            {
                                MessageBox.Show("شما مجوز تغییر  اشتراک را ندارید");
                                return;

                            }

                            // The receipt number must parse as an integer, or this line throws,
                            // and F7 has no catch around it.
                            int fish_no = Convert.ToInt32(tb_FishNo.Text.ToString());

                            Form _tafkik = new Forms.cast2(fish_no);
                            DialogResult res;
                            res = _tafkik.ShowDialog();
                            // Only a non-Cancel result refreshes the labels, so closing the dialog
                            // with Cancel leaves the screen as it was.
                            if (res == DialogResult.Cancel)
                            {
                                return;
                            }

                            refresh_labels();

                            return;

                        }





                    // F8 imports goods read from a scale into the current receipt. It checks that
                    // the receipt exists and has not been printed, confirms with the operator if
                    // the receipt already has goods, reads the scale receipt code, and then lets
                    // mahak_t_prctmp fill the receipt before discount rules are applied.
                    case Keys.F8:
                        {
                            DataTable tb5 = new DataTable();
                            try
                            {
                                // Stored-procedure mode st=10 returns the receipt header row,
                                // including printcount, for the receipt id.
                                st = 10;
                                p1p = Convert.ToInt32(tb_FishNo.Text.Trim());
                                conn.Open();
                                SqlCommand cmd5 = conn.CreateCommand();
                                cmd5.CommandText = "b1_sp";
                                cmd5.CommandType = CommandType.StoredProcedure;
                                cmd5.Parameters.AddWithValue("@st", st);
                                cmd5.Parameters.AddWithValue("@id", p1p);
                                SqlDataAdapter da5 = new SqlDataAdapter(cmd5);
                                tb5.Clear();
                                da5.Fill(tb5);
                                // No header row means the receipt is unknown, so nothing can be
                                // imported into it.
                                if (tb5.Rows.Count == 0)
                                {
                                    MessageBox.Show("ركورد مرتبط به فيش در جدول اي دي كست تي ام پي پيدا نشد");
                                    return;
                                }
                                else
                                {
                                    // A printcount of exactly 1 blocks the import. Any other value
                                    // passes this check.
                                    if (Convert.ToInt32(tb5.Rows[0]["printcount"]) == 1)
                                    {
                                        MessageBox.Show("اين فيش چاپ شده است و امكان اضافه كردن كالا به اين فيش وجود ندارد", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                addtext = "خواندن اطلاعات مربوط به چاپ قبلي فاكتور در دريافت اطلاعات از سورس خارجي";
                                block = 79;
                                msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                return;
                            }
                            finally
                            {
                                // The finally block closes the connection on every path, including
                                // the early returns inside the try.
                                conn.Close();
                            }
                            // tb5 is disposed only when the checks pass. The early returns above
                            // leave it undisposed.
                            tb5.Dispose();
                            {
                                try
                                {
                                    // If the receipt already has rows, the operator must confirm
                                    // adding to them. The default button is No, so pressing Enter
                                    // cancels the import.
                                    if (dg_SelectedGoods.RowCount > 0)
                                    {
                                        if (MessageBox.Show("در فيش جاري كالا وجود دارد آيا مي خواهيد كالاهايي كه از ترازو خوانده مي شود ،به اين ليست اضافه شود؟", "نرم افزار حسابداري صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    addtext = "بررسي خالي بون فيش از طريق ليست كالاهاي موجود بر روي صفحه";
                                    block = 80;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                    return;
                                }
                            }
                            string fishno_res = "";
                            {
                                try
                                {
                                    // An empty or whitespace-only answer cancels the import.
                                    fishno_res = InputBox.Show("لطفا شماره ترازو-فيش را وارد كنيد", "شماره فيش ترازو");
                                    if (String.IsNullOrEmpty(fishno_res.Trim()))
                                    {
                                        return;
                                    }

                                    // The first character of the entered code is the scale number,
                                    // and the rest is the scale's receipt number. For example,
                                    // "3125" gives p3p = 3 and p4p = 125. A one-character code
                                    // leaves an empty rest, so the conversion throws and the
                                    // import stops with block 81.
                                    p3p = Convert.ToInt32(fishno_res.Substring(0, 1));
                                    p4p = Convert.ToInt32(fishno_res.Substring(1, fishno_res.Length - 1));

                                    if (!read_mahak(p3p))
                                    {
                                        return;
                                    }

                                    // p2p is the value of txt17, the same value Insert passes to
                                    // b1_sp.
                                    p2p = Convert.ToInt32(txt17.Text);


                                    // The current invoice number is passed only when p2p is
                                    // strictly between 1 and globalvariables.numb_sandogh. For
                                    // example, with numb_sandogh = 5, the values 2, 3 and 4 pass
                                    // tb_factor and any other value passes 0.
                                    if ((p2p > 1) & (p2p < globalvariables.numb_sandogh))
                                    {
                                        p5p = Convert.ToInt32(tb_factor.Text);
                                    }
                                    else
                                    {
                                        p5p = 0;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    addtext = "بررسي شماره ترازو";
                                    block = 81;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                    return;
                                }
                            }
                            {
                                try
                                {
                                    // Discounts are applied only when mahak_t_prctmp reports
                                    // success. On false, the grids are still refreshed below.
                                    if (run_sp.mahak_t_prctmp(p4p, p5p, p2p, p3p))
                                    {

                                        // userseting is read once, and its first row decides which
                                        // optional rules run. An empty table makes Rows[0] throw,
                                        // which is caught as block 82.
                                        DataSet ds = mainclass.selsql("SELECT  * FROM dbo.userseting");
                                        // Rule 3 always runs first. Rules 1 and 2 follow only when
                                        // apply_takhfif and av_ma are non-zero, all for the
                                        // current receipt and the current time.
                                        takhfif_rules(3, System.DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));

                                        if (Convert.ToInt32(ds.Tables[0].Rows[0]["apply_takhfif"]) != 0)
                                        {
                                            takhfif_rules(1, System.DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                                        }
                                        if (Convert.ToInt32(ds.Tables[0].Rows[0]["av_ma"]) != 0)
                                        {
                                            takhfif_rules(2, System.DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                                        }

                                        ds.Dispose();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    addtext = "اعمال تخفيف وعوارض وماليات بر روي ليست ورودي از ترازو";
                                    block = 82;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                    return;
                                }
                            }
                            {
                                try
                                {
                                    // The selected-goods grid, the all-goods grid and the overall
                                    // balance are reloaded, so the screen shows the imported rows
                                    // and the new totals.
                                    Refresh_DG_Selected();
                                    Refresh_DGAllgoods();
                                    refresh_mand_kol();
                                }
                                catch (Exception ex)
                                {
                                    addtext = "بررسي خالي بون فيش از طريق ليست كالاهاي موجود بر روي صفحه";
                                    block = 83;
                                    msg.ok(block, addtext);
                                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                    return;
                                }
                            }
                            return;
                        }

                    // F9 moves the caret to the paid-amount box and selects its text, so typing
                    // replaces the old value.
                    case Keys.F9:
                        {
                            try
                            {
                                tb_prdakhti.Focus();
                                tb_prdakhti.SelectAll();
                            }
                            catch (Exception ex)
                            {
                                addtext = " انتقال فكوس به تكس باكس ماشين حساب";
                                block = 66;
                                msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                                return;
                            }

                            return;
                        }

                    // F10 moves the caret to the second-name box and selects its text.
                    case Keys.F10:
                        {
                            try
                            {
                                tb_secnam.Focus();
                                tb_secnam.SelectAll();
                            }
                            catch (Exception exx)
                            {
                                addtext = "انتقال فكوس به نام دوم";
                                block = 69;
                                msg.ok(block, addtext);
                                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exx.Message, "");
                                return;
                            }

                            return;
                        }
                    case Keys.F11:
                        return;

                    default:
                        {
                            return;
                        }
                }
            }
        }


        /// <summary>
        /// Makes the receipt fishno_new with invoice idtot the active one on this form. It moves to
        /// the invoice through movef, syncs the text boxes and numeric fields, restores saved
        /// header values from idcasttmp and colours the grid by print state.
        /// </summary>
        public void select_fish(decimal fishno_new, long idtot)
        {

            long ttt;
            ttt = idtot;
            try
            {
                // movef gets 0 as its first argument and idtot as both its second and its fourth
                // argument (the fourth as a decimal). If it throws, the form keeps showing the
                // previous receipt.
                superi_fn.movef(0L, ttt, Convert.ToInt32(txt17.Text), Convert.ToDecimal(ttt),this);
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message, "cyvelin");
                addtext = "تغيير فيش فعال";
                block = 163;
                msg.ok(block, addtext);
                return;
            }
            {
                try
                {
                    // The invoice and receipt boxes and their numeric fields are set together,
                    // because the queries below use fishnonumbsform rather than the text box.
                    tb_factor.Text = ttt.ToString();
                    tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                    tb_FishNo.Text = fishno_new.ToString();
                    fishnonumbsform = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                    tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.Message, "cyvelin");
                    addtext = "تنظيم پارامترها جهت ارسال به اس كيو ال";
                    block = 164;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exx.Message, "");
                    return;
                }
                try
                {
                    int a = 0;
                    DataSet r_s = mainclass.selsql("SELECT  apply_takhfif,av_ma FROM dbo.userseting");


                    // The receipt header in idcasttmp is read by fishnonumbsform. Because that is
                    // an int, only digits are concatenated into the query. In SQL, id_pakhsh is
                    // mapped from NULL to 0, so the conversion below does not fail on a missing
                    // value.
                    DataSet ds = mainclass.selsql("select CONVERT(float, takh_factor) AS takh_factor,convert(float,takh) as takh, convert(float,mab_av_ma) as mab_av_ma," +
                                                "convert(decimal,hazine_haml) as hazine_haml,isnull(id_pakhsh,0) as id_pakhsh,secnam,CONVERT(float,round(takh_kala,2)) AS takh_kala,printcount from idcasttmp where id=" + fishnonumbsform + "");

                    // If there is no header row, the shipping cost and second name are cleared, a
                    // stays 0 and the grid is coloured white as an unprinted receipt.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        tb_hazinehaml.Text = Convert.ToString(Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[0]["hazine_haml"].ToString(), "0")));

                        // The combo is set by value only for a positive id. Zero, meaning none,
                        // clears the selection instead.
                        if (Convert.ToInt32(ds.Tables[0].Rows[0]["id_pakhsh"]) > 0)
                        {


                            cmb_pakhshnam.SelectedValue = Convert.ToInt32(ds.Tables[0].Rows[0]["id_pakhsh"]);

                        }

                        else
                        {
                            cmb_pakhshnam.SelectedIndex = -1;
                        }

                        tb_secnam.Text = mainclass.Nz(ds.Tables[0].Rows[0]["secnam"].ToString(), "");

                        // a holds printcount. A blank value becomes 0 through Nz.
                        a = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[0]["printcount"].ToString(), "0"));
                    }
                    else
                    {
                        tb_hazinehaml.Text = "0";
                        tb_secnam.Text = "";
                    }

                    // Any non-zero print count colours the rows pink, so a printed receipt stands
                    // out. A count of 0 leaves them white.
                    if (a == 0)
                    {
                        dg_SelectedGoods.RowFormatStyle.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        dg_SelectedGoods.RowFormatStyle.BackColor = System.Drawing.Color.Pink;
                    }


                    r_s.Dispose();
                    ds.Dispose();
                    Refresh_DG_Selected();
                    refresh_mand_kol();
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.ToString());
                    addtext = "تنظيم تكست باكسهاس مربوط به عوارض وماليات و تخفيف و رنگ گريد پس از تغيير فيش";
                    block = 165;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exx.Message, "");
                    return;
                }
            }
            {
                try
                {
                    // The grid and labels are refreshed again after the header values are in
                    // place, so the labels reflect the restored fields.
                    Refresh_DG_Selected();
                    refresh_labels();
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.Message, "cyvelin");
                    addtext = "رفرش گريد ليست فيش و پارامترهاي مربوط به آن";
                    block = 166;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exx.Message, "");
                    return;
                }
            }


        }


        private bool read_mahak(int scale_id)
        {
            return true;
        }

        /// <summary>
        /// F6 does nothing on key down. On key release it focuses the all-goods grid, but only
        /// while globalvariables.no_exit is true.
        /// </summary>
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            if (globalvariables.no_exit == true)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F6)
                {
                    dg_Allgoods.Focus();
                }
            }
        }

        /// <summary>
        /// Closes the whole application on purpose: it tells the master form that this exit is
        /// allowed and then exits.
        /// </summary>
        private void allowed_quit()
        {
            try
            {
                // The master form is looked up by name among the open forms. If none is open the
                // lookup gives null, the assignment below throws and the catch shows and logs the
                // error without exiting.
                master masterfrm = (master)Application.OpenForms["master"];
                // flag_clmaster is cleared before Application.Exit, so the master form sees the
                // flag as false while the application shuts down.
                masterfrm.flag_clmaster = false;
                Application.Exit();
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message, "cyvelin");
                addtext = "خروج مجاز";
                block = 102;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exx.Message, "");
            }
        }
        #endregion



    }
}
