/*
 * Handles keyboard shortcuts for the b1 form. FrmMain_KeyDown first returns early for any key
 * outside a fixed set, then records Control and Shift state in form fields, then runs the action
 * for the key. F5 records a card payment through a POS device, F8 loads goods from a scale into
 * the current fish, Insert starts a new fish, and F3 finishes the current one. Most steps catch
 * their own exceptions and report them through msg.ok with a distinct block number, then log them
 * through run_sp.set_exception_log. After a payment or print finishes, autofish can queue an
 * Insert keystroke so the next fish starts without the operator pressing a key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Xml;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Microsoft.SqlServer.Management.Smo;
using Sep.Pc2Pos.Net2;
using XmlDocument = System.Xml.XmlDocument;
using System.Drawing;
namespace Sandough
{
    public partial class b1 : Form
    {
        
        /// <summary>
        /// When globalvariables.auto_fish is 1, sets flag_auto to 1, focuses dg_Allgoods and queues
        /// an Insert keystroke. For any other auto_fish value it does nothing. The F5 and F3
        /// branches call it after every completed print or no-print path.
        /// </summary>
        private void autofish()
        {
            if (globalvariables.auto_fish == 1)
            {
                // The flag is set before the keystroke is queued, so it already holds 1 by the
                // time the key is handled.
                globalvariables.flag_auto = 1;
                // SendKeys delivers to the control that has focus, so the grid must be focused
                // before the send.
                dg_Allgoods.Focus();
                SendKeys.Send("{INS}");
                
            }
        }

        /// <summary>
        /// Runs in two stages: a key filter, then per-key actions. F5, F7 and the Insert lookup
        /// take the fish and factor numbers from the text boxes tb_FishNo, tb_factor and txt17.
        /// </summary>
        public void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the F8 branch opens this connection, and that branch's finally block closes it.
            SqlConnection conn      = new SqlConnection(mainclass.ConString);
            try
            {
                // Acts as the accepted-key filter; every listed key falls through to the
                // processing below.
                switch(e.KeyCode)
                {
                    case Keys.ControlKey : break;
                    case Keys.Down       : break;
                    case Keys.F4        : break;
                    case Keys.F8        : break;
                    case Keys.Up        : break;
                    case Keys.F9        : break;
                    case Keys.F12       : break;
                    case Keys.F3        : break;
                    case Keys.F2        : break; 
                    case Keys.Escape    : break; 
                    case Keys.F7        : break; 
                    case Keys.Insert    : break; 
                    case Keys.F6        : break; 
                    case Keys.F5        : break; 
                    case Keys.F10       : break; 
                    case Keys.F1        : break; 
                    // Any key not listed, such as letters, digits or F11, returns here, and the
                    // Control/Shift flags below are not updated for it.
                    default             : return;
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "cyvelin");
                // Each catch in this method uses its own block number (63 to 88) so the message
                // shown by msg.ok identifies the failing step.
                addtext = " بررسي كليدهاي قابل قبول در كي دون فرم و خروج در صورت نياز"; block = 63;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                return;
            }

            // scalenumb, pcwnumb, b1sel and taghsim_char are set only in the F8 branch.
            int scalenumb, b1sel;
            int pcwnumb; int taghsim_char = 0;
            DataTable dtt=new DataTable();
            // aa and bb are reset on every accepted key; only the Insert branch gives them other
            // values.
            aa = 0;
            bb = 0;
            try
            {
                // With Control held, shiftstut is set to 1 unless flag_new_lsg is set. In that
                // case the press only clears flag_new_lsg, so one Control press is used up
                // clearing it.
                if (e.Control)
                {
                    if (flag_new_lsg == 0)
                        shiftstut = 1;
                    else
                        flag_new_lsg = 0;
                }
                // shift_print is only ever set to 1 here and is not cleared in this method.
                if (e.Shift)
                    shift_print = 1;
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, "cyvelin"); addtext = " تنظيم پارامتر مربوط به فشرده شدن كليد كنترل"; block = 64;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                
                return;
            }
            switch (e.KeyCode)
            {
                // F1 opens the fish list modally and passes this form to it.
                case Keys.F1:
                    {
                        try
                        {
                            fishlist frm1               = new fishlist(this);
                            frm1.ShowDialog();
                        }
                        catch (Exception eX)
                        {
                            addtext = " باز كردن ليست فيشها"; block = 65;
                            msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                        }
                        break;
                    }
                // F5 records a card payment: it rejects a second bank payment for the same fish,
                // gets confirmation from a POS device, records the payment with sabt, then prints
                // according to a setting.
                case Keys.F5:
                    {
                        // Counts pay rows with typ=3 for this fish number. An empty fish box
                        // becomes 0 through Nz. The number is converted to int before
                        // concatenation, so only digits enter the SQL text.
                        int id_exist1 = main.Dcount("id", "pay", "typ=3 and fishno=" + Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                        if (id_exist1 > 0)
                        {
                            MessageBox.Show("قبلا برای این فیش یک پرداخت بانکی ثبت شده است ");
                            return;
                        }

                        int idbank=0;
                        int sink=0;
                        // i, s, m and t are the fish number, description, amount and type passed
                        // to sabt; t = 3 matches the typ=3 used in the duplicate check above.
                        int i              = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                        string s           = "ثبت پرداخت کارت ";
                        decimal m          = Convert.ToDecimal(tb_mabpardakht.Text);
                        int t              = 3;
                        bool pos_flag = false;


                        // With exactly one configured POS, its pc_pos row is used directly.
                        // Otherwise the operator picks a device in pos_list.
                        if (get_count_pc_pos() == 1)
                        {
                            string sql                                  = "Select * from pc_pos";
                            DataSet st1                                 = mainclass.selsql(sql);
                            // Only the first pc_pos row is read. id_bank and sink are kept for
                            // recording and for choosing a branch; acceptor and multi go to
                            // send_to_pos.send, whose bool result becomes pos_flag.
                            idbank                                      = Convert.ToInt32(st1.Tables[0].Rows[0]["id_bank"].ToString());
                            sink                                        = Convert.ToInt32(st1.Tables[0].Rows[0]["sink"].ToString());
                            string acptr                                = st1.Tables[0].Rows[0]["acceptor"].ToString();
                            int multi                                   = Convert.ToInt32(st1.Tables[0].Rows[0]["multi"].ToString());
                            pos_flag                                    = send_to_pos.send(Convert.ToDecimal(tb_mabpardakht.Text), tb_FishNo.Text, 0, 1, 0, acptr, multi);
                        }
                        else
                        {
                            // pos_list gets the amount and fish number. When it closes with OK,
                            // its sink and idbank values replace the defaults.
                            Sandough.Forms.pos_list frm44           = new Sandough.Forms.pos_list(Convert.ToDecimal(tb_mabpardakht.Text), Convert.ToDecimal(tb_FishNo.Text));
                            frm44.ShowDialog();
                            if(frm44.DialogResult==System.Windows.Forms.DialogResult.OK)
                            {
                                pos_flag                            = true;
                                sink                                = frm44.sink;
                                idbank                              = frm44.idbank;

                            }
                            else
                            {
                                // Any non-OK close, including Cancel, clears sink and idbank to 0.
                                pos_flag                            = false;
                                sink                                = 0; idbank = 0;
                            }

                        }
                        // Without confirmation from either path, nothing is recorded and the F5
                        // case ends.
                        if (!pos_flag)
                            break;
                        // sink == 1 records the payment at once and prints according to
                        // localmatch.msg_print. Any other sink first asks the operator whether the
                        // POS payment succeeded and then follows globalvariables.paf5.
                        if (sink == 1)
                        {
                            // The payment is recorded before any print prompt, so answering No to
                            // printing does not undo it.
                            sabt(s, i, m, t, idbank,0);
                            int msg_print                           = 0;
                            // If the lookup throws, a warning is shown and msg_print stays 0. No
                            // branch below matches 0, so nothing is printed and autofish is not
                            // called.
                            try { msg_print = Convert.ToInt32(main.DLookup("msg_print", "localmatch", "")); }
                            catch (Exception ex) { MessageBox.Show(@"فیلد msg_print در تیبل لوکال مچ وجود ندارد", @"cyvelin", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign); }
                            // msg_print modes: 1 prints without asking, 2 never prints, 3 asks
                            // with Yes as default, 4 asks with No as default. In every mode
                            // set_count_print and autofish run whether or not printing happened.
                            if (msg_print == 3 || msg_print == 4)
                            {
                                // The break after printing leaves the F5 case, so the checks below
                                // only run when the answer was No.
                                if (msg_print == 3 && MessageBox.Show(@"آیا مایل به چاپ فیش هستید", @"صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes )
                                {
                                    print_factor();
                                    set_count_print();
                                    autofish();
                                    break;
                                }
                                // Reached with msg_print 3 only after a No answer. For example,
                                // msg_print = 3 and No gives set_count_print and autofish, and the
                                // msg_print == 4 test after it is false.
                                if (msg_print == 3)
                                {
                                    set_count_print();
                                    autofish();
                                }
                                // MessageBoxDefaultButton.Button2 makes No the default, so
                                // pressing Enter skips printing.
                                if (msg_print == 4 && MessageBox.Show(@"آیا مایل به چاپ فیش هستید", @"صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                {
                                    print_factor();
                                    set_count_print();
                                    autofish();
                                    break;
                                }

                                // Reached only with msg_print 4 and a No answer.
                                if (msg_print == 4)
                                {
                                    set_count_print();
                                    autofish();
                                }

                            }
                            else
                            {
                                // Handles the non-prompting modes; a value other than 1 to 4
                                // records the payment and does nothing else.
                                if (msg_print == 1)
                                {
                                    print_factor();
                                    set_count_print();
                                    autofish();
                                    break;
                                }
                                if (msg_print == 2)
                                {
                                    set_count_print();
                                    autofish();
                                }
                            }
                        }
                        else
                        { 
                            // With sink other than 1 the program does not learn the device result,
                            // so the operator confirms it. No leaves the case without recording.
                            if (MessageBox.Show(@"آیا پرداخت در دستگاه پوز با موفقیت انجام شد", @"صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                {
                                    sabt(s,i,m,t,idbank,0);
                                    // paf5 uses the same four modes as msg_print but comes from
                                    // globalvariables instead of localmatch.
                                    if (globalvariables.paf5 == 3 || globalvariables.paf5 == 4)
                                    {
                                        // Both answers for paf5 3 end with break, so the paf5 == 4
                                        // test below is only reached when paf5 is 4.
                                        if (globalvariables.paf5 == 3)
                                            if(MessageBox.Show(@"آیا مایل به چاپ فیش هستید", @"صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign)== DialogResult.Yes)
                                            {
                                                print_factor();
                                                set_count_print();
                                                autofish();
                                                break;
                                            }
                                            else
                                            {
                                                set_count_print();
                                                autofish();
                                                break;
                                            }

                                        // Button2 makes No the default answer for mode 4.
                                        if (globalvariables.paf5 == 4)
                                            if (MessageBox.Show(@"آیا مایل به چاپ فیش هستید", @"صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                                            {
                                                print_factor();
                                                set_count_print();
                                                autofish();
                                                break;
                                            }
                                            else
                                            {
                                                set_count_print();
                                                autofish();
                                            }
                                    }
                                    else
                                    {
                                       
                                        // Mode 1 prints without a prompt, mode 2 never prints, and
                                        // other paf5 values stop after recording.
                                        if (globalvariables.paf5 == 1)
                                        {
                                            print_factor();
                                            set_count_print();
                                            autofish();
                                            break;
                                        }
                                        if (globalvariables.paf5 == 2)
                                        {
                                            set_count_print();
                                            autofish();
                                        }
                                    }
                                }
                            else
                            {
                                break;
                            }
                        }  
                        
                        // Every path that reaches this point has already recorded the payment or
                        // declined it.
                        break;
                    }
                // F7 needs permission 1392 from main.cup. It opens cast2 for the current fish and
                // refreshes the labels unless that dialog returns Cancel.
                case Keys.F7:
                    {
                      if (!main.cup(1392)) { MessageBox.Show("شما مجوز تغییر  اشتراک را ندارید"); break; }
                      int fishnumber = Convert.ToInt32(tb_FishNo.Text.ToString());
                      Sandough.Forms.cast2 fr3 = new Sandough.Forms.cast2(fishnumber);
                      DialogResult res = fr3.ShowDialog();
                      if (res == System.Windows.Forms.DialogResult.Cancel)
                        break;
                      refresh_labels();
                        break;
                    }
                // Focuses the tb_prdakhti box and selects its text, so typing replaces the old
                // value.
                case Keys.F9:
                    {
                        try { tb_prdakhti.Focus(); tb_prdakhti.SelectAll(); }
                        catch (Exception eX) { addtext = " انتقال فكوس به تكس باكس ماشين حساب"; block = 66; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); }
                        break;
                    }
                // Same as F9 for the tb_secnam box.
                case Keys.F10:
                    {
                        try { tb_secnam.Focus(); tb_secnam.SelectAll(); }
                        catch (Exception eX) { addtext = "انتقال فكوس به نام دوم"; block = 69; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); }
                        break;
                    }
                // Escape passes the key filter, so the Control/Shift flags are still recorded, but
                // this switch does nothing for it.
                case Keys.Escape:
                    {
                        break;
                    }
                // F3 finishes the current fish without recording a payment. paf3 uses the same
                // four modes as F5: 1 print, 2 no print, 3 ask with Yes default, 4 ask with No
                // default. Only one of the tests can match, because paf3 has a single value.
                case Keys.F3:
                    {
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
                        if (globalvariables.paf3 == 3)
                        {
                            if (MessageBox.Show(@"آیا مایل به چاپ فاکتور هستید", @"cyvelin", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                            {
                                print_factor();
                                set_count_print();
                                autofish();
                            }
                            else
                            {
                                set_count_print();
                                autofish();
                            }
                        }
                        if (globalvariables.paf3 == 4)
                        {
                            if (MessageBox.Show(@"آیا مایل به چاپ فاکتور هستید", @"cyvelin", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.Yes)
                            {
                                print_factor();
                                set_count_print();
                                autofish();
                            }
                            else
                            {
                                set_count_print();
                                autofish();
                            }
                        }
                        break;
                    }
                // F4 opens the paytmp payment form only when Shift is not held and tb_jamefactor
                // holds a nonzero number.
                case Keys.F4:
                    {
                        try
                        {
                            if (e.Shift)
                                break;
                            if (!mainclass.IsNumeric(tb_jamefactor.Text, "",0,1))
                            {
                                break;
                            }
                            // The text test catches a plain "0". The decimal test also catches
                            // forms like "0.00", which pass the text test but convert to 0.
                            if (tb_jamefactor.Text == "0")
                                break;
                            if (Convert.ToDecimal(tb_jamefactor.Text.Trim()) == 0)
                                break;
                            Sandough.Forms.paytmp frm3 = new Sandough.Forms.paytmp(this);
                            frm3.ShowDialog();
                        
                        }
                        catch (Exception eX)
                        {
                            addtext = "بررسي صفر نبودن جمع فاكتور و باز كردن ليست پرداخت"; block = 78;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                        }
                        break;
                    }
                // Calls the discount button's click handler directly with null event args, so that
                // handler must not read its second argument.
                case Keys.F6:
                    {
                        tb_takhfif_ButtonClick(sender, null);
                        break;
                    }
                // F8 imports goods weighed on a scale into the current fish. It checks that the
                // fish exists and is unprinted, optionally confirms appending to existing goods,
                // reads a scale-fish code, runs the import, applies discount rules and refreshes
                // the screen.
                case Keys.F8:
                    {
                        DataTable dt22  = new DataTable();
                        try
                        {
                            // st is the mode number passed to b1_sp; 10 selects the fish-record
                            // query here, keyed by the fish number.
                            st          = 10;
                            int id      = Convert.ToInt32(tb_FishNo.Text.Trim());
                            conn.Open();
                            SqlCommand SqlCmd22                          = conn.CreateCommand();
                            SqlCmd22.CommandText                         = "b1_sp";
                            SqlCmd22.CommandType                         = CommandType.StoredProcedure;
                            SqlCmd22.Parameters.AddWithValue("@st", st);
                            SqlCmd22.Parameters.AddWithValue("@id", id);

                            SqlDataAdapter sda1                          = new SqlDataAdapter(SqlCmd22);
                            dt22.Clear(); sda1.Fill(dt22);


                            // No row for the fish stops the import. The break leaves the try
                            // block, so finally still closes the connection.
                            if (dt22.Rows.Count == 0)
                            {
                                MessageBox.Show("ركورد مرتبط به فيش در جدول اي دي كست تي ام پي پيدا نشد");
                                break;
                            }
                            // A printcount of 1 marks the fish as printed, and the import is
                            // refused.
                            if (Convert.ToInt32(dt22.Rows[0]["printcount"]) == 1)
                            {
                                MessageBox.Show("اين فيش چاپ شده است و امكان اضافه كردن كالا به اين فيش وجود ندارد", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                                break;
                            }

                        }
                        catch (Exception eX)
                        {
                            addtext = "خواندن اطلاعات مربوط به چاپ قبلي فاكتور در دريافت اطلاعات از سورس خارجي"; block = 79;msg.ok(block, addtext);
                            run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                            break;
                        }
                        finally { conn.Close(); }
                        dt22.Dispose();
                        try
                        {
                            // Asks only when the current fish already has goods. No is the default
                            // button, so pressing Enter cancels the import.
                            if (dg_SelectedGoods.RowCount > 0)
                            {

                                if (MessageBox.Show("در فيش جاري كالا وجود دارد آيا مي خواهيد كالاهايي كه از ترازو خوانده مي شود ،به اين ليست اضافه شود؟", "نرم افزار حسابداري صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.No)
                                    break;
                            }
                        }
                        catch (Exception eX)
                        {
                            addtext = "بررسي خالي بون فيش از طريق ليست كالاهاي موجود بر روي صفحه"; block = 80; msg.ok(block, addtext);
                            run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break;
                        }
                        string str11= "";
        
                        try
                        {
                            
                            
                            // The entered code is split by position: the first character is the
                            // scale number and the rest becomes taghsim_char. For example, "3125"
                            // gives scale 3 and 125. A one-character entry such as "3" leaves an
                            // empty remainder, which fails conversion and lands in catch block 81.
                            str11 = InputBox.Show("لطفا شماره ترازو-فيش را وارد كنيد", "شماره فيش ترازو");
                            if (string.IsNullOrEmpty(str11.Trim()))
                                break;
                            scalenumb = Convert.ToInt32(str11.Substring(0, 1));
                            taghsim_char = Convert.ToInt32(str11.Substring(1, str11.Length-1));

                            // The import continues only when read_mahak returns true for this
                            // scale number.
                            if (!read_mahak(scalenumb))
                                break;
                            pcwnumb = Convert.ToInt32(txt17.Text);
                            // b1sel takes the tb_factor value only when pcwnumb is strictly
                            // between 1 and numb_sandogh; otherwise it is 0. For example, with
                            // numb_sandogh = 5, pcwnumb values 2 to 4 use tb_factor, while 1 or 5
                            // give 0.
                            if (pcwnumb > 1 & pcwnumb < globalvariables.numb_sandogh)
                                b1sel = Convert.ToInt32(tb_factor.Text);
                            else b1sel = 0;
                        }
                        catch (Exception eX) { addtext = "بررسي شماره ترازو"; block = 81; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break;  }
                        try
                        {
                            // When the import reports success, discount mode 3 is always applied.
                            // Mode 1 follows if userseting.apply_takhfif is nonzero, and mode 2
                            // follows if userseting.av_ma is nonzero, in that order. Only the
                            // first userseting row is read.
                            if (run_sp.mahak_t_prctmp(taghsim_char, b1sel, pcwnumb, scalenumb))
                            {
                                DataSet ds                      = mainclass.selsql("SELECT  * FROM dbo.userseting");
                                takhfif_rules(3, DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                                if (Convert.ToInt32(ds.Tables[0].Rows[0]["apply_takhfif"]) != 0)
                                {
                                    takhfif_rules(1, DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                                }
                                if (Convert.ToInt32(ds.Tables[0].Rows[0]["av_ma"]) != 0)
                                {
                                    takhfif_rules(2, DateTime.Now, Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0")));
                                }
                                ds.Dispose();
                            }

                        }
                        catch (Exception eX) { addtext = "اعمال تخفيف وعوارض وماليات بر روي ليست ورودي از ترازو"; block = 82; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break;  }
                        // The grids and the remaining-balance display are refreshed even when
                        // mahak_t_prctmp returned false.
                        try
                        {
                            Refresh_DG_Selected();
                            Refresh_DGAllgoods();
                            refresh_mand_kol();
                        }
                        catch (Exception eX) { addtext = "بررسي خالي بون فيش از طريق ليست كالاهاي موجود بر روي صفحه"; block = 83; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break; }

                        break;
                    }
                // Opens the new-account form modally; nothing on this form is refreshed
                // afterwards.
                case Keys.F12:
                    {
                        try { Sandough.Forms.newcast frm1221 = new Sandough.Forms.newcast(); frm1221.ShowDialog(); }
                        catch (Exception eX) { addtext = "باز كردن فرم طرف حساب جديد"; block = 84; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break; }
                        break;
                    }
                // Insert starts a new fish. aa keeps the current factor number, and b1_sp mode 4
                // for the txt17 value returns column m. tb_factor becomes m + 1, so m = 41 gives
                // 42.
                case Keys.Insert:
                    {
                        aa = 0;
                        try
                        {
                            aa      = Convert.ToInt32(tb_factor.Text);
                            st      = 4;
                            int id  = Convert.ToInt32(txt17.Text.Trim());
                            dtt     = run_sp.b1_sp(st, id);
                            // tb_factor is written only after this read succeeds, so an empty
                            // result goes to catch block 85 and leaves the factor number
                            // unchanged.
                            bb      = Convert.ToInt32(dtt.Rows[0]["m"]);
                            tb_factor.Text = Convert.ToString(bb + 1);
                            tnff2numbsform = Convert.ToInt32(tb_factor.Text);
                            // bb is reset to 0 before it is passed to movef.
                            bb = 0;
                        }
                        catch (Exception eX)
                        {
                            addtext = "تنظيم پارامترها قبل از تشكيل فيش جديد-شماره فاكتور جاري - شماره حساب جاري-شماره فيش جاري"; block = 85;
                            msg.ok(block, addtext);
                            run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, "");
                            break;
                        }
                        try
                        {
                            // If movef returns false, tb_factor is set back to the saved aa, the
                            // total fields are zeroed, the grid background is reset to white, and
                            // the case ends before a fish number is assigned.
                            if (!superi_fn.movef(aa, bb, Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()), this))
                            {
                                tb_factor.Text                         = aa.ToString();
                                tnff2numbsform                         = Convert.ToInt32(tb_factor.Text);
                                tb_jamefactor.Text                     = "0"; jamefactor_paytmp_form = 0;
                                tb_takhfif.Text                       = "0"; tb_av_ma.Text = "0"; tb_mabpardakht.Text = "0"; tb_prdakhti.Text = "0"; tb_mande.Text = "0"; tb_mand_kol.Text = "0";
                                tb_hazinehaml.Text                       = "0"; cmb_pakhshnam.SelectedIndex = -1; tb_secnam.Text = ""; dg_SelectedGoods.RowFormatStyle.BackColor = Color.White;
                                // An empty tb_mand becomes "0"; any other value is kept.
                                if (tb_mand.Text == "")
                                    tb_mand.Text = "0";
                                Refresh_DG_Selected();
                                break;
                            }
                        }
                        catch (Exception eX) { addtext = "اجراي روال اضافه كردن فيش جديد و باز گرداندن مقادير تكسهاي روي صفحه در صورت رخ دادن خطا"; block = 86;msg.ok(block, addtext);run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break; }
                        try
                        {
                            // On success, refresh_label79 gives the fish number text for this
                            // txt17 value and the new factor number. fishnonumbsform keeps its int
                            // form, with empty text becoming 0.
                            string p                        = superi_fn.refresh_label79(Convert.ToInt32(txt17.Text), Convert.ToDecimal(tb_factor.Text.Trim()));
                            tb_FishNo.Text                  = p;
                            fishnonumbsform                 = Convert.ToInt32(mainclass.Nz(tb_FishNo.Text.Trim(), "0"));
                            jamefactor_paytmp_form          = 0;
                            tb_mabpardakht.BackColor        = Color.WhiteSmoke;
                            // The goods-list timer is started with a 200 ms interval.
                            timer_refresh_list_kala.Interval = 200;
                            timer_refresh_list_kala.Enabled = true;
                            refresh_labels();
                            tb_hazinehaml.Text              = "0"; tb_takhfif.Text = "0"; cmb_pakhshnam.SelectedIndex = -1; tb_secnam.Text = "";
                        }
                        catch (Exception eX) { addtext = " پركردن شماره فاكتور و خالي كردن تكستهاي روي صفحه "; block = 87; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break; }
                        
                        // Runs in its own try, so a failure here is reported as block 88 after the
                        // new fish is already set up.
                        try { this.dg_SelectedGoods.RowFormatStyle.BackColor = System.Drawing.Color.White; }
                        catch (Exception eX) { addtext = "سفيد كردن بك گروند ليست كالاهاي فيش جاري"; block = 88; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); break; }
                        break;
                        }
                        
                        
                    // F2 passes the key filter but has no action here.
                    case Keys.F2:
                        {
                            break;
                        }
                    // F11 is not in the accepted-key list, so the method returns before reaching
                    // this case, and the case itself has no action.
                    case Keys.F11:
                    {
                        break;
                    }
                
            }
        }
        



        /// <summary>
        /// Returns true for every scale_id, so the F8 scale check never stops the import.
        /// </summary>
        private bool read_mahak(int scale_id)
        {
            return true;
        }
    }

}
