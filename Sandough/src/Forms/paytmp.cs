/*
 * Runs the payment dialog for one receipt of the owning b1 form. It splits the receipt total into
 * cash, discount, card, voucher, wallet and on-account entries, sends card amounts to a POS
 * device, and finalizes the receipt. Every read of the receipt goes through the b1 reference f
 * (receipt number, customer, totals), so f must be set. Each saved entry goes through sabt into
 * pay_sp; refresh_dg then reloads the grid and refresh_mand recomputes the remainder from the
 * stored rows. The Flag field ties the on-screen keypad to the box that last got focus, and the ex
 * field carries a failed POS send from button1_Click back to button15_Click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.IO.Ports;
using System.Xml;
using System.Reflection;
using System.Net.Sockets;
using LibCoM;
using POS_PC;
using System.Drawing.Printing;
using System.Data;
using Calculator.Forms;
using POS_PC_v3.Forms;
using SAMAN_PcToPos;
using SamanPcToPos.Classes;

namespace Sandough.Forms
{
    public partial class paytmp : Form
    {

        /// <summary>
        /// Lock object that checkRcv waits on with Monitor.Wait; each pulse on it lets one read
        /// pass run. It is static, so every instance of this form shares it.
        /// </summary>
        static Object kk = new System.Object();
        Dictionary<int, bool> ComStatus = new Dictionary<int, bool>();
        /// <summary>
        /// Open serial ports keyed by port number; checkRcv reads from the entry for its number,
        /// then closes and reopens it.
        /// </summary>
        Dictionary<int, SerialPort> Coms = new Dictionary<int, SerialPort>();
        /// <summary>
        /// Saman terminal made on first use by send_saman and reused after that;
        /// terminal_XMLReceived disposes it and sets it to null, so the next send builds a fresh
        /// one.
        /// </summary>
        SAMAN_PcToPos.TTerminal terminal;
        /// <summary>
        /// Message text handed to msg.ok by the error handlers; block holds the numeric code shown
        /// with it.
        /// </summary>
        private string addtext = "";
        /// <summary>
        /// Receipt row from paytmp_sp state 1. refresh_form fills it on each call, and readers use
        /// only Rows[0].
        /// </summary>
        DataTable dtf = new DataTable();
        /// <summary>
        /// Bank list from paytmp_sp state 3, bound to cb_idbank by refresh_idbank.
        /// </summary>
        DataTable dtidbank = new DataTable();
        /// <summary>
        /// Voucher-type list from paytmp_sp state 4, bound to cb_idsaz by refresh_idsaz.
        /// </summary>
        DataTable dtidsaz = new DataTable();
        /// <summary>
        /// Result of paytmp_sp state 2. Its mar column makes paytmp_Shown disable card and cash
        /// entry for the receipt.
        /// </summary>
        DataSet dstmp = new DataSet();
        /// <summary>
        /// Owning b1 form, set once in the constructor; the receipt number, customer id and totals
        /// are all read from its controls.
        /// </summary>
        b1 f = null;
        /// <summary>
        /// Shared connection for refresh_form, refresh_idsaz, refresh_idbank and the return check
        /// in paytmp_Shown. Each opens it and closes it in finally; the other database methods
        /// build their own local connection.
        /// </summary>
        System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);

        int block = 0;
        /// <summary>
        /// Keypad target code. The Enter handlers of the input boxes set it, addt, button12_Click
        /// and button13_Click read it, and paytmp_Shown resets it to 0.
        /// </summary>
        int Flag = 0;
        /// <summary>
        /// Percent typed with a leading dot in the discount box, kept by tb_takh_Leave before the
        /// box is rewritten as an amount.
        /// </summary>
        decimal per_takh_factor;
        /// <summary>
        /// Remaining voucher balance, stored by tb_salbon_Leave once a barcode passes its checks.
        /// </summary>
        decimal mand_bon;
        /// <summary>
        /// Takes the owning b1 form. No database work happens here; loading starts in paytmp_Load
        /// and continues in paytmp_Shown.
        /// </summary>
        public paytmp(Sandough.Forms.b1 fm)
        {
            InitializeComponent();
            this.f = fm;
        }

        /// <summary>
        /// Fills dtf from paytmp_sp state 1, using the customer id in f.txt17 and the owner's
        /// tnff2numbsform value. If f.txt17 is empty or non-numeric, Convert.ToInt32 throws inside
        /// the try, error 300 is shown and dtf keeps its earlier rows. paytmp_Shown, tb_takh_Leave
        /// and button1_Click call it.
        /// </summary>
        private void refresh_form()
        {
            // st is a field shared by every paytmp_sp caller; each one sets it right before
            // building its command.
            st = 1;
            try
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "paytmp_sp";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@idcast", Convert.ToInt32(f.txt17.Text));
                cmd.Parameters.AddWithValue("@tnff2", f.tnff2numbsform );
                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill adds the returned rows to the rows dtf already holds, and the readers look
                // at Rows[0] only.
                da.Fill(dtf);
            }
            catch (Exception ex)
            {
                addtext = "اجرای پی تمپ اس پی";
                block = 300;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                // Close also runs when Open failed. Closing a closed SqlConnection does nothing,
                // so the next caller can open it again.
                conn.Close();
            }
        }

        /// <summary>
        /// Loads voucher types from paytmp_sp state 4 into dtidsaz and binds cb_idsaz to them,
        /// showing nam and keeping id as the value. The binding has its own try, so a binding error
        /// reports block 302 separately from a query error (301).
        /// </summary>
        private void refresh_idsaz()
        {
            st = 4;
            try
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "paytmp_sp";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dtidsaz);
            }
            catch (Exception ex)
            {
                addtext = "اجرای بای تمپ اس پی استیت 4";
                block = 301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }

            try
            {
                cb_idsaz.DataSource = dtidsaz;
                cb_idsaz.DisplayMember = "nam"; cb_idsaz.ValueMember = "id";
            }
            catch (Exception ex)
            {
                addtext = "انتقال اطلاعات سازمان";
                block = 302;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }

        /// <summary>
        /// Sends an amount to a LAN POS at ip, TCP port 17000, through the PCPos SDK as an
        /// asynchronous payment tagged with the receipt number. The result arrives later through
        /// the Asan_Pardakht object, not through the return value. It returns true once the call is
        /// handed off, and false after error 3040 when setup or the call throws.
        /// </summary>
        bool send_asan_pardakht(string ip, String fish_no, string mab)
        {
            bool d = false;
            try
            {
                d = true;

                PosInterface.PCPos pospc = new PosInterface.PCPos();
                pospc.InitLAN(ip, 17000);


                Asan_Pardakht asanpardakht = new Asan_Pardakht();
                pospc.DoASyncPayment(mab, "yyy", fish_no.ToString(), DateTime.Now, asanpardakht);

                /* NO NEED TO READ THE RESPONSE OF THE POS.
                *  THE SDK HAS A CALLBACK TO HANDLE THIS.
                */
            }
            catch (Exception ex)
            {
                addtext = "ارسال اطلاعات به پوز آسان پرداخت";
                block = 3040;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
                return false;
            }
            return d;
        }

        /// <summary>
        /// Endless reader loop for one serial port; the object argument holds the port number. Each
        /// pass waits for a pulse on kk, reads a 4-byte ASCII length, then reads exactly that many
        /// bytes, and finally closes and reopens the port. Any error in a pass is swallowed and the
        /// loop goes back to waiting.
        /// </summary>
        private void checkRcv(Object C)
        {
            int Com = (int)C;
            Byte[] l = new Byte[4];
            Byte[] m = new Byte[500];
            int stotalR, iR;
            int TotalRead;
            int nr;
            while (true)
            {
                lock (kk)
                {
                    // Monitor.Wait must be called while holding the lock and releases it while
                    // waiting, so a pass starts only after another thread pulses kk.
                    Monitor.Wait(kk);
                }
                l = new Byte[4];
                m = new Byte[500];
                try
                {
                    Coms[Com].ReceivedBytesThreshold = 4;
                    stotalR = 0;
                    // SerialPort.Read can return fewer bytes than requested, so the loop repeats
                    // until all 4 header bytes are in.
                    while (stotalR != 4)
                    {
                        nr = Coms[Com].Read(l, stotalR, 4 - stotalR);
                        stotalR += nr;
                    }

                    // The header is the payload length as ASCII digits; for example, the bytes
                    // "0120" give 120. If the header is not digits, int.Parse throws and the pass
                    // is dropped.
                    TotalRead = int.Parse(Encoding.ASCII.GetString(l));

                    // ReceivedBytesThreshold only controls when DataReceived fires; the loop below
                    // still blocks until TotalRead bytes arrive. A length of 0 is rejected by this
                    // setter, which throws and drops the pass.
                    Coms[Com].ReceivedBytesThreshold = TotalRead;
                    m = new Byte[TotalRead];
                    stotalR = 0;
                    while (stotalR != TotalRead)
                    {
                        iR = Coms[Com].Read(m, stotalR, TotalRead - stotalR);
                        stotalR += iR;
                    }

                    // Closing and reopening discards whatever is still buffered on the port before
                    // the next pass.
                    Coms[Com].Close();
                    Coms[Com].Open();

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same pattern as refresh_idsaz, for card types: paytmp_sp state 3 fills dtidbank, then
        /// cb_idbank shows nam and holds id. Query and binding errors report blocks 303 and 304.
        /// </summary>
        private void refresh_idbank()
        {
            st = 3;
            try
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "paytmp_sp";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dtidbank);
            }
            catch (Exception ex)
            {
                addtext = "اجرای بای تمپ اس پی استیت 3";
                block = 303;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }

            try
            {
                cb_idbank.DataSource = dtidbank;
                cb_idbank.DisplayMember = "nam"; cb_idbank.ValueMember = "id";
            }
            catch (Exception ex)
            {
                addtext = "پر کردن کومبوی نام بانک";
                block = 304;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Form-level shortcuts. KeyPreview is on, so these run before the focused control's own
        /// KeyDown. Escape finalizes and closes, F2 pays the rest in cash, F3 by card, and F7, F10,
        /// F11 and F12 jump to the grid, cash, card and voucher areas. Exceptions from these steps
        /// are swallowed.
        /// </summary>
        private void paytmp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // button21_Click closes the form itself on success. The Close that follows
                    // also closes it when finalization was refused.
                    this.button21_Click(sender, null);
                    this.Close();
                }

                if (e.KeyCode == Keys.F2)
                {
                    EventArgs ee = new EventArgs();
                    this.button16_Click(sender, ee);
                }

                if (e.KeyCode == Keys.F3)
                {
                    EventArgs ee = new EventArgs();
                    this.button15_Click(sender, ee);
                }

                if (e.KeyCode == Keys.F7)
                {
                    this.dg_pay.Focus();
                }

                if (e.KeyCode == Keys.F10)
                {
                    this.tb_paynaghd.Focus();
                }
                if (e.KeyCode == Keys.F11)
                {
                    this.cb_idbank.Focus();
                }
                if (e.KeyCode == Keys.F12)
                {
                    this.tb_paybon.Focus();
                }

            }
            catch (Exception ex)
            {
            }

            // F7 returns here, so only its focus change above applies. The F5 and F6 branches sit
            // outside the try, so their exceptions are not caught in this handler.
            if (e.KeyCode == Keys.F7)
            {
                return;
            }
            if (e.KeyCode == Keys.F5)
            {
                // F5 copies the displayed remainder into the card amount and moves to the card
                // type, ready for F6.
                this.tb_paybank.Text = this.tb_mande.Text;
                this.cb_idbank.Focus();
            }
            if (e.KeyCode == Keys.F6)
            {
                // F6 starts the POS send with a null EventArgs; button1_Click passes it only to
                // button17_Click_1, which does not read it.
                this.button1_Click(sender, null);
            }
        }

        /// <summary>
        /// Outcome flag of button1_Click. It is 0 at the start of that method and 1 after any
        /// failure or when the cashier does not confirm POS success; button15_Click reads it right
        /// after the call.
        /// </summary>
        int ex = 0;
        /// <summary>
        /// paytmp_sp state for the next command; see refresh_form.
        /// </summary>
        int st;
        /// <summary>
        /// Fills the form once it is on screen, after paytmp_Load. Order matters: refresh_form must
        /// fill dtf before any dtf.Rows[0] read, and the combos must be bound before their
        /// SelectedValue is set. The return check and the permission checks run last, so their
        /// Enabled settings win over the earlier ones. The counter a records the last step reached
        /// and is appended to the error text, so a failure names its step.
        /// </summary>
        private void paytmp_Shown(object sender, EventArgs e)
        {
            int a = 0;
            decimal takh, salmand, salkeep;
            DataSet dtsalmand;
            try
            {
                a = 1;
                this.tb_idcast.Text = "0";
                a = 2;
                this.refresh_form();
                a = 3;
                // Receipt total plus carrying cost from idcasttmp, keyed by the owner's receipt
                // number with thousands commas removed; for example, "1,250" becomes 1250.
                dtsalmand = mainclass.selsql("select convert(decimal,sumf+ hazine_haml) as sumf from idcasttmp where id=" + Convert.ToInt32(f.tb_FishNo.Text.ToString().Replace(",", "")).ToString());
                this.tb_jamefactor.Text = dtsalmand.Tables[0].Rows[0]["sumf"].ToString();a = 4;
                this.tb_jamefactor.Text = mainclass.num_format(this.tb_jamefactor.Text);
                a = 5;
                salmand = Convert.ToDecimal(this.tb_jamefactor.Text.Replace(",", ""));
                a = 6;
                // Both discounts are shown as positive numbers whatever sign the procedure
                // returns; for example, -2500 shows as 2500.
                takh = Convert.ToDecimal(mainclass.Nz(dtf.Rows[0]["takh"].ToString(),"0"));
                a = 7;
                takh = Math.Abs(takh);
                a = 8;
                this.tb_takh_factor.Text = takh.ToString();
                a = 9;
                salkeep = Convert.ToDecimal(mainclass.Nz(dtf.Rows[0]["takh_kala"].ToString(),"0"));
                a = 10;
                salkeep = Math.Abs(salkeep);
                a = 11;
                this.tb_takhkala.Text = salkeep.ToString();
                a = 12;
                this.tb_takh_factor.Text = mainclass.cut_per(this.tb_takh_factor.Text);
                a = 13;
                this.tb_takhkala.Text = mainclass.cut_per(this.tb_takhkala.Text);
                a = 14;
                // The total is truncated to whole units before formatting; for example, 150000.75
                // shows as 150000.
                this.tb_jamefactor.Text = Math.Truncate(salmand).ToString();
                this.tb_jamefactor.Text = mainclass.num_format(this.tb_jamefactor.Text);
                // refresh_mand runs here and again after the combos are set. Both runs read the
                // same boxes and the same stored rows.
                refresh_mand();a = 15;

                // With Flag at 0 the keypad does nothing until an input box gets focus.
                this.Flag = 0; 
                a = 16;
                // Setting Checked raises rb_mandefactor_CheckedChanged when the value changes, and
                // that handler writes mandcheck back to idcasttmp for this receipt.
                this.rb_mandefactor.Checked = Convert.ToBoolean(mainclass.Nz(dtf.Rows[0]["mandcheck"].ToString(),"0"));a = 17;
                this.tb_idcast.Text = dtf.Rows[0]["idcast"].ToString();
                a = 18;
                // When the receipt's ashtrak equals its idcast, the on-account option is cleared
                // and locked, label5 is shown, and cash entry is turned off.
                if (dtf.Rows[0]["ashtrak"].ToString() == dtf.Rows[0]["idcast"].ToString())
                {
                    a = 19;
                    rb_mandefactor.Checked = false;
                    a = 19;
                    rb_mandefactor.Enabled = false;
                    a = 20;
                    rb_mandefactor.Visible = true;
                    a = 21;
                    label5.Visible = true;
                    a = 22;
                    tb_paynaghd.Enabled = false;a = 23;
                }
                a = 24;
                this.refresh_idsaz();
                a = 25;
                this.refresh_idbank();
                a = 26;
                // Binding a DataSource selects the first row. These lines undo that, so both
                // combos start with no selection.
                cb_idsaz.SelectedIndex = -1;
                a = 27;
                cb_idbank.SelectedIndex = -1;
                a = 28;
                // The receipt's stored bank and voucher type are restored only when they are
                // nonzero.
                if ((Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idbank"].ToString(),"0")) != 0))
                {
                    a = 29;
                    cb_idbank.SelectedValue = Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idbank"].ToString(),"0"));a = 30;
                }

                if ((Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idsaz"].ToString(),"0")) != 0))
                {
                    a = 31;
                    cb_idsaz.SelectedValue = Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idsaz"].ToString(),"0"));a = 32;
                }
                a = 33;
                refresh_mand();a = 34;

                DataSet dtid;
                // Last bank and voucher type chosen on this station. They are applied after the
                // receipt's own values, so any nonzero default here overrides them.
                // cb_idbank_SelectionChangeCommitted keeps id_last_bank current.
                dtid = mainclass.selsql("select id_last_bank,id_last_bon from localmatch");a = 35;

                int iddef;a = 36;
                iddef = Convert.ToInt32(dtid.Tables[0].Rows[0]["id_last_bank"].ToString());a = 37;
                if (iddef != 0)
                {a = 38;
                    cb_idbank.SelectedValue = iddef;a = 39;
                }

                a = 40;
                iddef = Convert.ToInt32(dtid.Tables[0].Rows[0]["id_last_bon"].ToString());a = 41;
                if (iddef != 0)
                {a = 42;
                    cb_idsaz.SelectedValue = iddef;a = 43;
                }
            }
            catch (Exception ex)
            {
                addtext = "پر کردن تکست باکسها"+a.ToString();
                block = 304;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

            //چک اینکه جه فاکثوری مرجوعی است و یا خیر
            st = 2;
            // The return check uses the owner's fishnonumbsform. A failure reports block 306 and
            // leaves dstmp without a table.
            try
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "paytmp_sp";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@fishno", f.fishnonumbsform);

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dstmp);
            }
            catch (Exception ex)
            {
                addtext = "بررسی مرجوعی بودن فیش";
                block = 306;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            
            int aa = 0;
            try
            {
                // If dstmp has no table or no mar column, the read throws and is swallowed; aa
                // stays 0 and the receipt is treated as not returned.
                if (Convert.ToBoolean(dstmp.Tables[0].Rows[0]["mar"]))
                {
                    // Disabling groupBox4 also disables the card combo and amount inside it, even
                    // when the permission step below enables those controls.
                    aa = 1; groupBox4.Enabled = false;
                    tb_paynaghd.Enabled = false;
                }
            }
            catch (Exception ex)
            {

            }
            // Cash is switched back on unless the ashtrak rule above applied. A returned receipt
            // has it disabled again at the end through aa.
            if (dtf.Rows.Count == 0 || dtf.Rows[0]["ashtrak"].ToString() != dtf.Rows[0]["idcast"].ToString())
            {
                tb_paynaghd.Enabled = true;
            }

            decimal eshtrak;

            //بررسی دسترسی ها
            try
            {
                // Permission flags: cup206 controls the discount box, cup208 the on-account
                // option, cup209 voucher entry and cup210 card entry. cup208 can only disable its
                // control here, never enable it.
                if (!globalvariables.cup206)
                {
                    this.tb_takh.Enabled = false;
                }
                else
                {
                    this.tb_takh.Enabled = true;
                }
                if (!globalvariables.cup208)
                {
                    this.rb_mandefactor.Enabled = false;
                }
                if (!globalvariables.cup209)
                {
                    this.tb_paybon.Enabled = false; this.cb_idsaz.Enabled = false; tb_salbon.Enabled = false;
                }
                else
                {
                    this.tb_paybon.Enabled = true; this.cb_idsaz.Enabled = true; tb_salbon.Enabled = true;
                }
                if (!globalvariables.cup210)
                {
                    this.cb_idbank.Enabled = false; this.tb_paybank.Enabled = false;
                }
                else
                {
                    this.cb_idbank.Enabled = true; this.tb_paybank.Enabled = true;
                }

                // f.tb_eshtrak values below 21 lock the on-account option. A non-numeric value
                // throws and reports block 307.
                eshtrak = Convert.ToDecimal(f.tb_eshtrak.Text);
                if (eshtrak < 21)
                {
                    this.rb_mandefactor.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسی دسترسیها";
                block = 307;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            try
            {
                // Focus goes to the discount box on a returned receipt and to cash otherwise; each
                // box's Enter handler then sets Flag.
                if (aa == 1)
                {
                    this.tb_paynaghd.Enabled = false;
                    tb_takh.Focus();
                }
                else
                {
                    tb_paynaghd.Focus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sets an empty card amount to "0" and reruns refresh_mand when the value is numeric.
        /// refresh_mand works from saved pay rows, not from this box, so the remainder changes only
        /// after the card row is saved.
        /// </summary>
        private void tb_paybank_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tb_paybank.Text))
                {
                    this.tb_paybank.Text = "0";
                }
                if (mainclass.IsNumeric(this.tb_paybank.Text, "", 0, 1))
                {
                    this.refresh_mand();
                }

            }
            catch (Exception ex)
            {
                addtext = "محاسبه مانده";
                block = 308;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Same as the card box, for the voucher amount. The empty-to-"0" step and the recompute
        /// are in separate try blocks, so only the recompute reports error 309.
        /// </summary>
        private void tb_paybon_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tb_paybon.Text))
                {
                    this.tb_paybon.Text = "0";
                }
            }
            catch (Exception ex)
            {

            }
            try
            {
                if (mainclass.IsNumeric(this.tb_paybon.Text, "", 0, 1))
                {
                    this.refresh_mand();
                }
            }
            catch (Exception ex)
            {
                addtext = "محاسبه مانده";
                block = 309;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// On leaving the cash box, empty becomes "0". A non-numeric value brings up a prompt and
        /// keeps focus here instead of recomputing.
        /// </summary>
        private void tb_paynaghd_Leave(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(this.tb_paynaghd.Text))
                {
                    this.tb_paynaghd.Text = "0";
                }
                if (mainclass.IsNumeric(this.tb_paynaghd.Text, "", 0, 1))
                {
                    this.refresh_mand();
                }
                else
                {
                    MessageBox.Show("لطفا مبلغ نقدی را اصلاح کنید");
                    this.tb_paynaghd.Focus();
                }
            }
            catch (Exception ex)
            {
                addtext = "محاسبه مانده";
                block = 310;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// On leaving the discount box: a value that starts with a dot is a percent of the receipt
        /// total, turned into an amount in the box; for example, ".10" on 150000 gives 10 × 150000
        /// / 100 = 15000. Any other numeric value is taken as an amount as typed. A box holding
        /// only spaces trims to an empty string, s[0] throws and error 312 is shown.
        /// </summary>
        private void tb_takh_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_takh.Text))
                {
                    tb_takh.Text = "0";
                }
                string s = tb_takh.Text.Trim();
                decimal t = 0;
                decimal m = 0;
                if (mainclass.IsNumeric(tb_takh.Text, "", 0, 1))
                {
                    m = Convert.ToDecimal(tb_jamefactor.Text.Trim());
                    //در صورت اولین کاراکتر نقطه مساوی با تخفیف بر حسب درصد است که در فیلد دیگری برای ذخیره در جدول ذخیره میشود
                    if (s[0] == '.')
                    {
                        // The percent itself is saved in per_takh_factor before the box is
                        // overwritten with the amount.
                        per_takh_factor = Convert.ToDecimal(tb_takh.Text.Substring(1).Trim());
                        t = Convert.ToDecimal((tb_takh.Text.Substring(1).Trim())) * m / 100;
                        tb_takh.Text = t.ToString();
                        // dtf is refilled here. The second IsNumeric check then tests the
                        // rewritten text before the recompute.
                        refresh_form();
                    }
                    if (mainclass.IsNumeric(tb_takh.Text, "", 0, 1))
                        refresh_mand();
                }
                else
                {
                    MessageBox.Show("لطفا مبلغ تخفیف را اصلاح کنید");
                    tb_takh.Focus();
                }
            }
            catch (Exception ex)
            {
                addtext = "محاسبه مانده";
                block = 312;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Enter moves from the cash box to the discount box.
        /// </summary>
        private void tb_paynaghd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.tb_takh.Focus();
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Enter moves from the discount box to button18, so a second Enter saves the cash and
        /// discount rows.
        /// </summary>
        private void tb_takh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.button18.Focus();
            }
        }

        /// <summary>
        /// Voucher chain on Enter: amount, then voucher type, then barcode.
        /// </summary>
        private void tb_paybon_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.cb_idsaz.Focus();
                }
            }
            catch (Exception ex)
            {
            }

        }

        private void cb_idsaz_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.tb_salbon.Focus();
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Shows the voucher rows for the barcode in tb_salbon, using bon_sp state 2. The adapter
        /// opens and closes the local connection itself, and CommandTimeout is in seconds. On error
        /// only the message is shown and dg_bon keeps its earlier rows.
        /// </summary>
        void refresh_dg_bon()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "bon_sp";
                cmd.CommandTimeout = 15000;
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@barcod", tb_salbon.Text.Trim());

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
                dg_bon.DataSource = ds.Tables[0];
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tb_salbon_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Enter on the card type moves to the card amount.
        /// </summary>
        private void cb_idbank_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.tb_paybank.Focus();

                }
            }
            catch (Exception ex)
            {
            }

        }


        /// <summary>
        /// Result callback for a Saman terminal. It releases the terminal first so send_saman will
        /// build a new one, then shows TransactionResult on success or the POS message on failure.
        /// </summary>
        void terminal_XMLReceived(object sender, SAMAN_PcToPos.XmlReceivedEventArgs e)
        {

            terminal.Dispose();
            terminal = null;
            if (e.IsSuccessful == true)
            {
                TransactionResult res = new TransactionResult(e);
                res.ShowDialog();
                res.Focus();
            }
            else
            {
                MessageBox.Show(e.PosResponse.Message);
            }
            
        }

        /// <summary>
        /// Builds the Saman request as a ROOT element with flat children. For value 47500 it holds
        /// Item1, Value1 47500 and Printed1 1; Item2, Value2 0 and Printed2 0; Amount1 47500;
        /// Amount2 0; TotalFee 47500; and PrgVer with the running assembly's version. The Item5 and
        /// Item6 blocks test an empty literal, so they are never added, while the blocks testing
        /// the decimal's text or "0" always are.
        /// </summary>
        string GetXML(decimal value)
        {
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode ndRoot = xdoc.CreateElement("ROOT");
            xdoc.AppendChild(ndRoot);

            if (!String.IsNullOrEmpty(value.ToString()))
            {
                System.Xml.XmlElement eID = xdoc.CreateElement("Item1");
                eID.InnerText = "مبلغ1";
                ndRoot.AppendChild(eID);

                System.Xml.XmlElement eValue = xdoc.CreateElement("Value1");
                eValue.InnerText = value.ToString().Trim();
                ndRoot.AppendChild(eValue);

                System.Xml.XmlElement ePrint = xdoc.CreateElement("Printed1");
                ePrint.InnerText = "1";
                ndRoot.AppendChild(ePrint);
            }

            if (!String.IsNullOrEmpty("0"))
            {
                System.Xml.XmlElement eID = xdoc.CreateElement("Item2");
                eID.InnerText = "مبلغ2";
                ndRoot.AppendChild(eID);

                System.Xml.XmlElement eValue = xdoc.CreateElement("Value2");
                eValue.InnerText = "0";
                ndRoot.AppendChild(eValue);

                System.Xml.XmlElement ePrint = xdoc.CreateElement("Printed2");
                ePrint.InnerText = "0";
                ndRoot.AppendChild(ePrint);
            }

            if (!String.IsNullOrEmpty(""))
            {
                System.Xml.XmlElement eID = xdoc.CreateElement("Item5");
                eID.InnerText = "نام خریدار";
                ndRoot.AppendChild(eID);

                System.Xml.XmlElement eValue = xdoc.CreateElement("Value5");
                eValue.InnerText = "";
                ndRoot.AppendChild(eValue);

                System.Xml.XmlElement ePrint = xdoc.CreateElement("Printed5");
                ePrint.InnerText = "1";
                ndRoot.AppendChild(ePrint);
            }

            if (!String.IsNullOrEmpty(""))
            {
                System.Xml.XmlElement eID = xdoc.CreateElement("Item6");
                eID.InnerText = "شماره فاکتور";
                ndRoot.AppendChild(eID);

                System.Xml.XmlElement eValue = xdoc.CreateElement("Value6");
                eValue.InnerText = "";
                ndRoot.AppendChild(eValue);

                System.Xml.XmlElement ePrint = xdoc.CreateElement("Printed6");
                ePrint.InnerText = "1";
                ndRoot.AppendChild(ePrint);
            }

            if (!String.IsNullOrEmpty(value.ToString()))
            {
                System.Xml.XmlElement eAmount = xdoc.CreateElement("Amount1");
                eAmount.InnerText = value.ToString();
                ndRoot.AppendChild(eAmount);
            }

            if (!String.IsNullOrEmpty("0"))
            {
                System.Xml.XmlElement eAmount = xdoc.CreateElement("Amount2");
                eAmount.InnerText = "0";
                ndRoot.AppendChild(eAmount);
            }

            System.Xml.XmlElement eTotal = xdoc.CreateElement("TotalFee");
            eTotal.InnerText = value.ToString();
            ndRoot.AppendChild(eTotal);

            System.Xml.XmlElement ePrgVer = xdoc.CreateElement("PrgVer");
            ePrgVer.InnerText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ndRoot.AppendChild(ePrgVer);

            return xdoc.OuterXml;
        }

        private void rb_mandefactor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Pairs with the s.frm_load call in paytmp_Load. Any error here is swallowed, so closing
        /// always completes.
        /// </summary>
        private void paytmp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                s.frm_close((System.Windows.Forms.Form)this);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Sends the card amount to the POS set up for the chosen bank and, once the cashier
        /// confirms success, saves it as a card row. It validates amount and bank, checks the
        /// receipt balance and on-account credit, looks up pc_pos for the bank and calls
        /// send_to_pos.send. Each failure sets ex to 1 for button15_Click to read. A card amount of
        /// exactly "0" only moves focus to the voucher box and leaves ex at 0.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ex = 0;
            try
            {
                refresh_form();

                if (string.IsNullOrEmpty(this.tb_paybank.Text))
                {
                    this.tb_paybank.Text = "0";
                }
                if (!mainclass.IsNumeric(this.tb_paybank.Text, "", 0, 1))
                {
                    MessageBox.Show("لطفا مبلغ پرداخت كارت اعتباري را اصلاح كنيد");
                    this.tb_paybank.Focus();
                    ex = 1;
                    return;
                }
                else if (this.tb_paybank.Text == "0")
                {
                    this.tb_paybon.Focus();
                    return;
                }
                else
                {
                    if (Convert.ToDecimal(this.tb_paybank.Text) <= 0)
                    {
                        MessageBox.Show("این مبلغ  کارت قابل ارسال نیست", "صبا"); this.tb_paybank.Focus(); ex = 1; return;
                    }
                    // An amount above zero needs a card type; SelectedIndex -1 means none is
                    // chosen.
                    if (Convert.ToDecimal(this.tb_paybank.Text.Trim()) > 0 && cb_idbank.SelectedIndex == -1)
                    {
                        MessageBox.Show("لطفا نوع كارت را مشخص كنيد");
                        this.cb_idbank.Focus();
                        ex = 1;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسی اطلاعات جهت ارسال";
                block = 1301;
                msg.ok(block, addtext);
                // Inside the catch, ex names the exception, so the field is reached through
                // this.ex. This path does not return, and the method continues with the balance
                // step.
                this.ex = 1;
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

            //تخفیف تتعلق گرفته به کالا
            decimal takhkala = 0;
            //تخفیف اعمال شده روی کل فاکتور
            decimal takhfactor = 0;
            //تخفیف روی سطر فاکتور
            decimal takh = 0;

            //پرداختی نقدی
            decimal naghd = 0;
            //پرداختی کارت
            decimal card = 0;
            //جمع پرداختی
            decimal sumpar = 0;
            //مانده فاکتور
            decimal mand = 0;
            //مبلغ استرداد درصورت عدم تطابق و گذاشتن تیک اضافه پرداختی 
            decimal mardodi;

            try
            {
                // sumpar is the total of the pay rows already stored for this receipt. naghd stays
                // 0 and takh is not assigned in this method, so the balance check combines stored
                // rows, both discounts and the new card amount.
                string sql = "select isnull(sum(mab),0) as c from pay where fishno=" + Convert.ToInt32(f.tb_FishNo.Text).ToString();
                System.Data.DataSet dtpay = new System.Data.DataSet();
                dtpay = mainclass.selsql(sql);
                if (dtpay.Tables[0].Rows.Count > 0)
                {
                    sumpar = Convert.ToDecimal(dtpay.Tables[0].Rows[0]["c"].ToString());
                }
                else
                {
                    sumpar = 0;
                }
                naghd = 0;
                card = Convert.ToDecimal(mainclass.Nz(this.tb_paybank.Text.Trim(),"0"));
                // mand here is the owner's jamefactor_paytmp_form total, not the remainder shown
                // in tb_mande.
                mand = f.jamefactor_paytmp_form;
                takhkala = Convert.ToDecimal(mainclass.Nz(this.tb_takhkala.Text,"0"));
                takhfactor = Convert.ToDecimal(mainclass.Nz(this.tb_takh_factor.Text,"0"));
                refresh_mand();
                int idbillform = Convert.ToInt32(f.tb_FishNo.Text);

                string ashtrak, idsa;
                ashtrak = main.DLookup("ashtrak", "idcasttmp", "id=" + idbillform.ToString());
                idsa = main.DLookup("idmainmatch", "localmatch", "");
                // The receipt's ashtrak is compared with localmatch.idmainmatch plus one. Only
                // when they match must the card amount pass chk_sum_pay.
                idsa = Convert.ToString(Convert.ToInt32(idsa) + 1);
                if (idsa == ashtrak)
                {
                    if (!chk_sum_pay(Convert.ToDecimal(this.tb_paybank.Text)))
                    {
                        MessageBox.Show("این مبلغ از کل مبلغ فیش بیشتر است و قابل ثبت نیست");
                        return;
                    }
                }
                // Balance rule, applied while tb_idcast is 0 and the on-account option is enabled:
                // stored rows plus discounts plus card must equal the total unless the option is
                // ticked. For example, total 150000, stored 100000, item discount 2500 and card
                // 47500 give 150000 and pass; card 40000 gives 142500 and is refused.
                if (Convert.ToInt32(mainclass.Nz(this.tb_idcast.Text,"0")) == 0 && this.rb_mandefactor.Enabled == true)
                {
                    if (sumpar + takh + takhkala + takhfactor + naghd + card != mand && !this.rb_mandefactor.Checked)
                    {
                        MessageBox.Show("جمع مبلع فاکتور با پرداخت ها تطابق ندارد و کلید این فاکتور مانده دارد نیز پر نشده است ، این نوع پرداخت قابل ثبت نمی باشد");
                        ex = 1;
                        return;
                    }
                }

                if ((this.rb_mandefactor.Enabled == true && this.rb_mandefactor.Visible == true && this.rb_mandefactor.Checked == true))
                {
                    // Debt left on account = total − item discount − invoice discount − discount
                    // box − stored rows − card + f.tb_av_ma. For example, 150000 − 2500 − 0 − 0 −
                    // 100000 − 40000 + 0 = 7500, which run_sp.check_credit_pay must accept for the
                    // customer in f.txt17. An empty discount box throws here and ends in the catch
                    // below with ex set.
                    mardodi = mand - Convert.ToDecimal(mainclass.Nz(this.tb_takhkala.Text,"0")) - Convert.ToDecimal(mainclass.Nz(this.tb_takh_factor.Text,"0")) - Convert.ToDecimal(this.tb_takh.Text.Trim()) -
                              sumpar -
                              naghd - card + Convert.ToDecimal(mainclass.Nz(f.tb_av_ma.Text,"0"));

                    if (!run_sp.check_credit_pay(Convert.ToInt32(f.txt17.Text), mardodi, f.fishnonumbsform))
                    {
                        MessageBox.Show("امکان ذخیره اطلاعات وجود ندارد، بدهی بیش از اعتبار است");
                        ex = 1;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "آماده سازی پارامترها و ارسال به اس کیو ال و بررسی اعتبار ومثبت بودن جمع پرداختها";
                block = 301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
                this.ex = 1;
                return;
            }

            //ارسال مبلغ به پوز

            try
            {
                string sql;
                DataSet ds;

                int idbank2;
                // The selected bank id picks the pc_pos row. With no selection SelectedValue is
                // null, and Convert.ToInt32 turns that into 0.
                idbank2 = Convert.ToInt32(this.cb_idbank.SelectedValue);
                sql = "Select * from pc_pos where id_bank=" + idbank2.ToString();
                ds = mainclass.selsql(sql);
                if(ds.Tables[0].Rows.Count==0)
                {
                    MessageBox.Show(idbank2.ToString(),"i");
                    MessageBox.Show("اطلاعاتی برای این بانک وجود ندارد", "صبا");
                    ex = 1;
                    return;
                }
                decimal mab1 = Convert.ToDecimal(this.tb_paybank.Text);
                string acep1 = ds.Tables[0].Rows[0]["acceptor"].ToString();
                int multi1 = Convert.ToInt32(ds.Tables[0].Rows[0]["multi"].ToString());

                int posno1 = Convert.ToInt32(ds.Tables[0].Rows[0]["pos_no"].ToString());

                // The row's acceptor, multi and pos_no values go to send_to_pos.send with typ 0
                // and the owner's receipt number. A false result ends the method with ex set and
                // no prompt.
                bool ok = send_to_pos.send(mab: mab1, fishno: this.f.tb_FishNo.Text, idbank: idbank2, typ: 0, pos_no: posno1, acc1: acep1, multi1: multi1);
                if (ok == false)
                {
                    ex = 1;
                    return;
                }
            }
            catch (Exception ex)
            {

                // A send that throws is reported and flagged but does not return, so the cashier
                // is still asked about the POS result below.
                addtext = "انتقال به دستگاه پوز"+ ex.Message.ToString();
                block = 1301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,trans_to_pods", ex.Message, "");
                this.ex = 1;
            }

            // The cashier confirms success by hand. Yes saves the card row through
            // button17_Click_1 without resetting ex; any other answer sets ex to 1 and saves
            // nothing.
            if (MessageBox.Show("آیا پرداخت در دستگاه پوز با موفقیت انجام شد","صبا", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign) != DialogResult.Yes)
            {
                ex = 1;
            }
            else
            {
                this.button17_Click_1(sender, null);
            }   
        }

        private void tb_paynaghd_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reformats the amount on each key release. Assigning Text moves the caret to the start,
        /// so it is put back at the end.
        /// </summary>
        private void tb_paynaghd_KeyUp(object sender, KeyEventArgs e)
        {
            this.tb_paynaghd.Text = mainclass.num_format(this.tb_paynaghd.Text);
            this.tb_paynaghd.SelectionStart = tb_paynaghd.Text.Length;
        }

        /// <summary>
        /// Same reformatting and caret move for the discount box.
        /// </summary>
        private void tb_takh_KeyUp(object sender, KeyEventArgs e)
        {
            this.tb_takh.Text = mainclass.num_format(this.tb_takh.Text);
            this.tb_takh.SelectionStart = tb_takh.Text.Length;
        }

        /// <summary>
        /// Same reformatting and caret move for the voucher amount.
        /// </summary>
        private void tb_paybon_KeyUp(object sender, KeyEventArgs e)
        {
            this.tb_paybon.Text = mainclass.num_format(this.tb_paybon.Text);
            this.tb_paybon.SelectionStart = tb_paybon.Text.Length;
        }

        /// <summary>
        /// Same reformatting and caret move for the card amount.
        /// </summary>
        private void tb_paybank_KeyUp(object sender, KeyEventArgs e)
        {
            this.tb_paybank.Text = mainclass.num_format(this.tb_paybank.Text);
            this.tb_paybank.SelectionStart = this.tb_paybank.Text.Length;
        }

        private void cb_idbank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keypad digit 7. The other digit buttons differ only in the digit they pass to addt.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            string cc =  "7";
            addt(cc);
        }

        /// <summary>
        /// On-screen keypad. Flag names the box that last got focus: 1 cash, 2 discount, 3 voucher
        /// amount, 4 barcode, 5 card, 6 amount paid, 7 percent. With Flag 0 the keys do nothing.
        /// Selected text is swapped for the digit by Replace, which replaces every occurrence of
        /// that text. The card box swaps only the selection.
        /// </summary>
        void addt(string cc)
        {
            switch (Flag)
            {
                case 1:
                    if (this.tb_paynaghd.SelectedText.Length > 0)
                    { tb_paynaghd.Text = tb_paynaghd.Text.Replace(tb_paynaghd.SelectedText, cc); } else { tb_paynaghd.Text = tb_paynaghd.Text + cc; }
                    break;
                case 2:
                    if (this.tb_takh.SelectedText.Length > 0)
                    { tb_takh.Text = tb_takh.Text.Replace(tb_takh.SelectedText, cc); } else { tb_takh.Text = tb_takh.Text + cc; }
                    break;
                case 3:
                    if (this.tb_paybon.SelectedText.Length > 0)
                    { tb_paybon.Text = tb_paybon.Text.Replace(tb_paybon.SelectedText, cc); } else { tb_paybon.Text = tb_paybon.Text + cc; }
                    break;
                case 4:
                    // With a selection, a "0" is also appended after the replacement; for example,
                    // "12" selected in "5123" with key 7 gives "573" and then "5730".
                    if (this.tb_salbon.SelectedText.Length > 0)
                    { tb_salbon.Text = tb_salbon.Text.Replace(tb_salbon.SelectedText, cc)+"0"; } else { tb_salbon.Text = tb_salbon.Text + cc; }
                    break;
                case 5:
                    // Assigning SelectedText replaces only the highlighted part. For example, the
                    // last "12" selected in "1212" with key 7 gives "127", where Replace in the
                    // other cases would give "77".
                    if (this.tb_paybank.SelectedText.Length > 0)
                    { tb_paybank.SelectedText = cc; } else { tb_paybank.Text = tb_paybank.Text + cc; }
                    break;
                case 6:
                    // Same appended "0" as the barcode case. Without a selection, the amount is
                    // reformatted after the digit is added.
                    if (this.tb_prdakhti.SelectedText.Length > 0)
                    { tb_prdakhti.Text = tb_prdakhti.Text.Replace(tb_prdakhti.SelectedText, cc)+"0"; }
                    else
                    {
                        tb_prdakhti.Text = tb_prdakhti.Text + cc;
                        tb_prdakhti.Text = mainclass.num_format(tb_prdakhti.Text);
                    }
                    break;
                case 7:
                    if (this.textBox2.SelectedText.Length > 0)
                    {
                        // With a selection, the caret moves to the end and the digit is appended,
                        // so the selected text stays and nothing is reformatted.
                        int ind=this.textBox2.Text.Length;
                        this.textBox2.Select(ind  , 0);
                        textBox2.Text = textBox2.Text + cc;
                    }
                    else
                    {
                        textBox2.Text = textBox2.Text + cc;
                        this.textBox2.Text = mainclass.num_format(this.textBox2.Text);

                        this.textBox2.Focus();
                    }
                    break;
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            string cc = "8";
            addt(cc);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            string cc = "9";
            addt(cc);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            string cc = "4";
            addt(cc);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            string cc = "5";
            addt(cc);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            string cc = "6";
            addt(cc);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string cc = "1";
            addt(cc);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string cc = "2";
            addt(cc);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            string cc = "3";
            addt(cc);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            string cc = "0";
            addt(cc);
        }

        /// <summary>
        /// Keypad Enter. It focuses the box named by Flag and sends an Enter key, so that box's own
        /// KeyDown handler moves to the next field. With Flag 6 it focuses button1, and Enter on a
        /// focused button clicks it, so this starts the POS send.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            switch (Flag)
            {
                case 1:
                    this.tb_paynaghd.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 2:
                    this.tb_takh.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 3:
                    this.tb_paybon.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 4:
                    this.tb_salbon.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 5:
                    this.tb_paybank.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 6:
                    button1.Focus(); SendKeys.Send("{Enter}"); break;
                case 7:
                    textBox2.Focus(); SendKeys.Send("{Enter}");
                    break;
            }
        }

        /// <summary>
        /// Keypad back. It drops the last character of the box named by Flag; for example, "4750"
        /// becomes "475" and a formatted "1,250" becomes "1,25". An empty box is left alone.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            switch (Flag)
            {
                case 1:
                    if (this.tb_paynaghd.Text.Length == 0) { return; }
                    this.tb_paynaghd.Text = this.tb_paynaghd.Text.Substring(0, this.tb_paynaghd.Text.Length - 1);
                    break;
                case 2:
                    if (this.tb_takh.Text.Length == 0) { return; }
                    this.tb_takh.Text = this.tb_takh.Text.Substring(0, this.tb_takh.Text.Length - 1);
                    break;
                case 3:
                    if (this.tb_paybon.Text.Length == 0) { return; }
                    this.tb_paybon.Text = this.tb_paybon.Text.Substring(0, this.tb_paybon.Text.Length - 1);
                    break;
                case 4:
                    if (this.tb_salbon.Text.Length == 0) { return; }
                    this.tb_salbon.Text = this.tb_salbon.Text.Substring(0, this.tb_salbon.Text.Length - 1);
                    break;
                case 5:
                    if (this.tb_paybank.Text.Length == 0) { return; }
                    this.tb_paybank.Text = this.tb_paybank.Text.Substring(0, this.tb_paybank.Text.Length - 1);
                    break;
                case 6:
                    if (this.tb_prdakhti.Text.Length == 0) { return; }
                    this.tb_prdakhti.Text = this.tb_prdakhti.Text.Substring(0, this.tb_prdakhti.Text.Length - 1);
                    break;
                case 7:
                    if (this.textBox2.Text.Length == 0) { return; }
                    this.textBox2.Text = this.textBox2.Text.Substring(0, this.textBox2.Text.Length - 1);
                    break;
            }
        }

        /// <summary>
        /// These Enter handlers record which box the keypad targets; button1 and the amount-paid
        /// box both use 6.
        /// </summary>
        private void tb_paynaghd_Enter(object sender, EventArgs e)
        {
            Flag = 1;
        }

        private void tb_takh_Enter(object sender, EventArgs e)
        {
            Flag = 2;
        }

        private void tb_paybon_Enter(object sender, EventArgs e)
        {
            Flag = 3;
        }

        private void tb_salbon_Enter(object sender, EventArgs e)
        {
            Flag = 4;
        }

        private void tb_paybank_Enter(object sender, EventArgs e)
        {
            Flag = 5;
        }

        private void button1_Enter(object sender, EventArgs e)
        {
            Flag = 6;
        }



        /// <summary>
        /// A carriage return moves focus to button1, where a second Enter starts the POS send.
        /// </summary>
        private void tb_paybank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.button1.Focus();
            }
        }

        /// <summary>
        /// Pays the whole rest in cash (F2). It clears earlier rows, puts total − invoice discount
        /// − item discount into the cash box, zeroes the card, discount and voucher boxes, saves
        /// through button18_Click and finalizes through button21_Click.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            bool cleared = clear_list();
            // The amount is computed before the boxes are reset, from the read-only total and
            // discount boxes filled in paytmp_Shown; for example, 150000 − 0 − 2500 puts 147500 in
            // cash.
            decimal sal = Convert.ToDecimal(this.tb_jamefactor.Text) - Convert.ToDecimal(this.tb_takh_factor.Text) -
                          Convert.ToDecimal(this.tb_takhkala.Text);
            this.tb_paybank.Text = "0";
            this.tb_paynaghd.Text = sal.ToString();
            this.tb_takh.Text = "0";
            this.tb_paybon.Text = "0";
            cb_idsaz.SelectedIndex = -1;
            this.tb_salbon.Text = "0";

            // clear_list returns false without deleting when the cashier answers No, and this
            // method then stops without saving or finalizing.
            if (!cleared)
            {
                return;
            }
            button18_Click(sender, e);
            button21_Click(sender, e);
        }

        /// <summary>
        /// Pays the whole rest by card (F3). The card box gets total − both discounts. When the
        /// chosen bank has a pc_pos row, the amount goes to the POS through button1_Click, and the
        /// method stops if ex comes back as 1. Unlike button16_Click, the clear_list result is
        /// ignored, so a No keeps the earlier rows and the method still continues.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            DataSet ds=new DataSet();
            int idbank;
            string sql;
            
            try
            {
                idbank = Convert.ToInt32(this.cb_idbank.SelectedValue);
                sql = "Select * from pc_pos where id_bank=" + idbank.ToString();
                ds = mainclass.selsql(sql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "صبا");
            }

            clear_list(); 
            decimal sal = Convert.ToDecimal(this.tb_jamefactor.Text) - Convert.ToDecimal(this.tb_takh_factor.Text) -
                          Convert.ToDecimal(this.tb_takhkala.Text);
            this.tb_paybank.Text = sal.ToString();
            this.tb_paynaghd.Text = "0";
            this.tb_takh.Text = "0";
            this.tb_paybon.Text = "0";
            cb_idsaz.SelectedIndex = -1;
            this.tb_salbon.Text = "0";

            if (ds.Tables[0].Rows.Count != 0)
            {
                this.button1_Click(sender, null);
                if (ex == 1)
                {
                    return;
                }
            }

            // After a confirmed POS send, button1_Click has already saved the card row and reset
            // the card box to "0", so this call finds nothing to save. Without a pc_pos row, the
            // amount is saved here with no device involved.
            button17_Click_1(sender, e);
            button21_Click(sender, e);
        }

        /// <summary>
        /// Deletes every pay row of the receipt. It asks first only when rows exist; a No keeps
        /// them and returns false, and button16 then stops; other callers carry on either way.
        /// </summary>
        bool clear_list()
        {
            try
            {
                int ii; int idbillform;
                idbillform = Convert.ToInt32(f.tb_FishNo.Text);
                string sql;
                sql = "select count(id) as c from pay where fishno=" + idbillform.ToString();
                System.Data.DataSet dtpay = new System.Data.DataSet();
                dtpay = mainclass.selsql(sql);
                ii = Convert.ToInt32(dtpay.Tables[0].Rows[0]["c"].ToString());

                if (ii > 0)
                {
                    if(MessageBox.Show("آیا مایل به حذف اطلاعات وارد شده قبلی هستید", "صبا", MessageBoxButtons.YesNo)==DialogResult.No) 
                  { return false;}
                }

                // The delete runs even when no rows exist. The result is true when runsql succeeds
                // or when there was nothing to delete.
                sql = "delete from pay where fishno = " + idbillform.ToString();
                return mainclass.runsql(sql) || ii == 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "صبا");
                return false;
            }

        }

        /// <summary>
        /// Leaves the whole rest open on the receipt. It refuses when f.tb_eshtrak equals
        /// globalvariables.idmainmatch plus one. Otherwise it clears earlier rows, ticks
        /// rb_mandefactor (whose handler stores mandcheck) and finalizes through button21_Click.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            int last_idmainmatch = globalvariables.idmainmatch + 1;
            int eshtrak;
            eshtrak = Convert.ToInt32(f.tb_eshtrak.Text);
            if (last_idmainmatch == eshtrak)
            {
                MessageBox.Show("این اشتراک نمی تواند بدهکار شود");
                return;
            }
            clear_list();
            this.rb_mandefactor.Checked = true;
            button21_Click(sender, e);
            // refresh_dg runs after button21_Click, which closes the form when finalization
            // succeeds.
            this.refresh_dg();
        }

        /// <summary>
        /// Stores one payment row through pay_sp state 1 and returns whether it succeeded. A zero
        /// amount returns true without writing, so callers can pass empty parts. An amount whose
        /// text is longer than 9 characters is refused: 999999999 passes, 1000000000 does not, and
        /// because the decimal point counts, 12345678.5 is refused too. typ is 1 for cash, 2 for
        /// discount, 3 for card and 4 for voucher, as the callers pass it.
        /// </summary>
        private bool sabt(string sharh, int idcasttmp, decimal mab, int typ, int idbank, int idbon, string barcodbon)
        {
            int idbillform;
            bool ok = true;
   
            #region ok
            try
            {
                if (mab == 0)
                {
                    return ok;
                }
                if (mab.ToString().Trim().Length > 9)
                {
                    ok = false;
                    MessageBox.Show(" این مبلغ از 999  میلیون ریال بیشتر است و در این برتامه قابل ثبت نیست");
                    return ok;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "صبا");
                return ok;
            }
            #endregion

            // @fishno comes from the owner form. Every caller passes the same receipt number as
            // idcasttmp, which keys the ashtrak lookup and @idcs.
            idbillform = Convert.ToInt32(f.tb_FishNo.Text);
            //مبلغ فیش بررسی می شود بیش از مبلغ آن نباشد

            string ashtrak, idsa;
            ashtrak = main.DLookup("ashtrak", "idcasttmp", "id=" + idcasttmp.ToString());
            idsa = main.DLookup("idmainmatch", "localmatch", "");
            idsa = Convert.ToString(Convert.ToInt32(idsa) + 1);
            // Same ashtrak rule as button1_Click: when the receipt's ashtrak is
            // localmatch.idmainmatch plus one, chk_sum_pay must accept the amount.
            if (idsa == ashtrak)
            {
                if (!chk_sum_pay(mab))
                {
                    MessageBox.Show("این مبلغ از کل مبلغ فیش بیشتر است و قابل ثبت وجود ندارد ","cyvelin");
                    ok = false;
                    return ok;
                }
            }
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            try
            {

                cmd.Connection = conn;
                conn.Open();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@sharh", sharh);
                cmd.Parameters.AddWithValue("@mab", mab);
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@idcs", idcasttmp);
                cmd.Parameters.AddWithValue("@fishno", idbillform);
                cmd.Parameters.AddWithValue("@idbank", idbank);
                cmd.Parameters.AddWithValue("@idbon", idbon);
                cmd.Parameters.AddWithValue("@barcod", barcodbon);
          
                // A database error is reported as block 14000 and makes the result false, which
                // stops every caller before it refreshes.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                addtext = "ثبت پرداخت"+ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,pay_sp", ex.Message, "");
                ok = false;
            }
            finally
            {
                conn.Close();
            }
            return ok;
        }

        /// <summary>
        /// Recomputes the remainder in tb_mande from the three read-only boxes and the sum of
        /// stored pay rows (pay_sp state 6). Empty boxes are set to "0" first so the conversions
        /// succeed.
        /// </summary>
        void refresh_mand()
        {
            if (string.IsNullOrEmpty(this.tb_jamefactor.Text))
            {
                this.tb_jamefactor.Text = "0";
            }
            if (string.IsNullOrEmpty(this.tb_takhkala.Text))
            {
                this.tb_takhkala.Text = "0";
            }
            if (string.IsNullOrEmpty(this.tb_takh_factor.Text))
            {
                this.tb_takh_factor.Text = "0";
            }
            decimal mand;
            decimal jj = Convert.ToDecimal(this.tb_jamefactor.Text);
            decimal tk = Convert.ToDecimal(this.tb_takhkala.Text);
            decimal tkb = Convert.ToDecimal(this.tb_takh_factor.Text);
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            System.Data.DataSet dt = new System.Data.DataSet();
            int idbillform = 0;
            idbillform = Convert.ToInt32(f.tb_FishNo.Text);
            try
            {
                cmd.Connection = conn;
                conn.Open();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 6);
                cmd.Parameters.AddWithValue("@fishno", idbillform);

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                addtext = "محاسبه مانده"+ex.Message.ToString();
                block = 14001;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,pay_sp", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            // If the query failed, dt holds no table and this read throws into the caller.
            mand = Convert.ToDecimal(dt.Tables[0].Rows[0]["summab"].ToString());
            // Remainder = invoice total − rows already in pay − item discount − invoice discount.
            // Example: 150000 − 100000 − 2500 − 0 = 47500.
            mand = jj - mand - (tk) - tkb;
            // Ceiling rounds any fraction up: 47500.2 shows as 47501, and a negative remainder
            // such as -2500.5 becomes -2500.
            mand = Math.Ceiling(mand);
            this.tb_mande.Text = mainclass.cut_per(mand.ToString());
            this.tb_mande.Text = mainclass.num_format(this.tb_mande.Text);

        }

        void refresh_dg()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            System.Data.DataSet dt = new System.Data.DataSet();
            int idbillform = 0;
            idbillform = Convert.ToInt32(f.tb_FishNo.Text);
            try
            {
                cmd.Connection = conn;
                conn.Open();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@idcs", idbillform);
                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                addtext = "رفرش لیست"+ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,pay_sp", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            dg_pay.DataSource = dt.Tables[0];
        }

        /// <summary>
        /// Delegates to main.chk_sum_pay with the owner's receipt number, and every caller treats
        /// false as a refusal. The checkbox handlers pass 0 to test only the rows already stored.
        /// </summary>
        bool chk_sum_pay(decimal mab)
        {
            bool ok = true;
            int idbillform = 0;
            idbillform = Convert.ToInt32(f.tb_FishNo.Text);
            ok = main.chk_sum_pay(mab, idbillform);
            return ok;
        }

        /// <summary>
        /// Saves cash and discount as up to two pay rows (typ 1 and 2). Empty boxes become "0".
        /// Non-numeric or negative values are refused and focus returns to the box. When both are
        /// exactly "0", focus moves to the card type and nothing is saved. If the cash row saves
        /// and the discount row fails, the cash row stays and the boxes are not reset.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tb_paynaghd.Text))
            {
                this.tb_paynaghd.Text = "0";
            }

            if (string.IsNullOrEmpty(this.tb_takh.Text))
            {
                this.tb_takh.Text = "0";
            }
            if (!mainclass.IsNumeric(tb_paynaghd.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  نقدی را اصلاح کنید", "صبا");
                tb_paynaghd.Focus();
                return;
            }
            if (!mainclass.IsNumeric(tb_takh.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  تخفیف را اصلاح کنید", "صبا");
                tb_takh.Focus();
                return;
            }

            if (Convert.ToDecimal(tb_paynaghd.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی  نقدی قابل ثبت نیست", "صبا");
                tb_paynaghd.Focus(); return;
            }
            if (Convert.ToDecimal(tb_takh.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی تخفیف قابل ثبت نیست", "صبا");
                tb_takh.Focus(); return;
            }
            // The test compares text, so "0" matches but a value such as "0.0" goes on; the
            // positive checks below then save nothing and the boxes are reset.
            if (this.tb_paynaghd.Text == "0" && this.tb_takh.Text == "0")
            {
                cb_idbank.Focus(); return;
            }

            //مبلغ فیش بررسی می شود بیش از مبلغ آن نباشد
            int idbillform = 0;
            string sharh="";
            decimal mab = 0;
            int typ=0;
            
            if (Convert.ToDecimal(tb_paynaghd.Text) > 0)
            {
                idbillform = Convert.ToInt32(this.f.tb_FishNo.Text);
                sharh = "ثبت پرداخت نقدی";
                mab = Convert.ToDecimal(tb_paynaghd.Text);
                typ = 1;
                //اگر ذخیره نشد عملیات ادامه نیابد
                if (!sabt(sharh, idbillform, mab, typ, 0, 0, "")) { return; }
            }

            if (Convert.ToDecimal(tb_takh.Text) > 0)
            {
                idbillform = Convert.ToInt32(this.f.tb_FishNo.Text);
                sharh = "ثبت تخفیف";
                mab = Convert.ToDecimal(tb_takh.Text);
                typ = 2;
                //اگر ذخیره نشد عملیات ادامه نیابد
                if (!sabt(sharh, idbillform, mab, typ, 0, 0, "")) { return; }
            }

            refresh_dg();
            this.tb_paynaghd.Text = "0";
            this.tb_takh.Text = "0";
            this.refresh_mand();
        }

        /// <summary>
        /// Returns the wallet balance text from monybag_sp state 2 for the customer in f.tb_eshtrak
        /// and this receipt. If the query throws, it shows the message and returns "0".
        /// </summary>
        private string get_monybag()
        {
            string mony = "0";
            int fish = Convert.ToInt32(this.f.tb_FishNo.Text);
            int idcast = Convert.ToInt32(this.f.tb_eshtrak.Text);

            System.Data.DataSet dt = new DataSet();

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();

            cmd.Connection = conn;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "monybag_sp";

            try
            {

                conn.Open();
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@fishno", fish);


                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                mony = dt.Tables[0].Rows[0]["mab"].ToString();

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }

            return mony;

        }
        /// <summary>
        /// Runs before paytmp_Shown. It loads the pay grid and the wallet balance and copies the
        /// owner's balance label and total-remainder text.
        /// </summary>
        private void paytmp_Load(object sender, EventArgs e)
        {
            s.frm_load((System.Windows.Forms.Form)this);
            this.refresh_dg();
            refresh_mony_bag();
            this.lbl_tsh_kol.Text = f.lbl_tsh_kol.Text;
            this.tb_mand_kol.Text = f.tb_mand_kol.Text;
            
        }

        /// <summary>
        /// Puts the wallet balance into tb_monybag with thousands formatting.
        /// </summary>
        void refresh_mony_bag()
        {
            this.tb_monybag.Text = get_monybag();
            this.tb_monybag.Text = mainclass.num_format(this.tb_monybag.Text);
        }
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button17_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the card box as a typ 3 row with the selected bank id. A card type is required
        /// even when the amount is 0, and a 0 amount passes the checks but writes nothing. On
        /// success it reloads the grid, resets the box to "0" and recomputes the remainder;
        /// button1_Click, button15_Click and the card save button all reach it.
        /// </summary>
        private void button17_Click_1(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tb_paybank.Text))
            {
                this.tb_paybank.Text = "0";
            }
            if (!mainclass.IsNumeric(tb_paybank.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  کارت را اصلاح کنید", "صبا");
                tb_paybank.Focus();
                return;
            }
            if (cb_idbank.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نوع  کارت را مشخص کنید", "صبا");
                cb_idbank.Focus();
                return;
            }
            if (Convert.ToDecimal(tb_paybank.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی کارت قابل ثبت نیست", "صبا");
                tb_paybank.Focus(); return;
            }
    

   

            //مبلغ فیش بررسی می شود بیش از مبلغ آن نباشد
            string last_idmainmatch;
            last_idmainmatch = main.DLookup("idmainmatch", "localmatch", "");

            int idbillform = 0;
            string sharh="";
            decimal mab = 0;
            int typ=3;
            int idbank = 0;
            idbillform = Convert.ToInt32(this.f.tb_FishNo.Text);
            if (Convert.ToDecimal(tb_paybank.Text) > 0)
            {
                idbillform = Convert.ToInt32(this.f.tb_FishNo.Text);
                sharh = "ثبت پرداخت کارت ";
                mab = Convert.ToDecimal(tb_paybank.Text);
                idbank = Convert.ToInt32(this.cb_idbank.SelectedValue);
                typ = 3;
                if (!sabt(sharh, idbillform, mab, typ, idbank, 0, ""))
                {
                    return;
                }
            }

            refresh_dg();
            this.tb_paybank.Text = "0";
            this.refresh_mand();
        }

        /// <summary>
        /// Saves the voucher amount as a typ 4 row with the voucher type and barcode. A "0" amount
        /// first focuses the grid and then fails the positive check with a message. After saving,
        /// it clears the type combo and barcode box and unlocks both, since tb_salbon_Leave locked
        /// them.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tb_paybon.Text))
            {
                this.tb_paybon.Text = "0";
            }

            if (tb_paybon.Text == "0")
            {
                dg_pay.Focus();
            }

            if (!mainclass.IsNumeric(tb_paybon.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  بن را اصلاح کنید", "صبا");
                tb_paybon.Focus();
                return;
            }

            if (Convert.ToDecimal(tb_paybon.Text) <= 0)
            {
                MessageBox.Show(" مبلغ منفی یا صفر   قابل ثبت نیست", "صبا");
                tb_paybon.Focus(); this.tb_paybon.SelectAll();
                return;
            }
            if (cb_idsaz.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نوع  بن را مشخص کنید", "صبا");
                cb_idsaz.Focus();
                return;
            }

            if (this.tb_salbon.Text.Trim() == "")
            {
                MessageBox.Show("لطفا بارکد  را مشخص کنید ", "صبا");
                tb_salbon.Focus();
                return;
            }
            int idbon = 0;

            int idbillformp;
            string sharh="ثبت بن";
            decimal mab = 0;
            int typ=4;


            if (Convert.ToDecimal(tb_paybon.Text) > 0)
            {
                idbillformp = Convert.ToInt32(this.f.tb_FishNo.Text);
                sharh = "ثبت  بن ";
                mab = Convert.ToDecimal(tb_paybon.Text);
                typ = 4;
                idbon = Convert.ToInt32(this.cb_idsaz.SelectedValue);
                if (!sabt(sharh, idbillformp, mab, typ, 0, idbon, this.tb_salbon.Text.Trim()))
                {
                    return;
                }
            }

            refresh_dg();
            this.tb_paybon.Text = "0";
            this.refresh_mand();
            this.tb_salbon.Text = "";
            cb_idsaz.Enabled = true;
            tb_salbon.Enabled = true;
            cb_idsaz.SelectedIndex = -1;
        }



        /// <summary>
        /// Finalizes the receipt in two server steps. pay_sp state 4 returns stut, and a nonzero
        /// stut ends the method silently with the form open. pay_sp state 5 for the receipt then
        /// returns stut and sharh: nonzero shows sharh and keeps the form open, zero closes it. If
        /// a query throws, ds holds no table, reading stut throws, its message is shown and the
        /// method moves on to the next step.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            int idbillform = Convert.ToInt32(this.f.tb_FishNo.Text);
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();

            SqlCommand cmd2 = new SqlCommand();
            DataSet ds = new DataSet();
            try
            {
                cmd.Connection = conn;
                // The same connection object serves both steps and is closed in finally after
                // each.
                conn.Open();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 4);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                addtext = "بررسی خطاهای ثبت"+ex.Message.ToString();
                block = 140100;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "pay_sp", ex.Message, "4");
            }
            finally
            {
                conn.Close();
            }
            int stut; string sharh;
            try
            {
                stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
                if (stut != 0)
                {
                    sharh = ds.Tables[0].Rows[0]["sharh"].ToString();
                    return;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message,"حسابداری صبا",MessageBoxButtons.OK,MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RightAlign); }
            //ثبت نهایی
            try
            {
                cmd2.Connection = conn;
                conn.Open();
                cmd2.CommandType = System.Data.CommandType.StoredProcedure;
                cmd2.CommandText = "pay_sp";
                cmd2.Parameters.AddWithValue("@st", 5);
                cmd2.Parameters.AddWithValue("@fishno", idbillform);
                ds = new DataSet();
                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                addtext = "ثبت اطلاعات فیش"+ex.Message.ToString();
                block = 140101;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "pay_sp", ex.Message, "5");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
                if (stut != 0)
                {sharh = ds.Tables[0].Rows[0]["sharh"].ToString();
                MessageBox.Show(sharh, "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RightAlign);
                    return;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message,"حسابداری صبا",MessageBoxButtons.OK,MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RightAlign); }
            this.Close();
        }

        /// <summary>
        /// Deletes the grid's current pay row by its id column with pay_sp state 3, then refreshes
        /// the grid, the remainder and the wallet. Nothing happens when the grid is empty or has no
        /// current row.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            if (dg_pay.RowCount == 0) { return; }
            if (dg_pay.Row < 0) { return; }
            int id = 0;
            id = Convert.ToInt32(this.dg_pay.GetValue("id").ToString());
            try
            {
                cmd.Connection = conn;
                conn.Open();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 3);
                cmd.Parameters.AddWithValue("@id", id);

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                addtext = "حذف ردیف"+ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,pay_sp", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }

            this.refresh_dg();
            this.refresh_mand();
            this.refresh_mony_bag();
        }

        /// <summary>
        /// Exit: attempts finalization, then closes the form whether or not finalization succeeded.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            this.button21_Click(sender, null);
            this.Close();
        }

        /// <summary>
        /// Stores the bank the cashier picked as this station's default in localmatch.id_last_bank,
        /// which paytmp_Shown reads back. SelectionChangeCommitted fires only on a user choice, so
        /// the SelectedValue assignments in paytmp_Shown do not write here.
        /// </summary>
        private void cb_idbank_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int idbank = Convert.ToInt32(cb_idbank.SelectedValue);
                string sql = "update localmatch set id_last_bank=" + idbank.ToString();
                mainclass.runsql(sql);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString(), "صبا"); }

        }

        /// <summary>
        /// Sends an amount to a Saman terminal on a serial port; for example, comno 3 opens "com3".
        /// The terminal is made once and kept in the field, with messages and confirmation turned
        /// off. The port is opened if needed, the XML from GetXML is sent and the port is closed.
        /// It returns false when the port stays closed, the send reports failure, or anything
        /// throws.
        /// </summary>
        bool send_saman(int comno, decimal mab)
        {
            bool ok;
            try
            {
                

                string inputXML = GetXML(mab);

               
                string port = "com" + comno.ToString().Trim();
                if (terminal == null)
                {
                    terminal = new SAMAN_PcToPos.TTerminal();
                }
                terminal.ShowMessages = false; terminal.ConfirmFlag = false;
                terminal.SetPort(port);

                if (!terminal.IsPortOpen)
                {
                    terminal.OpenPort();
                }
            
                    ok = false;
                    if (terminal.IsPortOpen)
                    {
                        ok = terminal.SendToCOM(inputXML);
                        terminal.ClosePort();
                    }
                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                terminal.ClosePort();
                ok = false;
                
            }
            return ok;
        }


        private void button16_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Calls f.Refresh_DG_Selected on every close path, including Escape, exit and successful
        /// finalization.
        /// </summary>
        private void paytmp_FormClosing(object sender, FormClosingEventArgs e)
        {
            f.Refresh_DG_Selected();
        }

        /// <summary>
        /// Delete on the pay grid removes the current row through button20_Click, then reloads the
        /// wallet balance.
        /// </summary>
        private void dg_pay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.button20_Click(sender, null);
                refresh_mony_bag();
            }
        }

        private void button19_KeyDown(object sender, KeyEventArgs e)
        {
        }



        /// <summary>
        /// Stores the option state in idcasttmp.mandcheck for this receipt as CheckState cast to
        /// int: 0 for unchecked, 1 for checked. When chk_sum_pay(0) refuses, the option is forced
        /// on first. That change raises this handler once more, which stores 1, and the outer call
        /// then stores 1 as well. The assignments in paytmp_Shown and button14_Click also run it.
        /// </summary>
        private void rb_mandefactor_CheckedChanged(object sender, EventArgs e)
        {
            if (!chk_sum_pay(0))
            {
                rb_mandefactor.Checked = true;
            }
            try
            {
                int idbillform = Convert.ToInt32(f.tb_FishNo.Text);
                int bol = Convert.ToInt32(this.rb_mandefactor.CheckState);
                string sql = "update idcasttmp set mandcheck=" + bol.ToString() + " where id=" + idbillform.ToString();
                mainclass.runsql(sql);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString(), "صبا"); }
        }

        /// <summary>
        /// Swallows the key press while chk_sum_pay(0) refuses; this is the keyboard side of the
        /// forced-on rule in rb_mandefactor_CheckedChanged.
        /// </summary>
        private void rb_mandefactor_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (!chk_sum_pay(0))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void rb_mandefactor_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Shows the remainder minus the amount the customer handed over in textBox1; for example,
        /// remainder 47500 and 50000 handed over give -2500 before formatting. Commas are stripped
        /// from the typed amount before the numeric check, and a non-numeric value is selected and
        /// refocused.
        /// </summary>
        private void tb_prdakhti_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tb_prdakhti.Text))
                {
                    this.tb_prdakhti.Text = "0";
                }
                string s;
                s = this.tb_prdakhti.Text.Trim();
                s = s.Replace(",", "");
                
                if (!mainclass.IsNumeric(s, "", 0, 1))
                {
                    MessageBox.Show("اين عبارت ارزش عددي ندارد");
                    this.tb_prdakhti.SelectAll();
                    tb_prdakhti.Focus();
                    return;
                }
                this.textBox1.Text =  Convert.ToString(Convert.ToDecimal(this.tb_mande.Text.Trim()) - Convert.ToDecimal(s));
                this.textBox1.Text = mainclass.num_format(this.textBox1.Text);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message.ToString()); 
            }
        }

        private void tb_prdakhti_KeyUp(object sender, KeyEventArgs e)
        {
            this.tb_prdakhti.Text = mainclass.num_format(this.tb_prdakhti.Text);
            this.tb_prdakhti.SelectionStart = tb_prdakhti.Text.Length;
        }

        /// <summary>
        /// Enter in the amount-paid box moves to the cash box.
        /// </summary>
        private void tb_prdakhti_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.tb_paynaghd.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "انتقال فكوس به ليست كالا";
                block =   116;
                msg.ok(block, addtext);
                run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        private void button8_ChangeUICues(object sender, UICuesEventArgs e)
        {

        }
 
        /// <summary>
        /// The amount-paid box shares keypad code 6 with button1.
        /// </summary>
        private void tb_prdakhti_Enter(object sender, EventArgs e)
        {
            Flag = 6;
        }

        /// <summary>
        /// The percent box is keypad code 7.
        /// </summary>
        private void textBox2_Enter(object sender, EventArgs e)
        {
            Flag = 7;
        }

        /// <summary>
        /// Turns the percent box into a discount amount in tb_takh: total × percent / 100, so
        /// 150000 × 10 / 100 = 15000. Text that IsNumeric rejects is cleared.
        /// </summary>
        private void textBox2_Leave(object sender, EventArgs e)
        {
            if (mainclass.IsNumeric(this.textBox2.Text, "", 0, 0))
            {
                this.tb_takh.Text = Convert.ToString(Convert.ToDecimal(this.tb_jamefactor.Text) * Convert.ToDecimal(this.textBox2.Text) / 100);
            }
            else
            {
                textBox2.Text = "";
            }
        }

        /// <summary>
        /// Enter in the percent box moves to button18, the cash and discount save.
        /// </summary>
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.button18.Focus();
            }
        }

        private void button23_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up the scanned voucher barcode with bon_sp state 1. A mand of -1 is treated as an
        /// unknown barcode and keeps focus here; zero or less sets the amount to "0". Otherwise it
        /// shows the voucher grid, selects and locks the voucher type from idbon, and sets the
        /// amount to the smaller of balance and remainder. Balance 30000 against remainder 47500
        /// gives 30000 in red with a warning; balance 60000 gives 47500 in green. The barcode box
        /// stays locked until button19_Click saves.
        /// </summary>
        private void tb_salbon_Leave(object sender, EventArgs e)
        {
            if (this.tb_salbon.Text.Trim() == "")
            {
                tb_paybon.Text = "0";
                return;
            }
            // This local hides the mand_bon field; the field takes its value only after both
            // checks pass.
            decimal mand_bon = 0;
            try
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
                System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                System.Data.DataSet dt = new System.Data.DataSet();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "bon_sp";
                cmd.CommandTimeout = 15000;
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@barcod", tb_salbon.Text.Trim());

                System.Data.SqlClient.SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                mand_bon = Convert.ToDecimal(dt.Tables[0].Rows[0]["mand"].ToString());
                if (mand_bon == -1)
                {
                    MessageBox.Show("این بن معتبر نیست و در سیستم تعریف نشده است");
                    this.tb_salbon.Focus();
                    this.tb_salbon.SelectAll();
                    return;
                }
                if (mand_bon <= 0)
                {
                    MessageBox.Show("مانده این بن صفر است");
                    tb_paybon.Text = "0";
                    return;
                }
                this.refresh_dg_bon();
                this.mand_bon = mand_bon;
                cb_idsaz.SelectedValue = Convert.ToInt32(dt.Tables[0].Rows[0]["idbon"].ToString());
                cb_idsaz.Enabled = false;

                if (mand_bon >= Convert.ToDecimal(this.tb_mande.Text.Trim()))
                {
                    this.tb_paybon.Text = this.tb_mande.Text;
                    this.tb_paybon.ForeColor = Color.Green;
                    this.tb_salbon.Enabled = false;
                }
                else
                {
                    MessageBox.Show("باقی مانده مبلغ بن از باقی مانده مبلغ فاکتور کمتر است");
                    this.tb_paybon.Text = mand_bon.ToString();
                    this.tb_paybon.ForeColor = Color.Red;
                    this.tb_salbon.Enabled = false;
                }

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies the wallet through monybag_sp state 3. tb_monybag is read-only in the designer,
        /// so v is the balance last loaded into it. v is refused when it is above the current
        /// balance m from get_monybag; for example, v 20000 against m 15000 is refused. The
        /// customer id sent is the receipt's ashtrak from idcasttmp, while get_monybag uses
        /// f.tb_eshtrak. Afterwards the grid, wallet box and remainder are refreshed.
        /// </summary>
        private void button23_Click_1(object sender, EventArgs e)
        {
            if (this.tb_monybag.Text == "") { this.tb_monybag.Text = "0"; }
            if (!mainclass.IsNumeric(this.tb_monybag.Text, "", 0, 1))
            {
                MessageBox.Show("عبارت وارد شده ارزش عددی ندارد");
                this.tb_monybag.Focus();
                return;
            }
            decimal m = Convert.ToDecimal(get_monybag());
            decimal v = Convert.ToDecimal(this.tb_monybag.Text);
            string sg;
            if (v > m)
            {
                sg = "مبلغ درخواستی از کل مبلغ کیف پول که  "+m.ToString()+"است ، بزرگتر است و قابل ثبت نیست";
                MessageBox.Show(sg);
                return;
            
            }

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            System.Data.DataSet ds = new System.Data.DataSet();

            int fish = Convert.ToInt32(this.f.tb_FishNo.Text);
            string idcasttmp = main.DLookup("ashtrak", "idcasttmp", "id=" + fish.ToString());

            cmd.Connection = conn;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "monybag_sp";
            cmd.CommandTimeout = 15000;

            try
            {
               
                    conn.Open();
                    cmd.Parameters.AddWithValue("@st", 3);
                    cmd.Parameters.AddWithValue("@fishno", fish);
                    cmd.Parameters.AddWithValue("@idcast", idcasttmp);
                    cmd.Parameters.AddWithValue("@mab", v);
                    cmd.ExecuteNonQuery();
               

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            this.refresh_dg();
            this.tb_monybag.Text = get_monybag();
            this.tb_monybag.Text=mainclass.num_format(tb_monybag.Text);

            this.refresh_mand();

        }

    }
}
