/*
 * Point-of-sale form logic for one receipt: searching goods, adding a chosen item to the receipt,
 * showing the receipt lines and totals, the customer's balance, and recording print and payment
 * steps through stored procedures. Search text in sstr becomes a LIKE pattern in srch.
 * Refresh_DGAllgoods then loads matching goods into dg_Allgoods through run_sp.prcq. addtoprctmp2
 * reads the item row, checks stock, picks a price tier and inserts the line. It then applies the
 * discount and tax rules, refreshes both grids and recomputes the balance. Almost every step
 * catches its own errors, shows them, and logs them with a numeric block code through msg.ok and
 * run_sp.set_exception_log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.ComponentModel.Design;
using Janus.Windows.GridEX.EditControls;
using System.Data.SqlTypes;
using Janus.Windows.GridEX;

namespace Sandough
{
    public partial class b1 : Form
    {
        /// <summary>
        /// Receipt (cast) id, read from txt17 by addtoprctmp2 and Refresh_DG_Selected and passed to
        /// the line insert and to prctmpq.
        /// </summary>
        public int idcast = 0;
        public int tnff2numbsform = 0;
        public int fishnonumbsform = 0;
        public int fishno;
        /// <summary>
        /// Numeric receipt total, parsed in Refresh_DG_Selected before the textbox is reformatted
        /// for display; it is zero when the receipt has no lines.
        /// </summary>
        public decimal jamefactor_paytmp_form = 0;

        public bool param = false;
        public int idkala = 0;
        /// <summary>
        /// Raw search text; search_prc trims it and wraps it in % signs to build srch.
        /// </summary>
        public string sstr = "";
        /// <summary>
        /// st is also written by set_count_print, which sets it to the b1_sp mode 8 before calling
        /// the procedure.
        /// </summary>
        private int aa = 0, a = 0, bb = 0, st = 0;
        int x, y;
        string addtext, addtext2;
        int block;
        private int idctmp;
        public bool search_stut = true;
        public long firstopen = 0;
        public int firstopendg = 0;
   
        public decimal global_id = 0;
        public long shiftstut = 0;
        public long shift_print = 0;
        public long minidcasttmp = 0;
        public long maxidcasttmp = 0;
        public string pass;
        /// <summary>
        /// LIKE pattern passed to run_sp.prcq. "%%" matches every item. After an add or a rejected
        /// add it is reset to "%%" when countprc is below 150, otherwise to a one-letter prefix
        /// pattern that keeps large lists short.
        /// </summary>
        public string srch = "%%";
        /// <summary>
        /// When 1, the next timer1_Tick does the initial goods load instead of a normal search,
        /// then clears the flag.
        /// </summary>
        public int firstOpen = 0;
        private Sandough.Forms.numbs F;
        /// <summary>
        /// Latest goods table from prcq and the grid's data source; search_prc skips reloading
        /// while it has no rows.
        /// </summary>
        private DataTable DtAllgoods = new DataTable();
        private DataSet ds = new DataSet();
        public int numb_kala_numbform = 0;
        public int shashtrak = 0;
        public float tnff2 = 0;

        bool refresh = false;
        public int ps = 0;
        bool flag_close = false;
        int ptype = 0;
        /// <summary>
        /// Number of goods rows from the first-open load; the 150 threshold against it chooses the
        /// reset pattern for srch.
        /// </summary>
        public decimal countprc = 0;

        public int flag_new_lsg = 0;
        Task taskrunsync_prc;
        public int focus_out = 0;
        Task taskrunsync_idcasttmp;
        /// <summary>
        /// Thread checked by sound(), which keeps aborting it until it is no longer alive; it must
        /// be assigned before sound() runs.
        /// </summary>
        Thread beep_sound;

        public int flag_load = 0;
        public int flag_barcod_khati = 0;
        int zarib_snc = 0;
        int _zarib_snc_prc_to_idcasttmp = 0;

        public lcgsmSMS.GSMSMS objSMS;
        sync_with_server snd = new sync_with_server();

        Dictionary<int, bool> ComStatus = new Dictionary<int, bool>();
        Dictionary<int, SerialPort> Coms = new Dictionary<int, SerialPort>();

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label label5;
        private Label label4;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label6;
        private roundedtextbox tb_factor;
        private roundedtextbox lblUser;
        private Label label14;
        private System.Windows.Forms.Timer timer_first_open;
        private TextBox txtNS;
        private TextBox tb_barcod;
        private TextBox tb_pricestut;
        private TextBox tb_21;
        private TextBox tb_idcastanbar;
        private TextBox tb_numb;
        private TextBox tb_numb_kala;
        private System.Windows.Forms.Timer timer_refresh_list_kala;
        public roundedtextbox txtSearch;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private TextBox tb_gheimatejoze;
        public TextBox txt17;
        public Label lblSandogh;
        private Label lbladr;
        private Label label15;
        private Panel panel5;
        private Panel panel7;
        private Panel panel6;
        private Panel panel8;
        private Label lb_av_ma;
        public roundedtextbox tb_jamefactor;
        public roundedtextbox tb_av_ma;
        public roundedtextbox tb_mabpardakht;
        private Label lbl_mand;
        private Roundedgrid dg_Allgoods;
        private TextBox tb_dat;
        private Label label16;
        private TextBox tb_fishno_print;
        public ComboBox cmb_pakhshnam;
        private Label lbl_nam;
        private Label label19;
        private Label label21;
        private roundedtextbox tb_secnam;
        private Label label20;
        public roundedtextbox tb_FishNo;
        public roundedtextbox lbl_tsh;
        public roundedtextbox tb_mand;
        private PictureBox pb14;
        private PictureBox pb13;
        private PictureBox pb11;
        private PictureBox pb12;
        private PictureBox pb17;
        private PictureBox pb16;
        private PictureBox pb15;
        private PictureBox pb18;
        private PictureBox pb19;
        private Panel pnl_keybord;
        private PictureBox h4;
        private PictureBox h3;
        private PictureBox h9;
        private PictureBox h0;
        private PictureBox hback;
        private PictureBox henter;
        private PictureBox h5;
        private PictureBox h6;
        private PictureBox h7;
        private PictureBox h8;
        private PictureBox h1;
        private PictureBox h2;
        private ComboBox cmb_com2;
        private ComboBox cmb_bank2;
        private ComboBox cmb_paz2;
        private Label label23;
        private Label label24;
        private Label label25;
        public roundedtextbox tb_kol;
        private Label lbl_kol;
        public roundedtextbox tb_hazinehaml;
        private Label label17;
        public TextBox textBox11;
        public TextBox textBox10;
        public TextBox textBox14;
        public TextBox textBox13;
        public TextBox textBox12;
        private TextBox tb_mande;
        private TextBox tb_prdakhti;
        private PictureBox pb1;
        private ImageList im;
        public TextBox textBox1;
        public roundedtextbox sum_numb;
        public Roundedgrid dg_SelectedGoods;
        public TextBox tb_eshtrak;
        private Panel panel4;
        private PictureBox pictureBox2;
        private Label lable_web_stut;
        private System.Windows.Forms.Timer timer_disable_web_before;
        private Button btn_snd;
        private Label label1;
        private Label lbl_cw;
        private System.Windows.Forms.Timer timer_count_factor_internet;
        private PictureBox pictureBox3;
        private keybord345 keybord3451;
        public roundedtextbox tb_takhfif;
        private Label lbl_web;
        private roundedtextbox tb_type;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        public TextBox txtcureentanbar;
        public roundedtextbox tb_mand_kol;
        private Label label2;
        public roundedtextbox lbl_tsh_kol;
        private System.Windows.Forms.Timer timer_send_sms_berithday;
        public System.Windows.Forms.Timer timer_sync_prc_tafseal_user;
        private RoundedButton bt_arrow_left, bt_before, bt_calculator, bt_ch_price, bt_ctrl, bt_del, bt_fishes, bt_haml,
            bt_keyboard, bt_mamor_pakhsh, bt_new_fish, bt_next, bt_pay, bt_pos, bt_print, bt_takh, button5, roundedButton1;
        private UserControl1 hot_kala;
        private roundedtextbox tb_nam_pike;
        private System.Windows.Forms.Label label3, label7, label8, label13, label18, label22;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1, tableLayoutPanel2, tableLayoutPanel3, tlb_ghabelpardakht,
            tlp_keyboard_grids, tlp_texts, tlp_textup, tlpbutton, tpl_main_right, tpl_new_main, tpl_price_kala;
        private System.Windows.Forms.Timer timer2, timer3, timer4, timer_chk_state_sync_idcasttmp, timer_chk_state_sync_prc, timer_search_prc;
        #region
        /// <summary>
        /// InitializeComponent creates and lays out every control declared above, so it must run
        /// before any method touches them.
        /// </summary>
        public b1()
        {
            InitializeComponent();
        }
        #endregion
        #region
        /// <summary>
        /// Reloads the goods grid with the current srch as it stands. Unlike Refresh_DGAllgoods, it
        /// does not rebuild srch from sstr. It sets param only after the grid has been bound.
        /// </summary>
        public void Refresh_DGAllgoods2()
        {
            try
            {
                        refresh = false;
                        // The second prcq argument is fixed to "1" here, whereas the first-open
                        // load in timer1_Tick passes txtNS.
                        DtAllgoods = run_sp.prcq(1, "1", srch);
                        dg_Allgoods.DataSource = DtAllgoods;
                        param = true;
            }
            catch (Exception e)
            {
                // Error pattern used throughout: show the message, report it with a block code and
                // a description through msg.ok, then write it to the exception log.
                MessageBox.Show(e.Message, "cyvelin");
                addtext = "رفرش نوع دوم گريد كالا";
                block =20;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", e.Message, "");
            }
        }

        /// <summary>
        /// Plays a.wav from the folder returned by rpti.Getpath. SoundPlayer.Play returns
        /// immediately and plays on its own thread, so the caller is not blocked.
        /// </summary>
        public void paly_sound() {
            try
            {
                string strPath;
                strPath = rpti.Getpath();
                strPath = strPath + "\\a.wav";
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(strPath);
                player.Play();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
               
            }
        }
        //Play a beep sound and stop it in another thread

        public void sound()
        {
            // Console.Beep blocks the calling thread for the 900 ms tone. The following sleep adds
            // another second before the loop starts polling beep_sound every 200 ms.
            Console.Beep(8500, 900);
            Thread.Sleep(1000);
            while (beep_sound.IsAlive)
            {
                Thread.Sleep(200);
                beep_sound.Abort();
            }

        }
        #endregion
        #region
        /// <summary>
        /// Reloads the goods grid. It first widens srch from sstr only when the typed text has
        /// grown past the pattern currently in use.
        /// </summary>
        public void Refresh_DGAllgoods()
        {
            try
            {
                        refresh = false;
                        // srch carries two extra % characters, so Length - 2 is the length of its
                        // inner text. Example: srch "%ab%" gives 2; with sstr "abc" (3) the
                        // pattern becomes "%abc%", while with sstr "a" the old "%ab%" is kept.
                        // sstr is not trimmed here, unlike in search_prc.
                        if (srch.Length - 2 < sstr.Length) {
                            srch = "%" + sstr + "%";
                        }

                        DtAllgoods = run_sp.prcq(1, "1", srch);
                        dg_Allgoods.DataSource = DtAllgoods;
                        param = true;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, "cyvelin");
                addtext = "رفرش نوع اول گريد كالا";
                block = 21;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", e.Message, "");
            }
        }
        /// <summary>
        /// Turns the current search text into srch and reloads the goods grid. It stops early for
        /// scale barcodes and when the current goods table is empty.
        /// </summary>
        private void search_prc()
        {
            try
            {
                // Nz replaces a null sstr with an empty string, so the Length and Substring calls
                // below cannot fail on null.
                sstr = mainclass.Nz(sstr, "");
                string strScale;
                // The first two characters are the scale prefix to test. Input shorter than two
                // characters is tested as "0".
                if (sstr.Length > 1)
                {
                    strScale = sstr.Substring(0, 2);
                }
                else
                {
                    strScale = "0";
                }
                // Only when scale support is on: if chk_flag_scale reports 1 for the prefix, no
                // text search is done.
                if (globalvariables.tarazoo == 1) 
                {
                    if (main.chk_flag_scale(strScale) == 1)//chek flag_scale =1 or =0
                    {
                        return;
                    }
                }//if tarazoo activ
                    // The trimmed text is wrapped for a contains-match. Example: sstr " milk "
                    // gives srch "%milk%".
                    srch = "%" + sstr.Trim() + "%";
                    globalvariables.ns = globalvariables.nag_foroosh;
                
                // An empty DtAllgoods ends the search here. Reloading then depends on other paths,
                // such as addtoprctmp2, that call Refresh_DGAllgoods directly.
                if (DtAllgoods.Rows.Count == 0) {
                    return;
                }
                Refresh_DGAllgoods();
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, "cyvelin");
                addtext = "جستجوي كالا و جلو گيري از جستجو در صورت خالي بودن ليست كالا";
                block = 22;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", e.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Opens the payment dialog for the current receipt after two checks. A receipt with
        /// printcount above zero is blocked unless main.chk_cart() is true, and an empty receipt is
        /// rejected.
        /// </summary>
        private void TsBtnPardakht_Click(object sender, EventArgs e)
        {
            // The printed-receipt check runs only when mainclass.cup(1038) returns false.
            if (!mainclass.cup(1038))
            {
                try
                {
                    DataTable dt = run_sp.idcasttmp(Convert.ToInt32(tb_FishNo.Text));
                    // Expects idcasttmp to return at least one row for the fish number. An empty
                    // table or a non-numeric tb_FishNo throws, and the catch ends the click
                    // without opening the dialog.
                    if (Convert.ToInt32(dt.Rows[0]["printcount"]) > 0)
                    {
                        if (!main.chk_cart())
                        {
                            MessageBox.Show("اين فيش چاپ شده است و امكان ايجاد تغيير در آن وجود ندارد", "talbedor");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "cyvelin");
                    addtext = "بررسی وضعیت چاپ فیش قبل از ورود به  فرم پرداخت";
                    block = 3257;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                    return;
                }
            }
            try
            {
                if (dg_SelectedGoods.RowCount == 0)
                {
                    MessageBox.Show("هیچ کالایی در این فیش وارد نشده است", "حسابداری talbedor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    return;
                }
                // The payment form receives this form. The receipt grid and totals are reloaded
                // after the modal dialog closes, so they show what the dialog changed.
                Forms.paytmp f = new Forms.paytmp(this);
                f.ShowDialog();
                Refresh_DG_Selected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cyvelin");
                addtext = "باز كردن فرم پرداخت";
                block = 23;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Opens the closing report modally; failures are shown and logged with block 24.
        /// </summary>
        private void TSBtnRptFinal_Click(object sender, EventArgs e)
        {
            try
            {
                Forms.ReportSandoogh OD = new Forms.ReportSandoogh();
                OD.ShowDialog();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "باز كردن گزارش اختتاميه";
                block = 24;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Opens the sales report modally; failures are shown and logged with block 25.
        /// </summary>
        private void TSBtnRptforoosh_Click(object sender, EventArgs e)
        {
            try
            {
                Forms.Reportforoshprc OD = new Forms.Reportforoshprc();
                OD.ShowDialog();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "باز كردن فرم گزارش فروش";
                block = 25;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Opens the password change dialog modally; failures are shown and logged with block 26.
        /// </summary>
        private void TSBtnPassword_Click(object sender, EventArgs e)
        {
            try
            {
                Forms.newpassword OD = new Sandough.Forms.newpassword();
                OD.ShowDialog();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "cyvelin");
                addtext = "باز كردن فرم تغيير رمز";
                block = 26;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Search timer handler. It turns timer_search_prc off first so the search runs once per
        /// enabling. On the first tick after firstOpen is set it does the initial load; otherwise
        /// it runs search_prc.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
		{
				try
				{
					timer_search_prc.Enabled = false;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "saba");
					addtext = "خاموش كرد تايمر جستجوي كالا";
					block = 27;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
					return;
				}
				try
				{
					// First-open branch. Example: countprc starts at 0, so srch is "%%" and every
					// item loads. If 200 rows come back, countprc becomes 200 and later resets use
					// the prefix pattern.
					if (firstOpen == 1)
					{
						firstOpen = 0;
						if (countprc < Convert.ToDecimal(150))
						{
							srch = "%%";
						}
						else
						{
							srch = "ا%";
						}
						// txtNS mirrors globalvariables.nag_foroosh as "1" or "0" and is passed to
						// prcq as its second argument.
						if (globalvariables.nag_foroosh)
						{
							txtNS.Text = "1";
						}
						else
						{
							txtNS.Text = "0";
						}
						DtAllgoods = run_sp.prcq(1, mainclass.Nz(txtNS.Text, ""), srch);
						dg_Allgoods.DataSource = DtAllgoods;
						countprc = DtAllgoods.Rows.Count;
						// Returning here skips rpti.userset and search_prc on the first-open tick.
						return;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "saba");
					addtext = "تايمر جستجوي كالا در حالت باز شدن اوليه فرم";
					block = 28;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
					return;
				}

				try
				{
					rpti.userset();
					search_prc();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "saba");
					addtext = "تايمر جستجوي كالا در حالت عادي";
					block = 29;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
				}

			}
        #endregion
        #region
        /// <summary>
        /// Adds one goods line to the current receipt, then refreshes everything that depends on
        /// it. The parameter idkala hides the field of the same name. Each stage has its own try
        /// block, and a failure in any stage except the last ends the method.
        /// </summary>
        public void addtoprctmp2(decimal numbkala, decimal idkala, decimal price,int flag_box_barcod)//اضافه کردن رکورد در جدول پرایس تمپ
        {
            
            decimal pricevahed = 0;
            int _idkala;
            decimal numb;
            decimal numb_from_idkala = 0;
            DataTable dt_inmosodi = new DataTable();
            long idtottmpcc = 0;
            long idtmpp = 0;
            decimal price2 = 0;
            int box = 1;
            int mainid = 0;
            int idanbar = 0;
            decimal ptk = 0;
            int adadi = 0;
            double per_av = 0;
            double per_ma = 0;
            int tedad = 1;
            int anbar = 0;
            DateTime now = DateTime.Now;
            string query = "";
            DataSet ds_userset = new DataSet();
            DataTable dt_pricetye_new = null;
            try
            {
                _idkala = 0;
                if (idkala == 0)
                {
                    _idkala = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                }
                else
                {
                    _idkala = Convert.ToInt32(idkala);

                }
                numb = numbkala;

                try
                {
                    // Numbq returns the item row used below: stock (numb), price tiers price to
                    // price4, box, mainid, idanbar, ptk_tozih1, per_av and per_ma. If it fails,
                    // dt_pricetye_new stays null, so the next line throws and the outer catch ends
                    // the method with block 30.
                    dt_pricetye_new = run_sp.Numbq(_idkala);
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message, "cyvelin");
                    addtext = " اجراي پروسيجر نامب كيو و انتقال اطلاعات به ديتا تيبل";
                    block = 192;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                }

                numb_from_idkala =Convert.ToDecimal( dt_pricetye_new.Rows[0]["numb"].ToString());

                // Stock check. Example: stock 2 and 3 requested. With negative sales off, the add
                // is refused. With negative sales on, it continues only when txtcureentanbar is 1;
                // for warehouse 4 it is refused. Each refusal clears the search text and resets
                // srch.
                if (numb_from_idkala < numb)
                {
                    if (!globalvariables.nag_foroosh)
                    {
                        MessageBox.Show("تعداد منفي مي شود و امکان منفی شدن موجودی وجود ندارد");

                        if (countprc < 150)
                        {
                            srch = "%%";
                        }
                        else
                        {
                            srch = "ا%";
                        }
                        sstr = "";
                        txtSearch.Text = "";
                        return;
                    }
                    else
                    {
                        if (Convert.ToInt32(txtcureentanbar.Text) != 1)
                        {


                            MessageBox.Show("تعداد منفي مي شود و اين انبار ، انبار مركزي نيست");

                            if (countprc < 150)
                            {
                                srch = "%%";
                            }
                            else
                            {
                                srch = "ا%";
                            }
                            sstr = "";
                            txtSearch.Text = "";
                            return;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = "بررسي اوليه در اضافه كردن كالا به جدول پرايس تمپ با باركد";
                block = 30;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }

          
            int pricestt = 1;
            // tb_eshtrak holds the customer account id written by refresh_labels. pricetype maps
            // it to a price tier 1 to 5, and if the call fails the tier stays 1.
            int shbank = Convert.ToInt32(tb_eshtrak.Text);
            try
            {
                pricestt = run_sp.pricetype(shbank);
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " اجراي پروسيجر پرایس تایپ اس پی و گرفتن نوع قیمت مشتری";
                block = 11310;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
            }
            // One-shot override for a scale barcode, cleared as soon as it is used. txtSearch must
            // have at least 7 characters. Index 2 is the price-type digit and indices 3 to 6 are
            // the item code, so "2130456123" gives type 3 and code 456. The tier then comes from
            // get_price_type_scale_acc.
            if (flag_barcod_khati == 1)
            {
                flag_barcod_khati = 0;
                int code_kala_scale_hz202_from_barcod = Convert.ToInt32(txtSearch.Text.Substring(3, 4));
                int code_pricetype_scale = Convert.ToInt32(txtSearch.Text.Substring(2, 1));
                pricestt = run_sp.get_price_type_scale_acc(code_kala_scale_hz202_from_barcod, code_pricetype_scale);
            }

            // The insert uses _idkala as set above: the idkala argument when it is nonzero,
            // otherwise the value picked from the grid.
            try
            {
                // query records the last step reached, so the block 31 error text names where
                // parameter setup failed.
                query = "idtottmp";
                // tb_factor is used as idtmpp only when the receipt number is strictly between 1
                // and numb_sandogh. Example with numb_sandogh 10: receipt 3 uses tb_factor, while
                // receipts 1 and 10 use 0.
                if (Convert.ToInt32(txt17.Text.Trim()) > 1 & Convert.ToInt32(txt17.Text.Trim()) < globalvariables.numb_sandogh)
                    idtmpp = Convert.ToInt64(tb_factor.Text);
                else
                    idtmpp = 0;
                query = "idtmp";
                price2 = 0;
                query = "pric";
                idcast = Convert.ToInt32(txt17.Text);
                query = "idcast";




                // For a normal add (flag 0) the caller's price is replaced by the tier column; any
                // other flag keeps the price passed in. Tiers 1 to 5 map to price, price1, price2,
                // price3 and price4, and any other value falls back to price. Example: tier 4
                // reads price3.
                if (flag_box_barcod == 0)
                {

                    price = 0;
                    query = "price";

                    switch (pricestt)
                    {
                        case 1:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price"].ToString());
                            break;
                        case 2:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price1"].ToString());
                            break;
                        case 3:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price2"].ToString());
                            break;
                        case 4:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price3"].ToString());
                            break;
                        case 5:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price4"].ToString());
                            break;
                        default:
                            price = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price"].ToString());
                            break;
                    }
                }




                // price2 always comes from the price2 column, whatever tier set price, and is sent
                // to the insert as a separate value.
                price2 = Convert.ToDecimal(dt_pricetye_new.Rows[0]["price2"].ToString());
                query = "price";
                box = Convert.ToInt32(dt_pricetye_new.Rows[0]["box"].ToString());
                query = "box";
                mainid = Convert.ToInt32(dt_pricetye_new.Rows[0]["mainid"].ToString());
                query = "mainid";
                idanbar = Convert.ToInt32(dt_pricetye_new.Rows[0]["idanbar"].ToString());
                query = "idanbar";
                ptk = 0;
                adadi = 0;
                query = "ptk";
                ptk = Convert.ToDecimal(mainclass.cut_per(dt_pricetye_new.Rows[0]["ptk_tozih1"].ToString()));

                // Tax and duty percentages are sent only when globalvariables.av_ma is 1;
                // otherwise both are 0.
                if (globalvariables.av_ma == 1)
                {
                    per_av = Convert.ToDouble(dt_pricetye_new.Rows[0]["per_av"].ToString());
                    query = "per_av";
                    per_ma = Convert.ToDouble(dt_pricetye_new.Rows[0]["per_ma"].ToString());
                    query = "per_ma";
                }
                else
                {
                    per_av = 0;
                    per_ma = 0;
                }

                // The insert always receives anbar 1, tedad 0 and adadi 0, together with the time
                // the parameters were prepared.
                anbar = 1;
                tedad = 0;
                now = DateTime.Now;
                query = "dt=now";

                run_sp.runsp_Addtoprctmp(_idkala, numbkala, idcast, price, box, price2, idtmpp, anbar , mainid , idanbar,  ptk , adadi , tedad , now , per_av , per_ma );
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " تنظيم پارامترها واضافه كردن كالا به جدول پرايس تمپ    " + query;
                block = 31;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }

            try
            {
                // The settings row is read so its av_ma column can decide whether mode 2 of
                // takhfif_rules runs below. This is a separate value from globalvariables.av_ma
                // used above.
                ds_userset = mainclass.selsql("SELECT  * FROM dbo.userseting");
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " خواندن اطلاعات جدول يوزرستينگ";
                block = 32;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }


            //1.نوشتن جمع فاکتور و تخفیف درصدی در جدول آی دی کست تی ام پی
            try
            {
                // Mode 3 of the discount and tax procedure runs after every successful insert,
                // using fishnonumbsform as the fish number.
                takhfif_rules(3, now, fishnonumbsform);
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " نوشتن جمع فاكتور و تخفيف درصدي در جدول  اي دي كست تي ام پي";
                block = 33;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }

            try
            {

                if (Convert.ToInt32(ds_userset.Tables[0].Rows[0]["av_ma"]) != 0)
                {
                    // Mode 2 runs only when the settings row's av_ma is nonzero. It reuses the
                    // same timestamp as the insert and mode 3.
                    takhfif_rules(2, now, fishnonumbsform);
                }
                else
                {
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " محاسبه مبلغ عوارض وماليات و نوشتن ان بر روي فرم اصلي";
                block = 35;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }
            try
            {
                ds_userset.Dispose();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " بستن ديتاست تيبل يوزر ستينگ";
                block = 36;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }
            //5.رفرش نمودن جدول کالای گرید

            try
            {
                // Both branches call Refresh_DGAllgoods and differ only in the txtNS value they
                // leave behind.
                if (!globalvariables.nag_foroosh)
                {
                    txtNS.Text = "0";
                    Refresh_DGAllgoods();
                }
                else
                {
                    txtNS.Text = "1";
                    Refresh_DGAllgoods();
                }
                txtSearch.Text = "";

                // srch is reset after the refresh, so the reset pattern takes effect on the next
                // search rather than on this reload.
                if (countprc < 150)
                {
                    srch = "%%";

                }
                else {
                    srch = "ا%";
                }

            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " رفرش ليست كالا با توجه به وضعيت امكان فروش منفي";
                block = 37;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }
            //6.رفرش نمودن لیست وارد شده ها
            try
            {
                Refresh_DG_Selected();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = " رفرش ليست فاكتور";
                block = 38;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
                return;
            }
            //7.محاسبه مبالغ قابل پداخت
            try
            {
                // Runs again after Refresh_DG_Selected, which calls it only when lines exist, so
                // the balance is recomputed even for an empty receipt.
                refresh_mand_kol();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "cyvelin");
                addtext = "محاسبه مبلغ قابل پرداخت";
                block = 39;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", E.Message, "");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Loads the current receipt's lines and totals through prctmpq, using the receipt id in
        /// txt17. Result set 0 holds the lines, set 1 the totals (sg, t, sk, avma), set 2 the
        /// quantity sum (sn), and set 3 the discount sum (sumt) and hazinahaml.
        /// </summary>
        public void Refresh_DG_Selected()
        {
            int ii;
            decimal supr;
            SqlConnection MyConnection = new SqlConnection(mainclass.ConString);
            DataSet ds = new DataSet();

            try
            {
                idcast = Convert.ToInt32(txt17.Text.Trim());
                SqlCommand com = MyConnection.CreateCommand();
                com.CommandText = "prctmpq";
                com.CommandType = CommandType.StoredProcedure;
                com.Parameters.AddWithValue("@idcast", idcast);
                SqlDataAdapter adapt = new SqlDataAdapter(com);
                ds.Clear();
                // Fill opens and closes the connection itself. If the fill fails, ds has no
                // tables, so the binding below throws and its message is shown.
                adapt.Fill(ds);

            }
            catch (Exception ex)
            {

            }
            finally
            {
                MyConnection.Close();
            }

            try
            {

                    dg_SelectedGoods.DataSource = ds.Tables[0];
                    ii = 0;
                    supr = 0;
                    sum_numb.Text = "0";
                    // The quantity total shows "0" unless result set 2 has a row.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        sum_numb.Text = ds.Tables[2].Rows[0]["sn"].ToString();
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        tb_jamefactor.Text = ds.Tables[1].Rows[0]["sg"].ToString();
                      tb_kol.Text = ds.Tables[1].Rows[0]["t"].ToString();

                        tb_takhfif.Text = ds.Tables[3].Rows[0]["sumt"].ToString();
                        // Parsed before num_format rewrites the textbox, so the number is taken
                        // from the raw procedure value.
                        jamefactor_paytmp_form = Convert.ToDecimal(tb_jamefactor.Text.ToString());
                        tb_mabpardakht.Text = Convert.ToString(ds.Tables[1].Rows[0]["sk"].ToString());
                        tb_av_ma.Text = ds.Tables[1].Rows[0]["avma"].ToString();
                        tb_hazinehaml.Text = ds.Tables[3].Rows[0]["hazinahaml"].ToString();
                        // Called while tb_mabpardakht still holds the raw value that
                        // refresh_mand_kol parses. The display formatting below comes after it.
                        refresh_mand_kol();
                        tb_jamefactor.Text = mainclass.num_format(mainclass.cut_per(tb_jamefactor.Text));
                        tb_mabpardakht.Text = mainclass.num_format(mainclass.cut_per(tb_mabpardakht.Text));
                        tb_av_ma.Text = mainclass.num_format(mainclass.cut_per(tb_av_ma.Text));
                        tb_takhfif.Text = mainclass.num_format(mainclass.cut_per(tb_takhfif.Text));
                        tb_kol.Text = mainclass.num_format(mainclass.cut_per(tb_kol.Text));
                        tb_hazinehaml.Text = mainclass.num_format(mainclass.cut_per(tb_hazinehaml.Text));
                   
                    }
                    else
                    {
                        // With no lines, every total shows "0" and refresh_mand_kol is not called
                        // from here.
                        tb_jamefactor.Text = "0";
                        jamefactor_paytmp_form = 0;
                        tb_mabpardakht.Text = "0";
                        tb_kol.Text = "0";
                        tb_takhfif.Text = "0";
                        tb_av_ma.Text = "0";
                        tb_hazinehaml.Text = "0";
                    }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message.ToString(), "");
            }
        }
        #endregion
		/// <summary>
		/// Short beep that blocks the calling thread for 500 ms.
		/// </summary>
		public void sound2()
		{
			System.Console.Beep(600, 500);
		}
		/// <summary>
		/// One-shot refresh: the timer turns itself off and then reloads the receipt lines and
		/// totals.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			try
			{
				timer2.Enabled = false;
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
		/// Polls website sync status through check_web_stut, whose first row carries is_client,
		/// stut and tim. Fill opens and closes the connection.
		/// </summary>
		private void timer3_Tick(object sender, EventArgs e)
		{
			try
			{
				System.Data.SqlClient.SqlCommand cmd = new SqlCommand("check_web_stut", new SqlConnection(mainclass.ConString));
				cmd.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter adp = new SqlDataAdapter(cmd);
				System.Data.DataSet source = new DataSet();
				adp.Fill(source);
				int isclient = 0;
				int stut = 0;
				isclient = Convert.ToInt32(source.Tables[0].Rows[0]["is_client"].ToString());
				stut = Convert.ToInt32(source.Tables[0].Rows[0]["stut"].ToString());
				string timstr = source.Tables[0].Rows[0]["tim"].ToString();
				if (isclient == 1)
				{
					// stut 14 shows green with the time from the row, and -1 shows blue with the
					// current time. Every other value shows red.
					if (stut == 14)
					{
						lable_web_stut.ForeColor = Color.Green;
						lable_web_stut.Visible = true;
						lable_web_stut.Text = "-آپ دیت سابت انجام شد" + timstr;
					}
					else if (stut == -1)
					{
						lable_web_stut.ForeColor = Color.Blue;
						lable_web_stut.Visible = true;
						// TimeOfDay text is cut to its first six characters. Example:
						// "14:05:33.1230000" becomes "14:05:".
						lable_web_stut.Text = "تا کنون هیچ آپ دیت سایتی انجام نشده است" + DateTime.Now.TimeOfDay.ToString().Substring(0, 6);
					}
					else
					{
						lable_web_stut.ForeColor = Color.Red;
						lable_web_stut.Visible = true;
						lable_web_stut.Text = "-آپ دیت سابت با مشکل روبرو شد" + timstr;
					}
				}
				else
				{
					// For a non-client installation the polling timer stops and the label is
					// hidden for good.
					timer3.Enabled = false;
					lable_web_stut.Visible = false;
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				MessageBox.Show(ex.Message, "saba");
				addtext = " خواندن اطلاعات اپ سایت" + ex.Message;
				block = 2217;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "saba");
				addtext = " خواندن اطلاعات اپ سایت" + ex.Message;
				block = 2218;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
			}
		}
        /// <summary>
        /// Counts distinct cod_cast in newsalsefactor. If the query fails, timer4 is stopped so it
        /// does not retry on every tick.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            int mablgh = 0;
            try
            {
                mablgh = main.Dcount("distinct cod_cast","newsalsefactor", "");
            }
            catch (Exception)
            {
                timer4.Enabled = false;
            }
        }
        /// <summary>
        /// Fills the customer name, account id, address, balance and balance type for the fish
        /// number through refresh_label79_sp2, then recomputes the combined balance. The account id
        /// written to tb_eshtrak is what addtoprctmp2 later uses for the price tier.
        /// </summary>
        public void refresh_labels()
		{
			System.Data.SqlClient.SqlConnection conn = new SqlConnection(mainclass.ConString);
			DataSet ds = new DataSet();
			try
			{
				conn.Open();
				SqlCommand cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "refresh_label79_sp2";
				cmd.Parameters.AddWithValue("@fish", Convert.ToInt32(tb_FishNo.Text));
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				ds.Clear();
				da.Fill(ds);
				lblSandogh.Text = ds.Tables[0].Rows[0]["nam"].ToString();
				tb_eshtrak.Text = ds.Tables[0].Rows[0]["id"].ToString();
				lbladr.Text = ds.Tables[0].Rows[0]["adr"].ToString().Trim();
			 	tb_mand.Text = ds.Tables[1].Rows[0]["mand"].ToString().Trim();
				lbl_tsh.Text = ds.Tables[1].Rows[0]["tsh"].ToString().Trim();
			 
				// web_fish "0" marks a normal receipt; any other value is shown as an internet
				// receipt.
				if (ds.Tables[1].Rows[0]["web_fish"].ToString().Trim() == "0")
				{
					tb_type.Text = "معمولی";
				}
				else
				{
					tb_type.Text = "اینترنتی";
				}
				refresh_mand_kol();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				addtext = "رفرش نام مشتري - كد حساب مشتري- مانده وتشخيص مشتري";
				block = 133;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
				return;
			}
			finally
			{
				conn.Close();
			}
		}
        /// <summary>
        /// Combines the customer's previous balance (tb_mand) with the current amount payable
        /// (tb_mabpardakht) into tb_mand_kol, and shows whether the result is a debit or a credit.
        /// </summary>
        private void refresh_mand_kol()
        {
            // Blank textboxes become "0" so the decimal conversions below do not throw on empty
            // text.
            if (string.IsNullOrEmpty(tb_mand.Text))
            {
                tb_mand.Text = "0";
            }
            if (string.IsNullOrEmpty(tb_mabpardakht.Text))
            {
                tb_mabpardakht.Text = "0";            }
            // When the trimmed balance-type text is 8 characters long, the stored balance counts
            // as negative. Example: mand 500 and payable 200 give -500 + 200 = -300, which is
            // shown as 300 with the credit label. Otherwise 500 + 200 = 700 is shown with the
            // debit label.
            if (lbl_tsh.Text.ToString().Trim().Length == 8)
            {
                tb_mand_kol.Text = Convert.ToString(-Convert.ToDecimal(tb_mand.Text) + Convert.ToDecimal(tb_mabpardakht.Text));
                lbl_tsh_kol.Text = "بدهکار";
                if (Convert.ToDecimal(tb_mand_kol.Text) < 0)
                {
                    lbl_tsh_kol.Text = "بستانکار";
                    tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand_kol.Text) * -1);
                }
            }
            else
            {
                tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand.Text) + Convert.ToDecimal(tb_mabpardakht.Text));
                lbl_tsh_kol.Text = "بدهکار";
                if (Convert.ToDecimal(tb_mand_kol.Text) < 0)
                {
                    lbl_tsh_kol.Text = "بستانکار";
                    tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand_kol.Text) * -1);
                }
            }
            // Commas are removed before cut_per and num_format. The texts may already hold
            // formatted values from an earlier refresh.
            tb_mand_kol.Text = mainclass.num_format(mainclass.cut_per(tb_mand_kol.Text.Replace(",", "")));
            tb_mand.Text = mainclass.num_format(mainclass.cut_per(tb_mand.Text.Replace(",", "")));
        }
        /// <summary>
        /// Runs takhfif_avma_sys in the given mode for a date and fish number, and discards the
        /// returned rows. Exceptions are rethrown, so callers such as addtoprctmp2 log them under
        /// their own block codes. The connection is closed in every case.
        /// </summary>
        internal void takhfif_rules(int st,DateTime date,int fishnumber)
        {
            SqlConnection conn      = new SqlConnection(mainclass.ConString);

            DataSet ds              = new DataSet();
            SqlCommand SqlCmd;
            ds.Clear();
            try
            {
                conn.Open();
                SqlCmd                  = conn.CreateCommand();
                SqlCmd.CommandType      = CommandType.StoredProcedure;
                SqlCmd.CommandText      = "takhfif_avma_sys";
                SqlCmd.Parameters.AddWithValue("@st", st);
                SqlCmd.Parameters.AddWithValue("@date", date);
                SqlCmd.Parameters.AddWithValue("@fishnum", fishnumber);
                SqlDataAdapter sda      = new SqlDataAdapter(SqlCmd);
                sda.Fill(ds);
            }
            catch (Exception eX)
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Records a print for the current fish number through b1_sp in mode 8, then turns the
        /// receipt grid rows pink. A SqlException is shown and logged but still reaches the pink
        /// coloring. Any other exception returns before it.
        /// </summary>
        private void set_count_print()
        {
            SqlConnection conn                                                   = new SqlConnection(mainclass.ConString);
            int id                                                               = 0;
            try
            {
                st                                                               = 8;
                id                                                               = Convert.ToInt32(tb_FishNo.Text.Trim());
                conn.Open();
                SqlCommand SqlCmd                                                = conn.CreateCommand();
                SqlCmd.CommandText                                               = "b1_sp";
                SqlCmd.CommandType                                               = CommandType.StoredProcedure;
                SqlCmd.Parameters.AddWithValue("@st", st);
                SqlCmd.Parameters.AddWithValue("@fishno", id);
                SqlCmd.ExecuteNonQuery();
            }
            catch (SqlException eX) { MessageBox.Show(eX.Message, "cyvelin"); run_sp.set_exception_log(Name.ToString(), "b1_sp", eX.Message, "8"); }
            catch (Exception eX) { MessageBox.Show(eX.Message, "cyvelin"); addtext = "آپ ديت اطلاعات جدول اي دي كست ت ام پي و نوشتن انجام دستور چاپ"; block = 76; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "b1_sp,st=8", eX.Message, ""); return; }
            finally { conn.Close(); }
            try { this.dg_SelectedGoods.RowFormatStyle.BackColor = System.Drawing.Color.Pink; }
            catch (Exception eX) { MessageBox.Show(eX.Message, "cyvelin"); addtext = "صورتی كردن ليست كالاهاي فيش"; block = 77; msg.ok(block, addtext); run_sp.set_exception_log(Name.ToString(), "no_sp,timer1_Tick()", eX.Message, ""); }
        }
        /// <summary>
        /// Asks pos_list_sp in mode 1 for a count and reads column c of its first row. It returns 0
        /// if the call fails or the row is missing.
        /// </summary>
        private int get_count_pc_pos()
        {
            DataSet ds                  = new DataSet();
            SqlConnection conn          = new SqlConnection(mainclass.ConString);
       
            SqlCommand SqlCmd2          = new SqlCommand();
            SqlCmd2.Connection          = conn;
            SqlCmd2.CommandType         = CommandType.StoredProcedure;
            int cnt = 0;
            try
            {
               
                SqlCmd2.CommandText         = "pos_list_sp";
                // CommandTimeout is in seconds, so this call can wait a very long time before
                // failing.
                SqlCmd2.CommandTimeout      = 1500000;
                SqlCmd2.Parameters.AddWithValue("@st", 1);
                
                SqlDataAdapter adp          = new SqlDataAdapter(SqlCmd2);
                adp.Fill(ds);
                cnt                         = Convert.ToInt32(ds.Tables[0].Rows[0]["c"].ToString());
            }
            catch (SqlException eX) { MessageBox.Show(eX.Message); }
            catch (Exception eX) { MessageBox.Show(eX.Message); }

            finally {conn.Close(); }

            return cnt;
        }
        /// <summary>
        /// Records one payment line through pay_sp in mode 1: description, amount, payment type,
        /// receipt id, bank and idbon. A zero amount records nothing, and a non-numeric tb_FishNo
        /// shows its error and returns before any database call.
        /// </summary>
        private void sabt(string sharh , int idcasttmp, decimal mab, int typ, int idbank,int idbon)
        {
            int id;
            try
            {
                if (mab == 0)
                    return;
                id              = Convert.ToInt32(tb_FishNo.Text.ToString());
            }
            catch (Exception eX) { MessageBox.Show(eX.Message.ToString(), "صبا"); return; }
            SqlConnection conn  = new SqlConnection(mainclass.ConString);
            SqlCommand SqlCmd   = new SqlCommand();
            try
            {
                SqlCmd.Connection       = conn;
                conn.Open();
                SqlCmd.CommandType      = CommandType.StoredProcedure;
                SqlCmd.CommandText      = "pay_sp";
                SqlCmd.Parameters.AddWithValue("@st", 1);
                SqlCmd.Parameters.AddWithValue("@sharh", sharh);
                SqlCmd.Parameters.AddWithValue("@mab", mab);
                SqlCmd.Parameters.AddWithValue("@typ", typ);
                SqlCmd.Parameters.AddWithValue("@idcs", idcasttmp);
                SqlCmd.Parameters.AddWithValue("@fishno", id);
                SqlCmd.Parameters.AddWithValue("@idbank", idbank);
                SqlCmd.Parameters.AddWithValue("@idbon", idbon);
                // Failures are shown and logged with block 14000. The connection is closed in the
                // finally block whether or not the call succeeds.
                SqlCmd.ExecuteNonQuery();
            }
            catch (Exception eX) {
                MessageBox.Show(eX.Message, "cyvelin"); addtext = "ثبت پرداخت" + eX.Message.ToString(); block = 14000; msg.ok(block, addtext);
                run_sp.set_exception_log(Name.ToString(), "no_sp,pay_sp", eX.Message, ""); }
            finally { conn.Close(); }
        }
    }
}
