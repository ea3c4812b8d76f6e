/*
 * Takes payment for the receipt open on the calling b1 form. Shown reads the invoice figures from
 * paytmp_sp state 1 into dtf, binds the bank and voucher-type combos, and shows the remaining
 * amount from refresh_mand, which reads the sum already stored through pay_sp state 6. Cash,
 * discount, card and voucher amounts are checked and stored as pay rows through sabt, and wallet
 * amounts go through monybag_sp. After each store the grid and the remaining amount are read
 * again. The card path first hands the amount to a terminal through send_to_pos.send and stores
 * the row only when the cashier confirms. button21_Click finalises with pay_sp states 4 and then
 * 5, and it closes the form when state 5 reports stut 0.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.IO.Ports;

namespace Sandough.Forms
{
    public partial class paytmp : Form
    {
       
        /// <summary>
        /// Created by send_saman when it is null, and disposed and set to null again in
        /// terminal_XMLReceived, so it lives for one send and its answer.
        /// </summary>
        private SAMAN_PcToPos.TTerminal terminal;

        /// <summary>
        /// Set just before each msg.ok call so the message names the step that failed.
        /// </summary>
        string addtext = "";
        /// <summary>
        /// block is a numeric error code passed with addtext to msg.ok, so each failure site is set
        /// apart by its code.
        /// </summary>
        int block = 0;

        Dictionary<int, bool> ComStatus = new Dictionary<int, bool>();
        /// <summary>
        /// checkRcv reads each port from this map by its number. A missing key throws inside that
        /// loop's try, the exception is swallowed, and the loop waits for the next pulse.
        /// </summary>
        Dictionary<int, SerialPort> Coms = new Dictionary<int, SerialPort>();
        /// <summary>
        /// Rows of paytmp_sp state 1 for the current customer and receipt. Shown reads the columns
        /// takh, takh_kala, mandcheck, idcast, ashtrak, idbank and idsaz from Rows[0].
        /// </summary>
        DataTable dtf = new DataTable();
        /// <summary>
        /// Backing table of cb_idbank, filled by refresh_idbank.
        /// </summary>
        DataTable dtidbank = new DataTable();
        /// <summary>
        /// Backing table of cb_idsaz, filled by refresh_idsaz.
        /// </summary>
        DataTable dtidsaz = new DataTable();
        /// <summary>
        /// Holds the paytmp_sp state 2 result that Shown reads to tell whether the receipt is a
        /// return.
        /// </summary>
        DataSet dstmp = new DataSet();
        /// <summary>
        /// The percentage typed after a leading '.' in the discount box. For example, ".10" stores
        /// 10.
        /// </summary>
        decimal per_takh_factor = 0;
        int st = 0;
        /// <summary>
        /// This connection is shared by refresh_form, refresh_idsaz, refresh_idbank and Shown. Each
        /// opens and closes it around a single query.
        /// </summary>
        SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// The calling form. Its tb_FishNo gives the receipt number that every pay query uses.
        /// txt17 gives the customer and tb_eshtrak gives the subscription number.
        /// </summary>
        b1 f;
        /// <summary>
        /// Flag records which entry box the on-screen keypad writes into.
        /// </summary>
        int Flag;
        /// <summary>
        /// Balance of the voucher last accepted in tb_salbon_Leave.
        /// </summary>
        decimal mand_bon = 0;
        /// <summary>
        /// ex is the stop flag from button1_Click. It is 0 when the send went ahead and 1 when a
        /// check or the send failed.
        /// </summary>
        int ex;
        /// <summary>
        /// Static, so every paytmp instance and every checkRcv thread waits on the same monitor.
        /// </summary>
        private static object Lock = new object();
        /// <summary>
        /// fm must be the b1 form whose receipt is being paid. Its fields are read from Load
        /// onwards.
        /// </summary>
        public paytmp(b1 fm)
        {
            InitializeComponent();
            f = fm;
        }
        private void refresh_form()
        {
            // State 1 returns the invoice figures and flags for this customer and receipt.
            st = 1;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "paytmp_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                // txt17 must hold an integer. Otherwise the conversion throws and error code 300
                // is shown.
                cmd.Parameters.AddWithValue("@idcast", Convert.ToInt32(f.txt17.Text));
                cmd.Parameters.AddWithValue("@tnff2", f.tnff2numbsform);

                SqlDataAdapter adpt = new SqlDataAdapter(cmd);

                // dtf is a field and is not cleared before Fill. Every reader takes only Rows[0].
                adpt.Fill(dtf);
            }
            catch (Exception ex)
            {


                addtext = "اجرای پی تمپ اس پی";
                block = 300;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                // The shared connection must be closed again, because opening an already open
                // SqlConnection throws, and the next method opens it again.
                conn.Close();
            }
        }
        private void refresh_idsaz()
        {
            // State 4 lists the voucher types, with the columns nam and id.
            st = 4;

            try
            {
                conn.Open();
                SqlCommand cmd1 = conn.CreateCommand();
                cmd1.CommandText = "paytmp_sp";
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.Parameters.AddWithValue("@st", st);
                SqlDataAdapter adp1 = new SqlDataAdapter(cmd1);
                // Fill adds rows to dtidsaz without clearing it. Shown calls this method once.
                adp1.Fill(dtidsaz);
            }
            catch (Exception ex)
            {

                addtext = "اجرای بای تمپ اس پی استیت 4";
                block = 301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // The combo is bound even if the query failed, in which case it stays empty.
                cb_idsaz.DataSource = dtidsaz;
                cb_idsaz.DisplayMember = "nam";
                cb_idsaz.ValueMember = "id";
            }
            catch (Exception ex)
            {

                addtext = "انتقال اطلاعات سازمان";
                block = 302;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        /// <summary>
        /// Hands one payment to a LAN terminal. It returns false and shows error code 3040 if
        /// setting up the terminal or handing the request over throws.
        /// </summary>
        private bool send_asan_pardakht(string ip,string fish_no,string mab)
        {
            bool r;
            try
            {

                 r = true;
            // A new terminal object is created for each call, so no connection is kept between
            // payments.
            PosInterface.PCPos pcPos = new PosInterface.PCPos();
               // The terminal is reached over LAN on port 17000.
               pcPos.InitLAN(ip, 17000);
                Asan_Pardakht asan = new Asan_Pardakht();
                // The payment is asynchronous, and its result arrives through the callback object.
                // A true return means only that the request was handed over.
                pcPos.DoASyncPayment(mab, "yyy", fish_no.ToString(), DateTime.Now, asan);
            }
            catch (Exception ex)
            {

                addtext = "ارسال اطلاعات به پوز آسان پرداخت";
                block = 3040;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return false;
            }
            return r;
        }
        /// <summary>
        /// Receive loop for one serial port. It blocks until Lock is pulsed, then reads one framed
        /// message.
        /// </summary>
        private void checkRcv(object C)
        {
            // The thread start argument is the boxed port number that keys Coms.
            int ComNo = (int)C;
            while (true)
            {
                lock (Lock)
                {
                    // Monitor.Wait must be called while holding Lock. It releases the lock while
                    // waiting and takes it back once pulsed, and the lock block then lets go
                    // before the port is read.
                    Monitor.Wait(Lock);
                }
                // New buffers are made for every message, so nothing from the previous frame is
                // left in them.
                byte[] BLen = new byte[4];
                byte[] RcvData = new byte[500];

                try
                {
                    // ReceivedBytesThreshold governs only when the DataReceived event fires. The
                    // Read loop below still blocks on its own.
                    Coms[ComNo].ReceivedBytesThreshold = 4;
                    int Rcved = 0;
                    while (true)
                    {
                        // Read may return fewer bytes than asked for, so reading loops until the
                        // 4-byte header is complete.
                        int rcv = Coms[ComNo].Read(BLen, Rcved, 4 - Rcved);
                        Rcved += rcv;
                        if (Rcved == 4)
                            break;
                    }

                    // The header is the body length as ASCII digits. For example, "0012" means a
                    // 12-byte body follows.
                    int l = int.Parse(System.Text.Encoding.ASCII.GetString(BLen));

                    Coms[ComNo].ReceivedBytesThreshold = l;
                    // The body buffer is sized to the exact length from the header.
                    RcvData = new byte[l];
                    Rcved = 0;
                    while (true)
                    {
                        int rcv = Coms[ComNo].Read(RcvData, Rcved, l - Rcved);
                        Rcved += rcv;
                        if (Rcved == l)
                            break;
                    }

                    // Closing the port discards anything still buffered, so the next message
                    // starts clean.
                    Coms[ComNo].Close();
                    // The port is opened again at once so the next pulse can read from it.
                    Coms[ComNo].Open();


                }
                catch
                {
                }
            }
        }
        private void refresh_idbank()
        {
            //پر کردن کمبو نام بانک
            st = 3;

            try
            {
                conn.Open();
                SqlCommand cmd1 = conn.CreateCommand();
                cmd1.CommandText = "paytmp_sp";
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.Parameters.AddWithValue("@st", st);
                SqlDataAdapter adp1 = new SqlDataAdapter(cmd1);
                // Like dtidsaz, this table is filled without being cleared first. Shown calls this
                // method once.
                adp1.Fill(dtidbank);
            }
            catch (Exception ex)
            {

                addtext = "اجرای بای تمپ اس پی استیت 3";
                block = 303;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // The combo is bound even after a failed query, in which case it stays empty and
                // every card store asks for a card type.
                cb_idbank.DataSource = dtidbank;
                cb_idbank.DisplayMember = "nam";
                cb_idbank.ValueMember = "id";
            }
            catch (Exception ex)
            {

                addtext = "پر کردن کومبوی نام بانک";
                block = 304;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        private void paytmp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so these keys reach the form before the focused control.
                // Escape tries to finalise and then closes either way.
                if (e.KeyCode == Keys.Escape)
                {
                    // button21_Click does not read its EventArgs, so null is passed.
                    button21_Click(sender, null);
                    this.Close();
                }

                if (e.KeyCode == Keys.F2)
                {
                    EventArgs a = new EventArgs();
                    // F2 pays the whole remaining amount in cash and finalises.
                    button16_Click(sender, a);

                }
                if (e.KeyCode == Keys.F3)
                {
                    EventArgs a = new EventArgs();
                    // F3 pays the whole remaining amount by card, going through the terminal when
                    // the bank has a pc_pos row.
                    button15_Click(sender, a);

                }
                if (e.KeyCode == Keys.F7)
                {
                    // F7 and F10 to F12 only move focus: to the payment grid, the cash box, the
                    // bank combo and the voucher amount.
                    dg_pay.Focus();
                }
                if (e.KeyCode == Keys.F10)
                {
                    tb_paynaghd.Focus();
                }
                if (e.KeyCode == Keys.F11)
                {
                    cb_idbank.Focus();
                }
                if (e.KeyCode == Keys.F12)
                {
                    tb_paybon.Focus();

                }
            }
            catch (Exception)
            {


            }
            // The F5 and F6 keys are handled outside the try, so an exception from the send
            // started by F6 is not swallowed here.
            if (e.KeyCode == Keys.F7)
            {
                
            }
            else
            {
                if (e.KeyCode == Keys.F5)
                {
                    // F5 copies the remaining amount into the card amount as a one-key full card
                    // payment.
                    tb_paybank.Text = tb_mande.Text;
                    cb_idbank.Focus();
                }
                if (e.KeyCode == Keys.F6)
                {
                    // F6 starts the card send, just as the send button does.
                    button1_Click(sender, null);


                }

                
            }
        }

       

        private void paytmp_Shown(object sender, EventArgs e)
        {
            // Stays 0 until the first step runs.
            int loc = 0;
            decimal takh;
            decimal takh_kala;
            decimal j = 0;
            DataSet ds;
            try
            {
                // loc records the last step reached and is appended to the error text, so a
                // failure report names the step that threw.
                loc = 1;
                // Set to "0" first, so that if a later step throws, button1_Click still finds the
                // 0 it tests for.
                tb_idcast.Text = "0";
                loc = 2;
                // dtf must be filled before any Rows[0] read below. If that query failed, those
                // reads throw and land in the catch with the current loc.
                refresh_form();
                loc = 3;
                // The total is the stored sum plus the courier charge, both taken from the
                // idcasttmp row of this receipt. Commas are removed from the receipt number before
                // conversion. With no row, Rows[0] throws and the error names step 3.
                ds = mainclass.selsql("select convert(decimal,sumf+ hazine_haml) as sumf from idcasttmp where id=" + Convert.ToInt64(f.tb_FishNo.Text.ToString().Replace(",", "")).ToString());
                tb_jamefactor.Text =ds.Tables[0].Rows[0]["sumf"].ToString();
                loc = 4;
                
                // The total is formatted for display and then parsed back, with commas removed,
                // into j.
                tb_jamefactor.Text = mainclass.num_format(tb_jamefactor.Text);
                loc = 5;

                j = Convert.ToDecimal(tb_jamefactor.Text.Replace(",", ""));
                loc = 6;

                // An empty takh reads as 0.
                takh = Convert.ToDecimal(mainclass.Nz(dtf.Rows[0]["takh"].ToString(), "0"));
                loc = 7;

                // The stored discounts can carry a sign, and only their size is shown. For
                // example, −50,000 is shown as 50,000.
                takh = Math.Abs(takh);
                loc = 8;

                tb_takh_factor.Text = takh.ToString();
                loc = 9;

                takh_kala = Convert.ToDecimal(mainclass.Nz(dtf.Rows[0]["takh_kala"].ToString(), "0"));
                loc = 10;

                takh_kala = Math.Abs(takh_kala);
                loc = 11;

                tb_takhkala.Text = takh_kala.ToString();
                loc = 12;

                // Both discount boxes pass through mainclass.cut_per before display.
                tb_takh_factor.Text = mainclass.cut_per(tb_takh_factor.Text);
                loc = 13;

                tb_takhkala.Text = mainclass.cut_per(tb_takhkala.Text);
                loc = 14;

                // Truncation drops any fraction from the total shown. For example, 1,250,000.75
                // becomes 1,250,000.
                tb_jamefactor.Text = Math.Truncate(j).ToString();

                tb_jamefactor.Text = mainclass.num_format(tb_jamefactor.Text);
                // This first balance uses the total and the two discounts just filled in. It is
                // computed again after the combos are bound.
                refresh_mand();
                loc = 15;

                Flag = 0;
                loc = 16;

                // Setting Checked raises rb_mandefactor_CheckedChanged when the value changes.
                // That handler writes mandcheck back to idcasttmp and can force the box on.
                rb_mandefactor.Checked = Convert.ToBoolean(mainclass.Nz(dtf.Rows[0]["mandcheck"].ToString(), "0"));
                loc = 17;

                // The customer id from dtf replaces the 0 set at step 1.
                tb_idcast.Text = dtf.Rows[0]["idcast"].ToString();
                loc = 18;

                // When the invoice's subscription equals the customer id, the debt box is cleared
                // and locked and cash entry is disabled.
                if (dtf.Rows[0]["ashtrak"].ToString() == dtf.Rows[0]["idcast"].ToString())
                {
                    loc = 19;

                    // Clearing the box raises CheckedChanged too, which can set it back to true
                    // when chk_sum_pay(0) fails.
                    rb_mandefactor.Checked = false;
                    loc = 19;

                    rb_mandefactor.Enabled = false;
                    loc = 20;

                    rb_mandefactor.Visible = true;
                    loc = 21;

                    label5.Visible = true;
                    loc = 22;

                    // Cash is re-enabled later in Shown unless this same subscription test holds.
                    tb_paynaghd.Enabled = false;
                    loc = 23;

                }
                loc = 24;

                // Both combos are bound here, before anything sets SelectedValue below.
                refresh_idsaz();
                loc = 25;

                refresh_idbank();
                loc = 26;

                // Binding selects the first row. Clearing it means that, with no stored bank, the
                // combo stays empty and the card path asks for a type.
                cb_idsaz.SelectedIndex = -1;
                loc = 27;

                cb_idbank.SelectedIndex = -1;
                loc = 28;

                // Order matters here. The combos were bound just above, so SelectedValue can match
                // an id. The invoice's own bank and voucher type are applied first, and the
                // last-used values from localmatch then replace them when nonzero.
                if (Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idbank"].ToString(), "0")) != 0)
                {
                    loc = 29;

                    // A nonzero bank id stored on the invoice is selected. An id that is not in
                    // the list leaves the selection unchanged.
                    cb_idbank.SelectedValue = Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idbank"].ToString(), "0"));
                    loc = 30;

                }
                if (Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idsaz"].ToString(), "0")) != 0)
                {
                    loc = 31;

                    cb_idsaz.SelectedValue = Convert.ToInt32(mainclass.Nz(dtf.Rows[0]["idsaz"].ToString(), "0"));
                    loc = 32;

                }
                loc = 33;

                // The balance is read again after the combos are set.
                refresh_mand();
                loc = 34;


                // localmatch must have at least one row. Otherwise Rows[0] throws and the error
                // names step 37.
                DataSet localmatch = mainclass.selsql("select id_last_bank,id_last_bon from localmatch");
                loc = 35;

                int id_last_bank;
                loc = 36;

                // An empty or null id_last_bank gives empty text, which makes Convert.ToInt32
                // throw at this step.
                id_last_bank = Convert.ToInt32(localmatch.Tables[0].Rows[0]["id_last_bank"].ToString());
                loc = 37;

                if (id_last_bank != 0)
                {
                    loc = 38;

                    cb_idbank.SelectedValue = id_last_bank;
                    loc = 39;

                }
                loc = 40;

                // The same variable is reused for the last voucher type. It selects cb_idsaz, not
                // the bank.
                id_last_bank = Convert.ToInt32(localmatch.Tables[0].Rows[0]["id_last_bon"].ToString());
                loc = 41;

                if (id_last_bank != 0)
                {
                    loc = 42;

                    cb_idsaz.SelectedValue = id_last_bank;
                    loc = 43;

                }
            }
            catch (Exception ex)
            {


                // Code 304 is also used by refresh_idbank. The appended step number tells the two
                // apart.
                addtext = "پر کردن تکست باکسها" + loc.ToString();
                block = 304;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }


            //بررسی مرجوعی بودن فیش
            st = 2;

            try
            {
                // The shared field connection is used again. It was closed by the last refresh
                // call.
                conn.Open();
                SqlCommand cmd1 = conn.CreateCommand();
                cmd1.CommandText = "paytmp_sp";
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.Parameters.AddWithValue("@st", st);
                // State 2 is looked up by fishnonumbsform on the calling form, not by the
                // tb_FishNo text.
                cmd1.Parameters.AddWithValue("@fishno", f.fishnonumbsform);
                SqlDataAdapter adp1 = new SqlDataAdapter(cmd1);

                adp1.Fill(dstmp);
            }
            catch (Exception ex)
            {

                addtext = "بررسی مرجوعی بودن فیش";
                block = 306;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            // 1 when the receipt is a return.
            int mar = 0;
            try
            {
                // If the state-2 query returned no row, the exception is swallowed and mar stays
                // 0.
                if (Convert.ToBoolean(dstmp.Tables[0].Rows[0]["mar"]) == true)
                {
                    // A returned receipt locks the whole groupBox4 and the cash box.
                    mar = 1;
                    groupBox4.Enabled = false;
                    tb_paynaghd.Enabled = false;
                }
            }
            catch (Exception ex)
            {


            }
            // Cash entry is re-enabled here whatever mar is, unless the invoice's subscription
            // equals the customer id. The block that sets focus below
            // disables it again for a returned receipt.
            if (dtf.Rows.Count == 0 || dtf.Rows[0]["ashtrak"].ToString() != dtf.Rows[0]["idcast"].ToString())
                tb_paynaghd.Enabled = true;


            //بررسی دسترسی
            decimal esht;

            try
            {
                // Each cup flag switches one group of controls: cup206 the discount box, cup208
                // the debt box, cup209 the voucher inputs and cup210 the card inputs.
                if (globalvariables.cup206 == false)
                {
                    tb_takh.Enabled = false;
                }
                else
                {
                    tb_takh.Enabled = true;
                }

                // cup208 can only disable the debt box. It never re-enables it.
                if (globalvariables.cup208 == false) rb_mandefactor.Enabled = false;
                if (globalvariables.cup209 == false)
                {
                    tb_paybon.Enabled = false;
                    cb_idsaz.Enabled = false;
                    tb_salbon.Enabled = false;
                }
                else
                {
                    tb_paybon.Enabled = true;
                    cb_idsaz.Enabled = true;
                    tb_salbon.Enabled = true;
                }

                if (globalvariables.cup210 == false)
                {
                    cb_idbank.Enabled = false;
                    tb_paybank.Enabled = false;
                }
                else
                {
                    cb_idbank.Enabled = true;
                    tb_paybank.Enabled = true;
                }

                // tb_eshtrak must be numeric. Otherwise this throws, error code 307 is shown, and
                // the check below is skipped.
                esht = Convert.ToDecimal(f.tb_eshtrak.Text);

                // A subscription number below 21 cannot be left in debt, so the debt box is
                // locked.
                if (esht < 21)
                {
                    rb_mandefactor.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسی دسترسیها";
                block = 307;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            try
            {
                // A returned receipt starts on the discount box. Any other receipt starts on the
                // cash box.
                if (mar == 1)
                {
                    tb_paynaghd.Enabled = false;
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
        /// Leaving the card box recomputes the balance. Text that is not numeric is left as it is,
        /// with no message.
        /// </summary>
        private void tb_paybank_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box becomes "0" so that the amount stays numeric for refresh_mand.
                if (string.IsNullOrEmpty(tb_paybank.Text)) tb_paybank.Text = "0";

                if (mainclass.IsNumeric(tb_paybank.Text, "", 0, 1) == true)
                {
                    refresh_mand();
                }
            }
            catch (Exception ex)
            {

                addtext = "محاسبه مانده";
                block = 308;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// The voucher amount is handled in the same way, and a failure in the empty check is
        /// ignored.
        /// </summary>
        private void tb_paybon_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_paybon.Text))
                {
                    tb_paybon.Text = "0";
                }
            }
            catch (Exception ex)
            {
                
            }

            try
            {
                if (mainclass.IsNumeric(tb_paybon.Text, "", 0, 1) == true)
                {
                    refresh_mand();
                }
            }
            catch (Exception ex)
            {

                addtext = "محاسبه مانده";
                block = 309;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Unlike the card and voucher boxes, a cash amount that is not numeric brings a message
        /// and focus goes back to the box.
        /// </summary>
        private void tb_paynaghd_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_paynaghd.Text))
                {
                    tb_paynaghd.Text = "0";
                }

                if (mainclass.IsNumeric(tb_paynaghd.Text, "", 0, 1) == true)
                {
                    refresh_mand();
                }
                else
                {
                    MessageBox.Show("لطفا مبلغ نقدی را اصلاح کنید");
                    tb_paynaghd.Focus();
                }
            }
            catch (Exception ex)
            {

                addtext = "محاسبه مانده";
                block = 310;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        /// <summary>
        /// Turns a percentage into an amount and recomputes the balance. refresh_mand reads only
        /// stored rows and the two invoice discounts, so a typed discount counts towards the
        /// balance once button18_Click stores it.
        /// </summary>
        private void tb_takh_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_takh.Text))
                {
                    tb_takh.Text = "0";
                }
                // my_takh is trimmed and was set to "0" when empty, so my_takh[0] below has a
                // character to read.
                string my_takh = tb_takh.Text.Trim();
                decimal per = 0;
                decimal g = 0;
                if (mainclass.IsNumeric(tb_takh.Text, "", 0, 1) == true)
                {
                    
                    // g is the invoice total as shown, which is the base of the percentage.
                    g = Convert.ToDecimal(tb_jamefactor.Text.Trim());
                    // A leading '.' marks a percentage of the invoice total. For example, ".10" on
                    // a 2,000,000 total gives 200,000, which replaces the text before the balance
                    // is recomputed.
                    if (my_takh[0] == '.')
                    {
                        per_takh_factor = Convert.ToDecimal(tb_takh.Text.Substring(1).Trim());
                        per = Convert.ToDecimal(tb_takh.Text.Substring(1).Trim()) * g / 100;
                        tb_takh.Text = per.ToString();
                        // paytmp_sp state 1 runs again and fills dtf once more.
                        refresh_form();
     
                    }
                    // After the rewrite the text is the computed amount, so it is checked again
                    // before the balance is recomputed.
                    if (mainclass.IsNumeric(tb_takh.Text, "", 0, 1) == true)
                    {
                        refresh_mand();
                    }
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
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        private void tb_paynaghd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter moves on through the boxes: cash, then discount, then the store button.
                if (e.KeyCode == Keys.Return) tb_takh.Focus();
            }
            catch (Exception)
            {
                
            }
        }

        private void tb_takh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) 
            {
                // Enter on the discount box goes to button18, which stores cash and discount.
                button18.Focus();
            }
        }

        private void tb_paybon_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter on the voucher amount goes to the voucher type and then to the barcode.
                if (e.KeyCode == Keys.Return) cb_idsaz.Focus();
            }
            catch (Exception)
            {
                
            }
        }

        private void cb_idsaz_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return) tb_salbon.Focus();
            }
            catch (Exception)
            {
                
            }
        }
        private void refresh_dg_bon()
        {
            // A local connection hides the shared field. The adapter's Fill opens and closes it.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "bon_sp";
                // CommandTimeout is in seconds, so this is 15000 seconds.
                cmd.CommandTimeout = 15000;

                cmd.Parameters.AddWithValue("@st", 2);
              
                // bon_sp state 2 lists the voucher's details by barcode for the grid below.
                cmd.Parameters.AddWithValue("@barcod", tb_salbon.Text.Trim());

                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(ds);

                // The voucher's rows are shown in dg_bon. On failure the exception message is
                // shown and the grid keeps its old contents.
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

        private void cb_idbank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // Enter on the bank combo goes to the card amount. Enter there, handled in
                // KeyPress, goes to the send button.
                if (e.KeyCode == Keys.Return) tb_paybank.Focus();
            }
            catch (Exception)
            {


            }
        }
        private void terminal_XMLReceived(object sender, SAMAN_PcToPos.XmlReceivedEventArgs e)
        {
            // The terminal is disposed before the result is handled. send_saman finds it null next
            // time and creates a fresh one.
            terminal.Dispose();
            terminal = null;
            // A successful answer opens TransactionResult with the event data. A failed one shows
            // the terminal's own message.
            if (e.IsSuccessful)
            {
                TransactionResult transactionResult = new TransactionResult(e);
                transactionResult.ShowDialog();
                transactionResult.Focus();
                
            }
            else
                MessageBox.Show(e.PosResponse.Message);
        }

        /// <summary>
        /// Builds the receipt XML for the terminal. Amount b goes into Value1, Amount1 and
        /// TotalFee, with Printed1 set to 1. The second line carries 0 with Printed2 set to 0. For
        /// example, b = 250000 gives TotalFee 250000.
        /// </summary>
        private string GetXML( decimal b)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("ROOT");
            doc.AppendChild(root);
            XmlElement node;


            // decimal.ToString never returns an empty string, so the first amount lines are
            // written for every b, zero included.
            if (!string.IsNullOrEmpty(b.ToString()))
            {
                node = doc.CreateElement("Item1");
                node.InnerText = "مبلغ1";
                root.AppendChild(node);

                node = doc.CreateElement("Value1");
                node.InnerText = b.ToString().Trim();
                root.AppendChild(node);

                node = doc.CreateElement("Printed1");
                node.InnerText = "1";
                root.AppendChild(node);
            }
            // The literal "0" is not empty, so the second line is written with value 0 each time.
            if (!string.IsNullOrEmpty("0"))
            {
                node = doc.CreateElement("Item2");
                node.InnerText = "مبلغ2";
                root.AppendChild(node);

                node = doc.CreateElement("Value2");
                node.InnerText = "0";
                root.AppendChild(node);

                node = doc.CreateElement("Printed2");
                node.InnerText = "0";
                root.AppendChild(node);
            }
            

            // With an empty literal tested, Item5 and Item6 are left out of the document.
            if (!string.IsNullOrEmpty(""))
            {
                node = doc.CreateElement("Item5");
                node.InnerText = "نام خریدار";
                root.AppendChild(node);

                node = doc.CreateElement("Value5");
                node.InnerText = "";
                root.AppendChild(node);

                node = doc.CreateElement("Printed5");
                node.InnerText = "1";
                root.AppendChild(node);
            }
            if (!string.IsNullOrEmpty(""))
            {
                node = doc.CreateElement("Item6");
                node.InnerText = "شماره فاکتور";
                root.AppendChild(node);

                node = doc.CreateElement("Value6");

                node.InnerText = "";
                root.AppendChild(node);

                node = doc.CreateElement("Printed6");
                node.InnerText = "1";
                root.AppendChild(node);
            }
            
            if (!string.IsNullOrEmpty(b.ToString()) )
            {
                node = doc.CreateElement("Amount1");
                node.InnerText = b.ToString() ;
                root.AppendChild(node);


            }
            if (!string.IsNullOrEmpty("0") )
            {
                node = doc.CreateElement("Amount2");
                node.InnerText = "0";
                root.AppendChild(node);


            }
            // TotalFee is added for every b, with the same text as Value1 and Amount1.
            node = doc.CreateElement("TotalFee");
            node.InnerText = (b.ToString()) ;
            root.AppendChild(node);

            node = doc.CreateElement("PrgVer");
            // The running assembly's version is sent as PrgVer.
            node.InnerText = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            root.AppendChild(node);

            // No XML declaration node was added, so OuterXml is just the ROOT element and its
            // children on one line.
            return doc.OuterXml;
        }

        private void rb_mandefactor_KeyDown(object sender, KeyEventArgs e)
        {

            
        }

        private void paytmp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Exceptions from s.frm_close are ignored, so the form still finishes closing.
                s.frm_close(this);
            }
            catch (Exception)
            {
                
                
            }
         
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ex is reset, so callers such as button15_Click read the result of this call only.
            ex = 0;
            try
            {
                // The invoice figures are read again before the amounts are checked.
                refresh_form();

                if (string.IsNullOrEmpty(tb_paybank.Text))
                {
                    tb_paybank.Text = "0";
                }

                if (mainclass.IsNumeric(tb_paybank.Text, "", 0, 1) == false)
                {
                    MessageBox.Show("لطفا مبلغ پرداخت كارت اعتباري را اصلاح كنيد");
                    tb_paybank.Focus();
                    ex = 1;
                    return;
                }
                // A zero card amount skips the send and moves on to the voucher section.
                if (tb_paybank.Text == "0")
                {
                    tb_paybon.Focus();
                    return;
                }
               



                // Text that is not "0" but is worth 0 or less, such as "0.0" or "-5", stops here.
                if (Convert.ToDecimal(tb_paybank.Text) <= 0)

                {
                    MessageBox.Show("این مبلغ  کارت قابل ارسال نیست", "صبا");
                    tb_paybank.Focus();
                    ex = 1;
                    return;
                }

                if (Convert.ToDecimal(tb_paybank.Text.Trim()) > 0)
                {
                    // A positive card amount needs a bank, because the pc_pos lookup below uses
                    // its id.
                    if (cb_idbank.SelectedIndex == -1)
                    {
                        MessageBox.Show("لطفا نوع كارت را مشخص كنيد");
                        cb_idbank.Focus();
                        ex = 1;
                        return;
                    }
                }
            }
            catch (Exception err)
            {
                
               
               
                addtext = "بررسی اطلاعات جهت ارسال";
                block = 1301;
                msg.ok(block, addtext);
                ex = 1;
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", err.Message, "");
                return;
            }

            

            // takh and sumpay stay 0 in this method, so the matching sum below uses only the
            // stored pay rows, the two invoice discounts and the card amount.
            decimal sumpayfish = 0;
            decimal sumpay = 0;
            decimal takh = 0;
            decimal jamefactor = 0;
            decimal takhkala = 0;
            decimal takhfactor = 0;
            decimal mandfactor = 0;
            string t = "";
            decimal banknaghd = 0;
            try
            {

                // This is the sum already stored for the invoice. A missing row counts as zero.
                string strsql = "select isnull(sum(mab),0) as c from pay where fishno=" + Convert.ToInt64(f.tb_FishNo.Text.ToString()).ToString();
                DataSet ds = new DataSet();
                ds = mainclass.selsql(strsql);

                // An aggregate query with isnull returns one row, even when the receipt has no pay
                // rows.
                if (ds.Tables[0].Rows.Count > 0) 
                {
                    sumpayfish = Convert.ToDecimal(ds.Tables[0].Rows[0]["c"].ToString());
                }
                else
                   

                {
                    sumpayfish =0;
                }

                takh = 0;
                banknaghd = Convert.ToDecimal(mainclass.Nz(tb_paybank.Text.Trim(),"0"));
                // The total compared here is the one the calling form keeps, not the text of
                // tb_jamefactor.
                jamefactor = f.jamefactor_paytmp_form;

                takhkala = Convert.ToDecimal(mainclass.Nz(tb_takhkala.Text,"0"));
                takhfactor = Convert.ToDecimal(mainclass.Nz(tb_takh_factor.Text,"0"));

                refresh_mand();

                // The invoice number is the current receipt on the calling form, which also
                // identifies the pay rows.
                int factor = Convert.ToInt32((f.tb_FishNo.Text));

                string fish_ashtrak = main.DLookup("ashtrak", "idcasttmp", "id=" + factor.ToString());

                  string mymatch = main.DLookup("idmainmatch", "localmatch", "");
                // The subscription is compared as text. For example, idmainmatch 100 gives "101",
                // which must match ashtrak exactly.
                mymatch = Convert.ToString(Convert.ToInt32(mymatch) + 1);

                // The subscription number idmainmatch + 1 gets an extra rule: a payment may never
                // take the invoice above its total. The same rule is applied in sabt and
                // button14_Click.
                if (mymatch == fish_ashtrak)
                {
                    if(!chk_sum_pay(Convert.ToDecimal(tb_paybank.Text)))
                   {
                    MessageBox.Show("این مبلغ از کل مبلغ فیش بیشتر است و قابل ثبت نیست");
                        ex = 1;
                        return;
                    }
                }

                // tb_idcast is set from dtf during Shown, and 0 is its starting value.
                if (Convert.ToInt32(mainclass.Nz(tb_idcast.Text, "0")) == 0 && rb_mandefactor.Enabled == true)
                {
                    // Every amount in this sum is in the same currency unit, and the sum must
                    // equal the invoice total exactly. For example, total 1,000,000 = already paid
                    // 600,000 + item discount 50,000 + invoice discount 0 + card 350,000. If the
                    // debt box is unchecked, any difference stops the send. This check applies
                    // only when tb_idcast is 0 and the debt box is enabled.
                    if (sumpayfish + takh + takhkala + takhfactor + sumpay + banknaghd != jamefactor && rb_mandefactor.Checked == false)
                    {
                        MessageBox.Show("جمع مبلع فاکتور با پرداخت ها تطابق ندارد و کلید این فاکتور مانده دارد نیز پر نشده است ، این نوع پرداخت قابل ثبت نمی باشد");
                        ex = 1;
                        return;
                    }
                }


                if (rb_mandefactor.Enabled == true && rb_mandefactor.Visible == true && rb_mandefactor.Checked == true)
                {
                    // The debt left on the invoice if this card payment goes through. For example,
                    // 1,000,000 − 0 − 0 − 0 − 300,000 paid − 500,000 card + 0 = 200,000, which
                    // run_sp.check_credit_pay then checks against the customer's credit.
                    mandfactor = jamefactor - Convert.ToDecimal(mainclass.Nz(tb_takhkala.Text, "0")) - Convert.ToDecimal(mainclass.Nz(tb_takh_factor.Text, "0")) - Convert.ToDecimal(tb_takh.Text.Trim()) - sumpayfish - sumpay - banknaghd + Convert.ToDecimal(mainclass.Nz(f.tb_av_ma.Text, "0"));
                    // check_credit_pay gets the customer from txt17, the projected debt and the
                    // receipt. False stops the send with ex set.
                    if (!run_sp.check_credit_pay(Convert.ToInt32(f.txt17.Text), mandfactor, f.fishnonumbsform))
                    {
                        MessageBox.Show("امکان ذخیره اطلاعات وجود ندارد، بدهی بیش از اعتبار است");
                        ex = 1;
                        return;
                    }
                  
                }


            }
            catch (Exception err)
            {
               
                // The raw message is shown first, then code 301 with the step text, and the
                // failure is logged.
                MessageBox.Show(err.Message, "saba");

                addtext = "آماده سازی پارامترها و ارسال به اس کیو ال و بررسی اعتبار ومثبت بودن جمع پرداختها";
                block = 301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", err.Message, "");
                ex = 1;
                return;
            }

            bool sabtok = false;

            try //انتقال اطلاعات به پوز

            {

                // The terminal settings come from the pc_pos row for the selected bank. With no
                // row, the send stops with ex set.
                int idbank = Convert.ToInt32(cb_idbank.SelectedValue);
                // The selected bank's id picks its terminal settings from pc_pos.
                string str = "Select * from pc_pos where id_bank=" + idbank.ToString();
                DataSet ds7 = mainclass.selsql(str);
                if (ds7.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(idbank.ToString(),"i");
                    MessageBox.Show("اطلاعاتی برای این بانک وجود ندارد", "صبا");
                    ex = 1;
                    return;
                }
                else
                {

                // The amount, the acceptor, the multi flag and the terminal number come from the
                // first pc_pos row. A null multi or pos_no reads as empty text and throws, which
                // lands in the catch with code 1301.
                decimal btn = Convert.ToDecimal(tb_paybank.Text);
            string acceptorIDK98 = ds7.Tables[0].Rows[0]["acceptor"].ToString();
            int multi = Convert.ToInt32(ds7.Tables[0].Rows[0]["multi"].ToString());
                int pos_no = Convert.ToInt32(ds7.Tables[0].Rows[0]["pos_no"].ToString());

             // send_to_pos.send returns false to stop. In that case the confirmation question
             // below is not asked.
             bool s = send_to_pos.send(btn, f.tb_FishNo.Text, idbank, 0, pos_no, acceptorIDK98, multi);

                    // A false from the send sets ex and returns, so callers do not record the
                    // card.
                    if (!s)
                    {
                        ex = 1;
                        return;
                        
                    }
                        }
            }
            
            catch (Exception err)
            {
                addtext = "انتقال به دستگاه پوز"+err.Message.ToString();
                block = 1301;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,trans_to_pods", err.Message, "");
                ex = 1;
                return;
            }

            
            // The terminal's result is not read back here. The cashier confirms it, and only a Yes
            // stores the card row through button17_Click_1.
            if (MessageBox.Show("آیا پرداخت در دستگاه پوز با موفقیت انجام شد", "صبا", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign) == DialogResult.Yes)
            {
                // The card row is stored from tb_paybank with the selected bank. button17_Click_1
                // then resets the box to "0".
                button17_Click_1(sender, null);
            }
            else
            {
                // A No leaves the card unrecorded and sets ex so that button15_Click stops.
                ex = 1;
            }

            
        }

        private void tb_paynaghd_TextChanged(object sender, EventArgs e)
        {

        }

        private void tb_paynaghd_KeyUp(object sender, KeyEventArgs e)
        {
            // Assigning Text puts the caret at the start, so it is moved back to the end to let
            // typing continue after the group separators.
            tb_paynaghd.Text = mainclass.num_format(tb_paynaghd.Text);
            tb_paynaghd.SelectionStart = tb_paynaghd.Text.Length;
        }

        /// <summary>
        /// The discount, voucher and card boxes are reformatted on each key in the same way as the
        /// cash box.
        /// </summary>
        private void tb_takh_KeyUp(object sender, KeyEventArgs e)
        {
            tb_takh.Text = mainclass.num_format(tb_takh.Text);
            tb_takh.SelectionStart = tb_takh.Text.Length;
        }

        private void tb_paybon_KeyUp(object sender, KeyEventArgs e)
        {
            tb_paybon.Text = mainclass.num_format(tb_paybon.Text);
            tb_paybon.SelectionStart = tb_paybon.Text.Length;
        }

        private void tb_paybank_KeyUp(object sender, KeyEventArgs e)
        {
            tb_paybank.Text = mainclass.num_format(tb_paybank.Text);
            tb_paybank.SelectionStart = tb_paybank.Text.Length;
        }

        private void cb_idbank_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keypad digits: button2 to button4 give 1 to 3, button5 to button7 give 4 to 6, button8
        /// to button10 give 7 to 9, and button11 gives 0.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            addt("7");
        }
        private void addt(string a)
        {
            // Flag holds the entry box that last received focus, set by the Enter handlers: 1
            // cash, 2 discount, 3 voucher amount, 4 barcode, 5 card, 6 tendered or the send
            // button, and 7 percentage.
            switch (Flag)
            {
                // Flag is 0 from Shown until an entry box is entered. With 0, or any value outside
                // 1 to 7, no case matches and the digit is dropped.
                case 1:
                    if (tb_paynaghd.SelectedText.Length!=0)
                    {
                        // Only the selection is swapped. For example, "1010" with the first "10"
                        // selected becomes "510" when 5 is pressed.
                        tb_paynaghd.SelectedText = a;
                        break;
                    }
                    tb_paynaghd.Text = tb_paynaghd.Text + a;
                    break;
                case 2:
                    if (tb_takh.SelectedText.Length!=0)
                    {
                        tb_takh.SelectedText = a;
                        break;
                    }
                    tb_takh.Text = tb_takh.Text + a;
                    break;
                case 3:
                    if (tb_paybon.SelectedText.Length != 0)
                    {
                        tb_paybon.SelectedText = a;
                        break;
                    }
                    tb_paybon.Text = tb_paybon.Text + a;
                    break;
                case 4:
                    if (tb_salbon.SelectedText.Length != 0)
                    {
                        tb_salbon.SelectedText = a;
                        break;
                    }
                    tb_salbon.Text = tb_salbon.Text + a;
                    break;
                case 5:
                    if (tb_paybank.SelectedText.Length != 0)
                    {
                        tb_paybank.SelectedText = a;
                        break;
                    }
                    tb_paybank.Text = tb_paybank.Text + a;
                    break;
                case 6:
                    if (tb_prdakhti.SelectedText.Length != 0)
                    {
                        tb_prdakhti.SelectedText = a;
                        break;
                    }
                    tb_prdakhti.Text = tb_prdakhti.Text + a;
                    // The tendered box is reformatted after each digit, so its group separators
                    // stay current.
                    tb_prdakhti.Text = mainclass.num_format(tb_prdakhti.Text);
                    break;
                case 7:
                    // Unlike the other boxes, a selection here is not replaced. The caret is moved
                    // to the end and the digit is appended.
                    if (textBox2.SelectedText.Length != 0)
                    {
                        int start = textBox2.Text.Length;
                        textBox2.Select(start, 0);
                        textBox2.Text = textBox2.Text + a;
                        break;
                    }
                    textBox2.Text = textBox2.Text + a;
                    textBox2.Text = mainclass.num_format(textBox2.Text);
                    // Focus is put back on the percentage box, so its Leave handler runs when the
                    // cashier moves on.
                    textBox2.Focus();
                    break;


            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            
            addt("8");
        }

        private void button10_Click(object sender, EventArgs e)
        {
            addt("9");
        }

        private void button5_Click(object sender, EventArgs e)
        {
            addt("4");
        }

        private void button6_Click(object sender, EventArgs e)
        {
            addt("5");
        }

        private void button7_Click(object sender, EventArgs e)
        {
            addt("6");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            addt("1");
        }

        private void button3_Click(object sender, EventArgs e)
        {
            addt("2");
        }

        private void button4_Click(object sender, EventArgs e)
        {
            addt("3");
        }

        private void button11_Click(object sender, EventArgs e)
        {
            addt("0");
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // The keypad Enter key puts focus back on the box named by Flag, then sends Enter to
            // it. With Flag 0 nothing happens.
            switch (Flag)
            {
                case 1:
                    tb_paynaghd.Focus();
                    // The sent Enter reaches the focused box's KeyDown or KeyPress handler, which
                    // moves focus on just as the keyboard Enter key would.
                    SendKeys.Send("{Enter}");
                    break;
                case 2:
                    tb_takh.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 3:
                    tb_paybon.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 4:
                    tb_salbon.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 5:
                    tb_paybank.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 6:
                    // With Flag 6, Enter goes to the send button and clicks it, which starts a
                    // terminal send. Flag 6 is also set by the tendered box.
                    button1.Focus();
                    SendKeys.Send("{Enter}");
                    break;
                case 7:
                    textBox2.Focus();
                    SendKeys.Send("{Enter}");
                    break;
            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // The keypad backspace removes the last character of the box named by Flag, whatever
            // is selected. An empty box is left alone.
            switch (Flag)
            {
                case 1:
                    if (tb_paynaghd.Text.Length == 0) return;
                    // The shortened text is not reformatted. For example, "1,000" becomes "1,00"
                    // until the next KeyUp formats it.
                    tb_paynaghd.Text = tb_paynaghd.Text.Substring(0, tb_paynaghd.Text.Length - 1);
                    break;
                case 2:
                    if (tb_takh.Text.Length == 0) return;
                    tb_takh.Text = tb_takh.Text.Substring(0, tb_takh.Text.Length - 1);
                    break;
                case 3:
                    if (tb_paybon.Text.Length == 0) return;
                    tb_paybon.Text = tb_paybon.Text.Substring(0, tb_paybon.Text.Length - 1);
                    break;
                case 4:
                    if (tb_salbon.Text.Length == 0) return;
                    tb_salbon.Text = tb_salbon.Text.Substring(0, tb_salbon.Text.Length - 1);
                    break;
                case 5:
                    if (tb_paybank.Text.Length == 0) return;
                    tb_paybank.Text = tb_paybank.Text.Substring(0, tb_paybank.Text.Length - 1);
                    break;
                case 6:
                    if (tb_prdakhti.Text.Length == 0) return;
                    tb_prdakhti.Text = tb_prdakhti.Text.Substring(0, tb_prdakhti.Text.Length - 1);
                    break;
                case 7:
                    if (textBox2.Text.Length == 0) return;
                    textBox2.Text = textBox2.Text.Substring(0, textBox2.Text.Length - 1);
                    break;

            }
        }

        private void tb_paynaghd_Enter(object sender, EventArgs e)
        {
            // Each entry box records itself in Flag on Enter. Keypad buttons take focus when
            // clicked but have no Enter handler, so the value stays on the last box.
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
            // Focus on the send button also routes keypad digits to the tendered box.
            Flag = 6;
        }

        private void tb_paybank_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on the card box moves to the send button without clicking it.
            if (e.KeyChar == '\r')
            {
                button1.Focus();
            }
            
        }

        private void button16_Click(object sender, EventArgs e)
        {
            // Earlier payment rows are deleted first, after confirmation, so the whole amount can
            // be entered as cash. If the cashier declines, the old rows stay and nothing is
            // entered.
            if (!clear_list()) return;

            // Full cash = total − invoice discount − item discount. For example, 1,000,000 −
            // 20,000 − 30,000 = 950,000.
            decimal banknaghd = Convert.ToDecimal(tb_jamefactor.Text)- Convert.ToDecimal(tb_takh_factor.Text) - Convert.ToDecimal(tb_takhkala.Text);
            // The other boxes are zeroed, so button18_Click stores only the cash row and no
            // discount row.
            tb_paybank.Text = "0";
            tb_paynaghd.Text = banknaghd.ToString();
            tb_takh.Text = "0";
            tb_paybon.Text = "0";
            cb_idsaz.SelectedIndex = -1;
            tb_salbon.Text = "0";
            // The cash is stored first and then finalisation runs, which closes the form when it
            // succeeds.
            button18_Click(sender, e);
            // This runs even when button18_Click stored nothing. The state 4 check then decides
            // whether the form closes.
            button21_Click(sender, e);

        }

        private void button15_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            try
            {
                // The pc_pos lookup comes before clear_list, so its result decides below whether
                // the terminal is used.
                int idbank = Convert.ToInt32(cb_idbank.SelectedValue);
                string str = "Select * from pc_pos where id_bank=" + idbank.ToString();
                ds = mainclass.selsql(str);
                
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message.ToString(), "صبا");
            }

            if (!clear_list()) return;
            // The same full amount as button16_Click, this time put in the card box.
            decimal banknaghd = Convert.ToDecimal(tb_jamefactor.Text) - Convert.ToDecimal(tb_takh_factor.Text) - Convert.ToDecimal(tb_takhkala.Text); 
            tb_paybank.Text =banknaghd.ToString();
            tb_paynaghd.Text = "0";
            tb_takh.Text = "0";
            tb_paybon.Text = "0";
            cb_idsaz.SelectedIndex = -1;
            tb_salbon.Text = "0";
            

            // If no pc_pos row exists for the selected bank, the card is recorded directly, with
            // no terminal step.
            if (ds.Tables[0].Rows.Count != 0)
            {
                button1_Click(sender,null);
                // button1_Click sets ex to 1 on every path that stops before the terminal. Reading
                // it here keeps a failed send from being recorded as paid.
                if (ex == 1)
                {
                    return;
                }
                
            }
            // After a confirmed terminal send, button1_Click has already stored the card and reset
            // tb_paybank to "0". This call then stores nothing and only refreshes the grid and the
            // balance.
            button17_Click_1(sender, e);
            // Finalisation follows the card store. It closes the form when state 5 succeeds.
            button21_Click(sender, e);


        }
        private bool clear_list()
        {
            

            try
            {
                // The receipt number must be a plain integer. An exception anywhere here shows the
                // message, and the method still returns true.
                int fishno = Convert.ToInt32(f.tb_FishNo.Text);

                string strsql = "select count(id) as c from pay where fishno=" + fishno.ToString();
                DataSet ds = new DataSet();
                ds = mainclass.selsql(strsql);
                int n = 0;
                n = Convert.ToInt32(ds.Tables[0].Rows[0]["c"].ToString());
                if (n > 0)
                {
                    // Only a No stops the delete. That is the single path that returns false.
                    if (MessageBox.Show("آیا مایل به حذف اطلاعات وارد شده قبلی هستید", "صبا", MessageBoxButtons.YesNo) == DialogResult.No) return false;
                }



                // This deletes every payment row for the invoice. Confirmation is asked only when
                // such rows exist.
                strsql = "delete from pay where fishno = " + fishno.ToString();
                mainclass.runsql(strsql);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message.ToString(), "صبا");
            }
            return true;
        }

        private void button14_Click(object sender, EventArgs e)
        {
            // The subscription idmainmatch + 1 is compared with the customer's subscription number
            // from the calling form.
            int mymatch = globalvariables.idmainmatch + 1;
            int esht = Convert.ToInt32(f.tb_eshtrak.Text);
            
            // idmainmatch + 1 cannot be left in debt, so the debt path is refused before any rows
            // are deleted.
            if (mymatch  == esht)
            {
                MessageBox.Show("این اشتراک نمی تواند بدهکار شود");
                return;
            }

            // The return value is ignored, so declining the delete still checks the debt box and
            // finalises with the old rows kept.
            clear_list();
            // Checking the box raises CheckedChanged, which writes mandcheck 1 to the receipt
            // before finalisation reads it.
            rb_mandefactor.Checked = true;
            button21_Click(sender, e);
            // The grid is read again after finalisation, whether or not the form closed.
            refresh_dg();
        }

        /// <summary>
        /// Stores one pay row through pay_sp state 1 and returns whether it was stored. Every
        /// caller passes the receipt number as idcasttmp, and that value is also used for the
        /// subscription lookup.
        /// </summary>
        private bool sabt(string sharh, int idcasttmp, decimal mab, int typ, int idbank, int idbon, string barcodbon)
        {
            int fishno;
            bool IsTrue = true;

            try
            {
                // A zero amount stores nothing and still counts as success, so callers go on to
                // their next step.
                if (mab == 0) 
                {
                    return IsTrue;
                }
                // The length of the decimal text caps the amount. 999,999,999 has 9 characters and
                // passes, while 1,000,000,000 is rejected. A fraction counts too: "123456.50"
                // already uses 9 characters.
                if (mab.ToString().Trim().Length > 9)
                {
                    IsTrue = false;
                    MessageBox.Show(" این مبلغ از 999  میلیون ریال بیشتر است و در این برتامه قابل ثبت نیست");
                    return IsTrue;
                }
               
            }
            catch (Exception ex)
            {

                // An exception in these checks shows its message and returns true, so the caller
                // carries on.
                MessageBox.Show(ex.Message.ToString(), "صبا");
                return IsTrue;
            }

            // The receipt number is read again from the calling form for @fishno.
            fishno = Convert.ToInt32(f.tb_FishNo.Text);

            string fish_ashtrak = main.DLookup("ashtrak", "idcasttmp", "id=" + idcasttmp.ToString());

            string mymatch = main.DLookup("idmainmatch", "localmatch", "");
            mymatch = Convert.ToString(Convert.ToInt32(mymatch) + 1);

            // Only the subscription idmainmatch + 1 is checked against the invoice total. Other
            // subscriptions skip chk_sum_pay.
            if (mymatch == fish_ashtrak)
            {
                if(!chk_sum_pay(mab))
                {
                    MessageBox.Show("این مبلغ از کل مبلغ فیش بیشتر است و قابل ثبت وجود ندارد ", "saba");
                    IsTrue = false;
                    return IsTrue;
                }
                
            }


            // A local connection hides the shared field. using disposes it after the finally has
            // closed it.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();

            using (conn)
            {

                cmd.Connection = conn;
                conn.Open();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@sharh", sharh);
                cmd.Parameters.AddWithValue("@mab", mab);
                // typ tells the rows apart. In this form, 1 is cash, 2 is discount, 3 is card and
                // 4 is voucher.
                cmd.Parameters.AddWithValue("@typ", typ);
                cmd.Parameters.AddWithValue("@idcs", idcasttmp);
                cmd.Parameters.AddWithValue("@fishno", fishno);
                cmd.Parameters.AddWithValue("@idbank", idbank);
                cmd.Parameters.AddWithValue("@idbon", idbon);
                cmd.Parameters.AddWithValue("@barcod", barcodbon);
                try
                {
                    cmd.ExecuteNonQuery();
                       
                }
                catch (Exception ex)
                {

                    addtext = "ثبت پرداخت" + ex.Message.ToString();
                    block = 14000;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,pay_sp", ex.Message, "");
                    // A failed insert returns false, so the caller stops before resetting its
                    // boxes.
                    IsTrue = false;
                }
                finally
                {
                    conn.Close();
                }
                    
            }//end using
            return IsTrue;
        }

        private void refresh_mand()
        {
            // Empty boxes are set to "0" so that the decimal conversions below do not throw.
            if (string.IsNullOrEmpty(tb_jamefactor.Text))
            {
                tb_jamefactor.Text = "0";
            }
            if (string.IsNullOrEmpty(tb_takhkala.Text))
            {
                tb_takhkala.Text = "0";
            }
            if (string.IsNullOrEmpty(tb_takh_factor.Text))
            {
                tb_takh_factor.Text = "0";
            }


            decimal mande;
            decimal jamefactor  = Convert.ToDecimal(tb_jamefactor.Text);

            
            decimal takhkala = Convert.ToDecimal(tb_takhkala.Text);
            decimal takh_factor = Convert.ToDecimal(tb_takh_factor.Text);


            // A local connection hides the shared field. The adapter below uses it while it is
            // open.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();

            int fishno = 0;
            // The receipt number is read before the try, so text that is not numeric throws to the
            // caller.
            fishno = Convert.ToInt32(f.tb_FishNo.Text);

            try
            {
                cmd.Connection = conn;


                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 6);
                cmd.Parameters.AddWithValue("@fishno", fishno);
               
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(ds);
            }
            catch (Exception ex)
            {

                // If the query fails, ds has no table and the Rows[0] read below throws to the
                // caller after this message.
                addtext = "محاسبه مانده" + ex.Message.ToString();
                block = 14001;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,pay_sp", ex.Message, "");

            }
            finally
            {
                conn.Close();
            }

            // pay_sp state 6 returns the sum already stored for the invoice. Remaining = total −
            // stored − item discount − invoice discount, rounded up. For example, 1,000,000 −
            // 400,000 − 50,000 − 0 = 550,000, and 550,000.2 would show as 550,001.
            mande = Convert.ToDecimal(ds.Tables[0].Rows[0]["summab"].ToString());




            // The remaining amount can go negative when more has been stored than the total less
            // the discounts.
            mande = jamefactor - mande - takhkala - takh_factor;

            mande = Math.Ceiling(mande);
            tb_mande.Text = mainclass.cut_per(mande.ToString());
            tb_mande.Text = mainclass.num_format(tb_mande.Text);
        }

        /// <summary>
        /// Refills dg_pay with the pay rows of the current receipt.
        /// </summary>
        private void refresh_dg()
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();

            int fishno = 0;
            fishno = Convert.ToInt32(f.tb_FishNo.Text);

            try
            {
                cmd.Connection = conn;


                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";
                cmd.Parameters.AddWithValue("@st", 2);
                // pay_sp state 2 is passed the invoice number as @idcs.
                cmd.Parameters.AddWithValue("@idcs", fishno);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(ds);
            }
            catch (Exception ex)
            {

                addtext = "رفرش لیست" + ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,pay_sp", ex.Message, "");

            }
            finally
            {
                conn.Close();
            }

            // If the query failed, ds has no table and this line throws to the caller.
            dg_pay.DataSource = ds.Tables[0];


        }

        /// <summary>
        /// Passes the amount and the current receipt number to main.chk_sum_pay and returns its
        /// answer. The debt box handlers pass 0.
        /// </summary>
        private bool chk_sum_pay(decimal mab)
        {
            bool I_true;

            int fish = 0;
            fish = Convert.ToInt32(f.tb_FishNo.Text);

            I_true = main.chk_sum_pay(mab,fish);
            return I_true;
        }

        private void button18_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(tb_paynaghd.Text))
            {
                tb_paynaghd.Text = "0";
            }
            if (string.IsNullOrEmpty(tb_takh.Text))
            {
                tb_takh.Text = "0";
            }



         

            // Both boxes must be numeric before anything is stored, and the first bad box gets
            // focus.
            if (!mainclass.IsNumeric(tb_paynaghd.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  نقدی را اصلاح کنید", "صبا");
                tb_paynaghd.Focus();

            }
            else if (!mainclass.IsNumeric(tb_takh.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  تخفیف را اصلاح کنید", "صبا");
                tb_takh.Focus();

            }
            else if (Convert.ToDecimal(tb_paynaghd.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی  نقدی قابل ثبت نیست", "صبا");
                tb_paynaghd.Focus();

            }
            else if (Convert.ToDecimal(tb_takh.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی تخفیف قابل ثبت نیست", "صبا");
                tb_takh.Focus();

            }
            else if (tb_paynaghd.Text == "0" && tb_takh.Text == "0")
            {
                cb_idbank.Focus();

            }
            else
            {

                int fishno = 0;
                string sharh="";
                decimal mab = 0;
                int typ = 0;
                    
                   
                // Cash and discount are stored as separate rows. If the cash row fails, the
                // discount is not stored and neither box is reset.
                if (Convert.ToDecimal(tb_paynaghd.Text) > 0)
                {
                    // Cash is stored as typ 1 with no bank, voucher or barcode.
                    fishno = Convert.ToInt32(f.tb_FishNo.Text);
                    sharh = "ثبت پرداخت نقدی";
                    mab = Convert.ToDecimal(tb_paynaghd.Text);
                    typ = 1;
                    if (!sabt(sharh, fishno, mab, typ, 0,0,""))
                    {
                        return;

                    }
                }
                // The discount is stored as typ 2 after the cash row.
                if (Convert.ToDecimal(tb_takh.Text) > 0)
                {
                    fishno = Convert.ToInt32(f.tb_FishNo.Text);
                    sharh = "ثبت تخفیف";
                    mab = Convert.ToDecimal(tb_takh.Text);
                    typ = 2;
                    if (!sabt(sharh, fishno, mab, typ, 0,0,""))
                    {
                        return;

                    }
                }


                // Both boxes are reset only after every needed row was stored.
                refresh_dg();
                tb_paynaghd.Text = "0";
                tb_takh.Text = "0";
                refresh_mand();
            }
        }
        /// <summary>
        /// Returns the customer's wallet balance as text from monybag_sp state 2, or "0" when the
        /// read fails.
        /// </summary>
        private string get_monybag()
        { 
            string R="0";
            int fishno = Convert.ToInt32(f.tb_FishNo.Text);
            // The wallet owner is the subscription number shown on the calling form.
            int idcast = Convert.ToInt32(f.tb_eshtrak.Text);
            DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();

            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "monybag_sp";

            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@fishno", fishno);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(ds);
                // R keeps "0" when the query fails, so a failed read shows an empty wallet rather
                // than an error value.
                R = ds.Tables[0].Rows[0]["mab"].ToString();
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

            return R;

        }
        private void paytmp_Load(object sender, EventArgs e)
        {
            // s.frm_load gets the form before anything is filled.
            s.frm_load(this);

            // Load runs before Shown. Only the grid and wallet are filled here, and Shown fills
            // the rest.
            refresh_dg();
            refresh_mony_bag();
            // The total and the customer's overall remaining amount are copied as shown on the
            // calling form.
            lbl_tsh_kol.Text= f.lbl_tsh_kol.Text;
            tb_mand_kol.Text = f.tb_mand_kol.Text;
        }
        private void refresh_mony_bag()
        {
            // The balance text is formatted for display after it is read.
            tb_monybag.Text = get_monybag();
            tb_monybag.Text = mainclass.num_format(tb_monybag.Text);
        }

       

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button17_Click(object sender, EventArgs e)
        {
            return;
        }

        private void button17_Click_1(object sender, EventArgs e)
        {
            // Stores the card amount as a typ 3 row with the selected bank, after checking the
            // amount and the bank.
            if (string.IsNullOrEmpty(tb_paybank.Text))
            {
                tb_paybank.Text = "0";
            }

        
            if (!mainclass.IsNumeric(tb_paybank.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  کارت را اصلاح کنید", "صبا");
                tb_paybank.Focus();
            }
            else if (cb_idbank.SelectedIndex == -1)
            {
                // A card row needs a bank even when the amount is 0.
                MessageBox.Show("لطفا نوع  کارت را مشخص کنید", "صبا");
                cb_idbank.Focus();
            }
                
            else if (Convert.ToDecimal(tb_paybank.Text) < 0)
            {
                MessageBox.Show(" مبلغ منفی کارت قابل ثبت نیست", "صبا");
                tb_paybank.Focus();
            }
            else
            {
                string ashtrak = main.DLookup("idmainmatch", "localmatch", "");

                int fishno = 0;
                fishno = Convert.ToInt32(f.tb_FishNo.Text);
                string sharh = "";
                decimal mab = 0;
                int typ = 3;
                int idbank = 0;
                // A zero card amount stores nothing, but the grid and balance are still refreshed.
                if (Convert.ToDecimal(tb_paybank.Text) > 0)
                {
                    fishno = Convert.ToInt32(f.tb_FishNo.Text);
                    sharh = "ثبت پرداخت کارت ";
                    mab = Convert.ToDecimal(tb_paybank.Text);
                    // The bank id stored with the row is the combo's selected value.
                    idbank = Convert.ToInt32(cb_idbank.SelectedValue);
                    typ = 3;
                    if (!sabt(sharh, fishno, mab, typ, idbank,0,""))
                    {
                        return;

                    }
                }

                refresh_dg();
                tb_paybank.Text = "0";
                refresh_mand();
            }

        }

        private void button19_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tb_paybon.Text))
            {
                tb_paybon.Text = "0";
            }

            // A zero amount only moves focus. The checks below still run and report it.
            if (tb_paybon.Text == "0")
            {
                dg_pay.Focus();
            }

            // Checks run in order: numeric, positive, voucher type, then barcode. The first
            // failure focuses its box.
            if (!mainclass.IsNumeric(tb_paybon.Text, "", 0, 0))
            {
                MessageBox.Show("لطفا مبلغ  بن را اصلاح کنید", "صبا");
                tb_paybon.Focus();
            }
            else if (Convert.ToDecimal(tb_paybon.Text) <= 0)
            {
                MessageBox.Show(" مبلغ منفی یا صفر   قابل ثبت نیست", "صبا");
                tb_paybon.Focus();
                tb_paybon.SelectAll();
            }
            else if (cb_idsaz.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نوع  بن را مشخص کنید", "صبا");
                cb_idsaz.Focus();
            }

            else if (tb_salbon.Text.Trim() == "")
            {
                MessageBox.Show("لطفا بارکد  را مشخص کنید ", "صبا");
                tb_salbon.Focus();
            }


            else
            {
                int fishno = 0;
                string sharh = "ثبت بن";
                decimal mab = 0;
                int typ = 4;
                int idbon = 0;

                if (Convert.ToDecimal(tb_paybon.Text) > 0)
                {
                    fishno = Convert.ToInt32(f.tb_FishNo.Text);
                    sharh = "ثبت  بن ";
                    mab = Convert.ToDecimal(tb_paybon.Text);
                    typ = 4;
                    // The voucher type id and the trimmed barcode are stored with the typ 4 row.
                    idbon = Convert.ToInt32(cb_idsaz.SelectedValue);
                    if (!sabt(sharh, fishno, mab, typ, 0,idbon,tb_salbon.Text.Trim()))
                    {
                        return;

                    }
                }

                refresh_dg();
                tb_paybon.Text = "0";
                refresh_mand();

                tb_salbon.Text = "";
                // The voucher inputs are unlocked and cleared so that another voucher can be
                // added.
                cb_idsaz.Enabled = true;
                tb_salbon.Enabled = true;

                cb_idsaz.SelectedIndex = -1;

            }
        }

        /// <summary>
        /// Finalises the receipt's payments. State 4 checks them and state 5 records the receipt.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            int fishno = 0;
            fishno = Convert.ToInt32(f.tb_FishNo.Text);

            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            // Both commands use the same connection, one after the other. It is closed between
            // them.
            SqlCommand cmd1 = new SqlCommand();

            DataSet ds = new DataSet();

            try
            {
                cmd.Connection = conn;
                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";

                // State 4 is called with @st only.
                cmd.Parameters.AddWithValue("@st", 4);



                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                // If this query fails, ds has no table. The read below throws, shows its message,
                // and the method still goes on to state 5.
                adp.Fill(ds);
            }
            catch (Exception ex)
            {

                addtext = "بررسی خطاهای ثبت" + ex.Message.ToString();
                block = 140100;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "pay_sp", ex.Message, "4");
            }
            finally
            {
                conn.Close();
            }

            int stut;
            string sharh;

            try
            {
                // Finalisation runs in two steps. State 4 is a check, and a nonzero stut ends the
                // method here with no message and the form left open.
                stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
                if (stut != 0)
                {
                    sharh = ds.Tables[0].Rows[0]["sharh"].ToString();
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }

            try
            {
                cmd1.Connection = conn;
                conn.Open();

                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = "pay_sp";

                cmd1.Parameters.AddWithValue("@st", 5);
                cmd1.Parameters.AddWithValue("@fishno", fishno);


                SqlDataAdapter adp = new SqlDataAdapter(cmd1);
                // ds.Clear removes the state 4 rows, so Rows[0] below is the state 5 result.
                ds.Clear();
                adp.Fill(ds);
            }
            catch (Exception ex)
            {

                addtext = "ثبت اطلاعات فیش" + ex.Message.ToString();
                block = 140101;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "pay_sp", ex.Message, "5");
            }
            finally
            {
                conn.Close();
            }

            try
            {
                stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
                if (stut != 0)
                {
                    sharh = ds.Tables[0].Rows[0]["sharh"].ToString();
                    // A nonzero stut from state 5 shows the sharh text it returned and leaves the
                    // form open.
                    MessageBox.Show(sharh, "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }

            // The form closes only when state 5 returns stut 0, or when reading its result throws.
            this.Close();



        }

        /// <summary>
        /// Deletes the pay row selected in dg_pay through pay_sp state 3.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();


            // Nothing is deleted when the grid is empty or no row is current.
            if (dg_pay.RowCount == 0)
            {
                return;
                  
            }
            if (dg_pay.Row < 0)
            {
                return;
            }

            int id = 0;

            // The row's id column is the key passed to the delete.
            id = Convert.ToInt32(dg_pay.GetValue("id").ToString());

            try
            {
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pay_sp";

                cmd.Parameters.AddWithValue("@st", 3);
                cmd.Parameters.AddWithValue("@id", id);

                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {

                addtext = "حذف ردیف" + ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,pay_sp", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }

            // After the delete, the grid, the remaining amount and the wallet are read again,
            // because a removed row can be a wallet payment.
            refresh_dg();
            refresh_mand();
            refresh_mony_bag();

        }

        private void button22_Click(object sender, EventArgs e)
        {
            // Finalisation is tried and the form closes either way.
            button21_Click(sender, null);
            this.Close();
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice. Setting SelectedValue in code
        /// during Shown therefore does not rewrite the stored last bank.
        /// </summary>
        private void cb_idbank_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int idbank = Convert.ToInt32(cb_idbank.SelectedValue);
                // There is no WHERE clause, so every localmatch row receives the bank. Shown reads
                // it back to preselect the bank the next time.
                string sql = "update localmatch set id_last_bank=" + idbank.ToString(); 
                mainclass.runsql(sql);
            }
            catch (Exception ex)
            {

                // A failed update shows only the message. The bank stays selected for this
                // payment.
                MessageBox.Show(ex.Message.ToString(),"صبا");                
            }
            

        }



        /// <summary>
        /// Sends the receipt XML for amount b to the terminal on port comno. It returns SendToCOM's
        /// result, or false when the port did not open or a step threw.
        /// </summary>
        private bool send_saman(int comno, decimal b)
        {
            bool n;

            try
            {
                string xmlreceipt = GetXML(b);
                // A port number becomes a port name, for example 3 becomes "com3". The port is
                // opened only for this send and closed again after it.
                string port = "com" + comno.ToString().Trim();

                // The terminal object is kept between sends and replaced only after
                // terminal_XMLReceived has disposed it.
                if (terminal == null)
                    terminal = new SAMAN_PcToPos.TTerminal();

                // The terminal shows no messages of its own and asks for no confirmation.
                terminal.ShowMessages = false;
                terminal.ConfirmFlag = false;
                terminal.SetPort(port);

                if (!terminal.IsPortOpen)
                {
                    terminal.OpenPort();

                }

                 n = false;
                if (terminal.IsPortOpen)
                {
                    // The port is closed right after the send. The terminal's answer is handled in
                    // terminal_XMLReceived.
                    n = terminal.SendToCOM(xmlreceipt);
                    terminal.ClosePort();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                terminal.ClosePort();
                n = false;
            }
            return n;
        }

        private void button16_KeyDown(object sender, KeyEventArgs e)
        {
            
        }



        private void paytmp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The calling form's grid is refreshed so that it shows the payments made here.
            f.Refresh_DG_Selected();

        }

        private void dg_pay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete in the grid removes the current pay row, as button20 does.
                button20_Click(sender, null);
                refresh_mony_bag();
            }
        }

        private void button19_KeyDown(object sender, KeyEventArgs e)
        {
            


        }

        private void rb_mandefactor_CheckedChanged(object sender, EventArgs e)
        {
            // When chk_sum_pay(0) fails, the box is forced back on. That re-raises this handler
            // once, and both passes write mandcheck as the CheckState value, 0 or 1.
            if (!chk_sum_pay(0))
            {
                rb_mandefactor.Checked = true;
                
            }
            try
            {
                int fish = Convert.ToInt32(f.tb_FishNo.Text);
                // CheckState converts to 0 for Unchecked and 1 for Checked.
                int a = Convert.ToInt32(rb_mandefactor.CheckState);

                // The flag is written to the receipt's idcasttmp row, and Shown reads it back
                // through dtf.
                string strsql = "update idcasttmp set mandcheck=" + a.ToString() + " where id=" + fish.ToString();
                mainclass.runsql(strsql);

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message.ToString(), "صبا");
            }
        }


        private void rb_mandefactor_KeyDown_1(object sender, KeyEventArgs e)
        {
            // This stops the space key from toggling the box. A mouse click is caught by
            // CheckedChanged instead.
            if (!chk_sum_pay(0))
            {
                e.SuppressKeyPress = true;
            }
        }

        private void rb_mandefactor_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void tb_prdakhti_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(tb_prdakhti.Text))
                {
                    tb_prdakhti.Text = "0";
                }
                string prdakhti = tb_prdakhti.Text.Trim();
                // Group separators are removed from the tendered amount before the numeric check.
                prdakhti = prdakhti.Replace(",", "");


                if (mainclass.IsNumeric(prdakhti, "", 0, 1) == false)
                {
                    MessageBox.Show("اين عبارت ارزش عددي ندارد");
                    tb_prdakhti.SelectAll();
                    tb_prdakhti.Focus();
                    // Text that is not numeric keeps focus in the tendered box and leaves the
                    // change box as it was.
                    return;
                }
                // Change calculator: the remaining amount minus what was tendered. For example,
                // 850,000 − 1,000,000 shows −150,000, so the result goes negative when more is
                // tendered than is owed.
                textBox1.Text = Convert.ToString(Convert.ToDecimal(tb_mande.Text.Trim()) - Convert.ToDecimal(prdakhti));
                textBox1.Text = mainclass.num_format(textBox1.Text);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message.ToString());
            }
        }

        private void tb_prdakhti_KeyUp(object sender, KeyEventArgs e)
        {
            tb_prdakhti.Text = mainclass.num_format(tb_prdakhti.Text);
            tb_prdakhti.SelectionStart = tb_prdakhti.Text.Length;
        }

        private void tb_prdakhti_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter moves back to the cash amount, the first entry box.
                if (e.KeyCode == Keys.Return) tb_paynaghd.Focus();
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

        private void button8_ChangeUICues(object sender, UICuesEventArgs e)
        {

        }

        private void tb_prdakhti_Enter(object sender, EventArgs e)
        {
            Flag = 6;
        }

        private void textBox2_Enter(object sender, EventArgs e)
        {
            // Flag 7 routes keypad digits to the percentage box.
            Flag = 7;
        }

        private void textBox2_Leave(object sender, EventArgs e)
        {
            // The computed amount goes into tb_takh only. It is stored when button18_Click runs.
            if(mainclass.IsNumeric(textBox2.Text, "", 0, 0))
            {
                // Percentage discount: 5 in this box on a 2,000,000 total puts 100,000 into the
                // discount box. Any non-numeric text, including the initial "%", clears the box
                // instead.
                tb_takh.Text = Convert.ToString(Convert.ToDecimal(tb_jamefactor.Text) * Convert.ToDecimal(textBox2.Text) / 100);
            }
            else
            {
                textBox2.Text = "";
            }
        }

        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the store button, so this box's Leave turns the percentage
                // into an amount first.
                button18.Focus();
            }
        }

        private void button23_Click(object sender, EventArgs e)
        {
        }

        private void tb_salbon_Leave(object sender, EventArgs e)
        {
            // Clearing the barcode sets the voucher amount to 0.
            if (tb_salbon.Text.Trim() == "")
            {
                tb_paybon.Text = "0";
            }
            else
            {
                decimal mand = 0;

                try
                {
                    SqlConnection conn = new SqlConnection(mainclass.ConString);
                    SqlCommand cmd = new SqlCommand();
                    DataSet ds = new DataSet();

                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "bon_sp";
                    cmd.CommandTimeout = 15000;

                    cmd.Parameters.AddWithValue("@st", 1);
                    
                    cmd.Parameters.AddWithValue("@barcod", tb_salbon.Text.Trim());

                    SqlDataAdapter adp = new SqlDataAdapter(cmd);
                    adp.Fill(ds);

                    // Rows[0] must exist. With no row, the exception's message is shown.
                    mand = Convert.ToDecimal(ds.Tables[0].Rows[0]["mand"].ToString());

                    // bon_sp state 1 returns −1 for a barcode it does not know. Any other value of
                    // 0 or less means the voucher has nothing left on it.
                    if (mand == -1)
                    {
                        MessageBox.Show("این بن معتبر نیست و در سیستم تعریف نشده است");
                        tb_salbon.Focus();
                        tb_salbon.SelectAll();

                        return;
                    }

                    if (mand <= 0)
                    {
                        MessageBox.Show("مانده این بن صفر است");
                        tb_paybon.Text = "0";

                        return;
                    }

                    // The voucher grid is filled only for a valid voucher with a balance.
                    refresh_dg_bon();
                    mand_bon = mand;
                    // The voucher type is taken from the voucher itself and locked. button19_Click
                    // unlocks it again after the voucher is stored.
                    cb_idsaz.SelectedValue = Convert.ToInt32(ds.Tables[0].Rows[0]["idbon"].ToString());
                    cb_idsaz.Enabled = false;

                    // The voucher pays the smaller of its balance and the remaining amount. With a
                    // 300,000 voucher and 500,000 remaining, it pays 300,000 in red. With 200,000
                    // remaining, it pays 200,000 in green.
                    if (mand >= Convert.ToDecimal(tb_mande.Text.Trim()))
                    {
                        tb_paybon.Text = tb_mande.Text;
                        tb_paybon.ForeColor = Color.Green;
                        // Once an amount is taken from a voucher the barcode is locked.
                        // button19_Click unlocks it again.
                        tb_salbon.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("باقی مانده مبلغ بن از باقی مانده مبلغ فاکتور کمتر است");
                        tb_paybon.Text = mand.ToString();
                        tb_paybon.ForeColor = Color.Red;
                        tb_salbon.Enabled = false;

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
        }

        private void button23_Click_1(object sender, EventArgs e)
        {
            // Stores a wallet payment through monybag_sp state 3 when the requested amount fits
            // the wallet balance.
            if (tb_monybag.Text == "")
            {
                tb_monybag.Text = "0";
            }

            if (!mainclass.IsNumeric(tb_monybag.Text, "", 0, 1))
            {
                MessageBox.Show("عبارت وارد شده ارزش عددی ندارد");
                tb_monybag.Focus();
            }
            else
            {
                // The wallet balance is read again from the database rather than from the box. For
                // example, asking 400,000 from a 300,000 wallet is refused.
                decimal mand = Convert.ToDecimal(get_monybag());
                decimal mab = Convert.ToDecimal(tb_monybag.Text);
                if (mab > mand )
                {
                    string s = "مبلغ درخواستی از کل مبلغ کیف پول که  "+mand.ToString()+ "است ، بزرگتر است و قابل ثبت نیست";
                    MessageBox.Show(s);
                    return;
                }
                int fishno = Convert.ToInt32(f.tb_FishNo.Text);
                // The wallet owner for state 3 is the receipt's ashtrak, while get_monybag reads
                // the balance by the calling form's tb_eshtrak.
                string idcast = main.DLookup("ashtrak", "idcasttmp", "id=" + fishno.ToString());

                DataSet ds = new DataSet();
                SqlConnection conn = new SqlConnection(mainclass.ConString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "monybag_sp";
                cmd.CommandTimeout = 15000;

                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@st", 3);
                    cmd.Parameters.AddWithValue("@fishno", fishno);
                    cmd.Parameters.AddWithValue("@idcast", idcast);
                    cmd.Parameters.AddWithValue("@mab", mab);

                    // Failures only show a message. The grid, the wallet and the balance are still
                    // read again below.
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

                refresh_dg();
                    
                // The wallet box is refilled with the new balance, replacing the amount typed.
                tb_monybag.Text = get_monybag();
                tb_monybag.Text = mainclass.num_format(tb_monybag.Text);
                refresh_mand();

            }
        }
    }
}
