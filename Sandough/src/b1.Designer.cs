using System.Windows.Forms;

namespace Sandough
{
public partial class b1 : System.Windows.Forms.Form
{
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(b1));
            Janus.Windows.GridEX.GridEXLayout dg_Allgoods_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout dg_SelectedGoods_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            timer_search_prc = new System.Windows.Forms.Timer(components);
            timer2 = new System.Windows.Forms.Timer(components);
            timer3 = new System.Windows.Forms.Timer(components);
            timer4 = new System.Windows.Forms.Timer(components);
            txt17 = new System.Windows.Forms.TextBox();
            txtNS = new System.Windows.Forms.TextBox();
            tb_gheimatejoze = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            lbladr = new System.Windows.Forms.Label();
            tb_eshtrak = new System.Windows.Forms.TextBox();
            txtcureentanbar = new System.Windows.Forms.TextBox();
            lblSandogh = new System.Windows.Forms.Label();
            tb_prdakhti = new System.Windows.Forms.TextBox();
            tb_dat = new System.Windows.Forms.TextBox();
            tb_mande = new System.Windows.Forms.TextBox();
            lable_web_stut = new System.Windows.Forms.Label();
            cmb_pakhshnam = new System.Windows.Forms.ComboBox();
            tb_21 = new System.Windows.Forms.TextBox();
            tb_idcastanbar = new System.Windows.Forms.TextBox();
            tb_pricestut = new System.Windows.Forms.TextBox();
            tpl_new_main = new System.Windows.Forms.TableLayoutPanel();
            tpl_main_right = new System.Windows.Forms.TableLayoutPanel();
            tlpbutton = new System.Windows.Forms.TableLayoutPanel();
            tlp_texts = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            tlb_ghabelpardakht = new System.Windows.Forms.TableLayoutPanel();
            label9 = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            tlp_textup = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label13 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            tlp_keyboard_grids = new System.Windows.Forms.TableLayoutPanel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tpl_price_kala = new System.Windows.Forms.TableLayoutPanel();
            label22 = new System.Windows.Forms.Label();
            timer_chk_state_sync_prc = new System.Windows.Forms.Timer(components);
            timer_chk_state_sync_idcasttmp = new System.Windows.Forms.Timer(components);
            timer_disable_web_before = new System.Windows.Forms.Timer(components);
            timer_sync_prc_tafseal_user = new System.Windows.Forms.Timer(components);

            // Create controls
            this.bt_keyboard = new RoundedButton();
            this.bt_arrow_left = new RoundedButton();
            this.bt_haml = new RoundedButton();
            this.bt_ctrl = new RoundedButton();
            this.bt_takh = new RoundedButton();
            this.button5 = new RoundedButton();
            this.bt_fishes = new RoundedButton();
            this.bt_del = new RoundedButton();
            this.bt_calculator = new RoundedButton();
            this.bt_ch_price = new RoundedButton();
            this.bt_mamor_pakhsh = new RoundedButton();
            this.roundedButton1 = new RoundedButton();
            this.bt_pay = new RoundedButton();
            this.bt_pos = new RoundedButton();
            this.bt_print = new RoundedButton();
            this.bt_new_fish = new RoundedButton();
            this.bt_next = new RoundedButton();
            this.bt_before = new RoundedButton();
            this.hot_kala = new UserControl1();
            this.tb_mand = new roundedtextbox();
            this.lbl_tsh = new roundedtextbox();
            this.tb_mand_kol = new roundedtextbox();
            this.lbl_tsh_kol = new roundedtextbox();
            this.tb_mabpardakht = new roundedtextbox();
            this.tb_nam_pike = new roundedtextbox();
            this.txtSearch = new roundedtextbox();
            this.tb_secnam = new roundedtextbox();
            this.lblUser = new roundedtextbox();
            this.tb_factor = new roundedtextbox();
            this.tb_FishNo = new roundedtextbox();
            this.tb_jamefactor = new roundedtextbox();
            this.tb_takhfif = new roundedtextbox();
            this.sum_numb = new roundedtextbox();
            this.tb_type = new roundedtextbox();
            this.tb_av_ma = new roundedtextbox();
            this.tb_kol = new roundedtextbox();
            this.tb_hazinehaml = new roundedtextbox();
            this.dg_Allgoods = new Roundedgrid();
            this.dg_SelectedGoods = new Roundedgrid();
            this.keybord3451 = new keybord345();

            tpl_new_main.SuspendLayout();
            tpl_main_right.SuspendLayout();
            tlpbutton.SuspendLayout();
            tlp_texts.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tlb_ghabelpardakht.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tlp_textup.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tlp_keyboard_grids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tpl_price_kala.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dg_Allgoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dg_SelectedGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // timer_search_prc
            // 
            timer_search_prc.Tick += new System.EventHandler(timer1_Tick);
            // 
            // timer2
            // 
            timer2.Tick += new System.EventHandler(timer2_Tick);
            // 
            // timer3
            // 
            timer3.Enabled = true;
            timer3.Interval = 300000;
            timer3.Tick += new System.EventHandler(timer3_Tick);
            // 
            // timer4
            // 
            timer4.Enabled = true;
            timer4.Interval = 20000;
            timer4.Tick += new System.EventHandler(timer4_Tick);
            // 
            // txt17
            // 
            txt17.Enabled = false;
            txt17.Location = new System.Drawing.Point(45, 506);
            txt17.Name = "txt17";
            txt17.Size = new System.Drawing.Size(56, 20);
            txt17.TabIndex = 3;
            txt17.Visible = false;
            // 
            // txtNS
            // 
            txtNS.Location = new System.Drawing.Point(26, 122);
            txtNS.Name = "txtNS";
            txtNS.Size = new System.Drawing.Size(39, 20);
            txtNS.TabIndex = 6;
            txtNS.Visible = false;
            // 
            // tb_gheimatejoze
            // 
            tb_gheimatejoze.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            tb_gheimatejoze.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_gheimatejoze.Location = new System.Drawing.Point(177, 3);
            tb_gheimatejoze.Multiline = true;
            tb_gheimatejoze.Name = "tb_gheimatejoze";
            tb_gheimatejoze.ReadOnly = true;
            tb_gheimatejoze.Size = new System.Drawing.Size(114, 28);
            tb_gheimatejoze.TabIndex = 7;
            tb_gheimatejoze.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Dock = System.Windows.Forms.DockStyle.Fill;
            label16.Font = new System.Drawing.Font("IRANSansX", 9F);
            label16.Location = new System.Drawing.Point(3, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(94, 26);
            label16.TabIndex = 8;
            label16.Text = "تشحیص کل";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label16.Visible = false;
            // 
            // lbladr
            // 
            lbladr.AutoSize = true;
            lbladr.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            lbladr.Dock = System.Windows.Forms.DockStyle.Fill;
            lbladr.Font = new System.Drawing.Font("IRANSansX", 9F);
            lbladr.Location = new System.Drawing.Point(100, 25);
            lbladr.Name = "lbladr";
            lbladr.Size = new System.Drawing.Size(91, 25);
            lbladr.TabIndex = 10;
            lbladr.Text = "lbladr";
            lbladr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb_eshtrak
            // 
            tb_eshtrak.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            tb_eshtrak.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tb_eshtrak.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_eshtrak.Font = new System.Drawing.Font("IRANSansX", 9F);
            tb_eshtrak.Location = new System.Drawing.Point(197, 25);
            tb_eshtrak.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            tb_eshtrak.Multiline = true;
            tb_eshtrak.Name = "tb_eshtrak";
            tb_eshtrak.ReadOnly = true;
            tb_eshtrak.Size = new System.Drawing.Size(91, 25);
            tb_eshtrak.TabIndex = 11;
            tb_eshtrak.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtcureentanbar
            // 
            txtcureentanbar.Location = new System.Drawing.Point(11, 99);
            txtcureentanbar.Name = "txtcureentanbar";
            txtcureentanbar.Size = new System.Drawing.Size(41, 20);
            txtcureentanbar.TabIndex = 12;
            txtcureentanbar.Visible = false;
            // 
            // lblSandogh
            // 
            lblSandogh.AutoSize = true;
            lblSandogh.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            lblSandogh.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSandogh.Font = new System.Drawing.Font("IRANSansX", 9F);
            lblSandogh.Location = new System.Drawing.Point(294, 25);
            lblSandogh.Name = "lblSandogh";
            lblSandogh.Size = new System.Drawing.Size(94, 25);
            lblSandogh.TabIndex = 13;
            lblSandogh.Text = "lblsandogh";
            lblSandogh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_prdakhti
            // 
            tb_prdakhti.Location = new System.Drawing.Point(16, 33);
            tb_prdakhti.Name = "tb_prdakhti";
            tb_prdakhti.Size = new System.Drawing.Size(53, 20);
            tb_prdakhti.TabIndex = 14;
            tb_prdakhti.Visible = false;
            // 
            // tb_dat
            // 
            tb_dat.Location = new System.Drawing.Point(23, 342);
            tb_dat.Name = "tb_dat";
            tb_dat.Size = new System.Drawing.Size(40, 20);
            tb_dat.TabIndex = 15;
            tb_dat.Visible = false;
            // 
            // tb_mande
            // 
            tb_mande.Location = new System.Drawing.Point(45, 254);
            tb_mande.Name = "tb_mande";
            tb_mande.Size = new System.Drawing.Size(40, 20);
            tb_mande.TabIndex = 16;
            tb_mande.Visible = false;
            // 
            // lable_web_stut
            // 
            lable_web_stut.AccessibleDescription = "";
            lable_web_stut.AutoSize = true;
            lable_web_stut.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            lable_web_stut.Font = new System.Drawing.Font("IRANSansX", 9F);
            lable_web_stut.Location = new System.Drawing.Point(90, 298);
            lable_web_stut.Name = "lable_web_stut";
            lable_web_stut.Size = new System.Drawing.Size(20, 18);
            lable_web_stut.TabIndex = 54;
            lable_web_stut.Text = "----";
            lable_web_stut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lable_web_stut.Visible = false;
            // 
            // cmb_pakhshnam
            // 
            cmb_pakhshnam.FormattingEnabled = true;
            cmb_pakhshnam.Location = new System.Drawing.Point(23, 450);
            cmb_pakhshnam.Name = "cmb_pakhshnam";
            cmb_pakhshnam.Size = new System.Drawing.Size(46, 21);
            cmb_pakhshnam.TabIndex = 55;
            cmb_pakhshnam.Visible = false;
            // 
            // tb_21
            // 
            tb_21.Location = new System.Drawing.Point(20, 368);
            tb_21.Name = "tb_21";
            tb_21.Size = new System.Drawing.Size(40, 20);
            tb_21.TabIndex = 56;
            tb_21.Visible = false;
            // 
            // tb_idcastanbar
            // 
            tb_idcastanbar.Location = new System.Drawing.Point(16, 148);
            tb_idcastanbar.Name = "tb_idcastanbar";
            tb_idcastanbar.Size = new System.Drawing.Size(40, 20);
            tb_idcastanbar.TabIndex = 57;
            tb_idcastanbar.Visible = false;
            // 
            // tb_pricestut
            // 
            tb_pricestut.Location = new System.Drawing.Point(15, 59);
            tb_pricestut.Name = "tb_pricestut";
            tb_pricestut.Size = new System.Drawing.Size(40, 20);
            tb_pricestut.TabIndex = 58;
            tb_pricestut.Visible = false;
            // 
            // tpl_new_main
            // 
            tpl_new_main.ColumnCount = 2;
            tpl_new_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpl_new_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 404F));
            tpl_new_main.Controls.Add(tpl_main_right, 1, 0);
            tpl_new_main.Controls.Add(tlp_keyboard_grids, 0, 0);
            tpl_new_main.Dock = System.Windows.Forms.DockStyle.Fill;
            tpl_new_main.Location = new System.Drawing.Point(0, 0);
            tpl_new_main.Name = "tpl_new_main";
            tpl_new_main.RowCount = 1;
            tpl_new_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpl_new_main.Size = new System.Drawing.Size(784, 562);
            tpl_new_main.TabIndex = 59;
            // 
            // tpl_main_right
            // 
            tpl_main_right.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tpl_main_right.ColumnCount = 1;
            tpl_main_right.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpl_main_right.Controls.Add(tlpbutton, 0, 1);
            tpl_main_right.Controls.Add(hot_kala, 0, 0);
            tpl_main_right.Controls.Add(tlp_texts, 0, 2);
            tpl_main_right.Dock = System.Windows.Forms.DockStyle.Fill;
            tpl_main_right.Location = new System.Drawing.Point(380, 0);
            tpl_main_right.Margin = new System.Windows.Forms.Padding(0);
            tpl_main_right.Name = "tpl_main_right";
            tpl_main_right.RowCount = 3;
            tpl_main_right.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpl_main_right.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 186F));
            tpl_main_right.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 334F));
            tpl_main_right.Size = new System.Drawing.Size(404, 562);
            tpl_main_right.TabIndex = 0;
            // 
            // tlpbutton
            // 
            tlpbutton.BackColor = System.Drawing.Color.White;
            tlpbutton.ColumnCount = 6;
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            tlpbutton.Controls.Add(bt_keyboard, 0, 1);
            tlpbutton.Controls.Add(bt_arrow_left, 5, 1);
            tlpbutton.Controls.Add(bt_haml, 4, 1);
            tlpbutton.Controls.Add(bt_ctrl, 3, 0);
            tlpbutton.Controls.Add(bt_takh, 3, 1);
            tlpbutton.Controls.Add(button5, 2, 0);
            tlpbutton.Controls.Add(bt_fishes, 2, 1);
            tlpbutton.Controls.Add(bt_del, 0, 0);
            tlpbutton.Controls.Add(bt_calculator, 1, 1);
            tlpbutton.Controls.Add(bt_ch_price, 1, 0);
            tlpbutton.Controls.Add(bt_mamor_pakhsh, 4, 0);
            tlpbutton.Controls.Add(roundedButton1, 5, 0);
            tlpbutton.Controls.Add(bt_pay, 5, 2);
            tlpbutton.Controls.Add(bt_pos, 4, 2);
            tlpbutton.Controls.Add(bt_print, 3, 2);
            tlpbutton.Controls.Add(bt_new_fish, 2, 2);
            tlpbutton.Controls.Add(bt_next, 1, 2);
            tlpbutton.Controls.Add(bt_before, 0, 2);
            tlpbutton.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpbutton.Location = new System.Drawing.Point(1, 40);
            tlpbutton.Margin = new System.Windows.Forms.Padding(0);
            tlpbutton.Name = "tlpbutton";
            tlpbutton.Padding = new System.Windows.Forms.Padding(4);
            tlpbutton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            tlpbutton.RowCount = 3;
            tlpbutton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpbutton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpbutton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tlpbutton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpbutton.Size = new System.Drawing.Size(402, 186);
            tlpbutton.TabIndex = 0;
            // 
            // tlp_texts
            // 
            tlp_texts.BackColor = System.Drawing.Color.White;
            tlp_texts.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tlp_texts.ColumnCount = 1;
            tlp_texts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_texts.Controls.Add(tableLayoutPanel3, 0, 4);
            tlp_texts.Controls.Add(tlb_ghabelpardakht, 0, 1);
            tlp_texts.Controls.Add(tableLayoutPanel1, 0, 2);
            tlp_texts.Controls.Add(tlp_textup, 0, 0);
            tlp_texts.Controls.Add(tableLayoutPanel2, 0, 3);
            tlp_texts.Location = new System.Drawing.Point(1, 227);
            tlp_texts.Margin = new System.Windows.Forms.Padding(0);
            tlp_texts.Name = "tlp_texts";
            tlp_texts.Padding = new System.Windows.Forms.Padding(4);
            tlp_texts.RowCount = 5;
            tlp_texts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tlp_texts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            tlp_texts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tlp_texts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tlp_texts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tlp_texts.Size = new System.Drawing.Size(402, 334);
            tlp_texts.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(tb_mand, 3, 0);
            tableLayoutPanel3.Controls.Add(lbl_tsh, 2, 0);
            tableLayoutPanel3.Controls.Add(tb_mand_kol, 1, 0);
            tableLayoutPanel3.Controls.Add(lbl_tsh_kol, 0, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(8, 299);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(386, 27);
            tableLayoutPanel3.TabIndex = 4;
            // 
            // tlb_ghabelpardakht
            // 
            tlb_ghabelpardakht.ColumnCount = 2;
            tlb_ghabelpardakht.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlb_ghabelpardakht.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tlb_ghabelpardakht.Controls.Add(tb_mabpardakht, 0, 0);
            tlb_ghabelpardakht.Controls.Add(label9, 1, 0);
            tlb_ghabelpardakht.Dock = System.Windows.Forms.DockStyle.Fill;
            tlb_ghabelpardakht.Location = new System.Drawing.Point(5, 121);
            tlb_ghabelpardakht.Margin = new System.Windows.Forms.Padding(0);
            tlb_ghabelpardakht.Name = "tlb_ghabelpardakht";
            tlb_ghabelpardakht.RowCount = 1;
            tlb_ghabelpardakht.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlb_ghabelpardakht.Size = new System.Drawing.Size(392, 38);
            tlb_ghabelpardakht.TabIndex = 1;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Font = new System.Drawing.Font("IRANSansX", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.FromArgb(49, 118, 255);
            label9.Location = new System.Drawing.Point(285, 0);
            label9.Name = "label9";
            label9.Padding = new System.Windows.Forms.Padding(4);
            label9.Size = new System.Drawing.Size(104, 38);
            label9.TabIndex = 1;
            label9.Text = "قابل پرداخت";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.Controls.Add(tb_nam_pike, 0, 3);
            tableLayoutPanel1.Controls.Add(tb_eshtrak, 2, 1);
            tableLayoutPanel1.Controls.Add(txtSearch, 0, 1);
            tableLayoutPanel1.Controls.Add(lblSandogh, 3, 1);
            tableLayoutPanel1.Controls.Add(label10, 0, 0);
            tableLayoutPanel1.Controls.Add(label11, 3, 0);
            tableLayoutPanel1.Controls.Add(label12, 2, 0);
            tableLayoutPanel1.Controls.Add(label14, 3, 2);
            tableLayoutPanel1.Controls.Add(label15, 1, 2);
            tableLayoutPanel1.Controls.Add(tb_secnam, 3, 3);
            tableLayoutPanel1.Controls.Add(lblUser, 1, 3);
            tableLayoutPanel1.Controls.Add(label17, 0, 2);
            tableLayoutPanel1.Controls.Add(tb_factor, 2, 3);
            tableLayoutPanel1.Controls.Add(label20, 2, 2);
            tableLayoutPanel1.Controls.Add(lbladr, 1, 1);
            tableLayoutPanel1.Controls.Add(label21, 1, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(6, 160);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(391, 102);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Font = new System.Drawing.Font("IRANSansX", 9F);
            label10.Location = new System.Drawing.Point(3, 0);
            label10.Name = "label10";
            label10.Padding = new System.Windows.Forms.Padding(4);
            label10.Size = new System.Drawing.Size(91, 25);
            label10.TabIndex = 4;
            label10.Text = "جستجو";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Fill;
            label11.Font = new System.Drawing.Font("IRANSansX", 9F);
            label11.Location = new System.Drawing.Point(294, 0);
            label11.Name = "label11";
            label11.Padding = new System.Windows.Forms.Padding(4);
            label11.Size = new System.Drawing.Size(94, 25);
            label11.TabIndex = 5;
            label11.Text = "نام اشتراک";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.Font = new System.Drawing.Font("IRANSansX", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label12.Location = new System.Drawing.Point(197, 0);
            label12.Name = "label12";
            label12.Padding = new System.Windows.Forms.Padding(4);
            label12.Size = new System.Drawing.Size(91, 25);
            label12.TabIndex = 6;
            label12.Text = "کد حساب مشتری";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Dock = System.Windows.Forms.DockStyle.Fill;
            label14.Font = new System.Drawing.Font("IRANSansX", 9F);
            label14.Location = new System.Drawing.Point(294, 50);
            label14.Name = "label14";
            label14.Padding = new System.Windows.Forms.Padding(4);
            label14.Size = new System.Drawing.Size(94, 25);
            label14.TabIndex = 8;
            label14.Text = "نام دوم";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Dock = System.Windows.Forms.DockStyle.Fill;
            label15.Font = new System.Drawing.Font("IRANSansX", 9F);
            label15.Location = new System.Drawing.Point(100, 50);
            label15.Name = "label15";
            label15.Padding = new System.Windows.Forms.Padding(4);
            label15.Size = new System.Drawing.Size(91, 25);
            label15.TabIndex = 9;
            label15.Text = "نام کاربر";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Dock = System.Windows.Forms.DockStyle.Fill;
            label17.Font = new System.Drawing.Font("IRANSansX", 9F);
            label17.Location = new System.Drawing.Point(3, 50);
            label17.Name = "label17";
            label17.Padding = new System.Windows.Forms.Padding(4);
            label17.Size = new System.Drawing.Size(91, 25);
            label17.TabIndex = 18;
            label17.Text = "نام پیک";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Dock = System.Windows.Forms.DockStyle.Fill;
            label20.Font = new System.Drawing.Font("IRANSansX", 9F);
            label20.Location = new System.Drawing.Point(197, 50);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(91, 25);
            label20.TabIndex = 56;
            label20.Text = "شماره فاکتور";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Dock = System.Windows.Forms.DockStyle.Fill;
            label21.Font = new System.Drawing.Font("IRANSansX", 9F);
            label21.Location = new System.Drawing.Point(100, 0);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(91, 25);
            label21.TabIndex = 57;
            label21.Text = "آدرس";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlp_textup
            // 
            tlp_textup.ColumnCount = 4;
            tlp_textup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlp_textup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tlp_textup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlp_textup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            tlp_textup.Controls.Add(label1, 3, 0);
            tlp_textup.Controls.Add(label2, 3, 1);
            tlp_textup.Controls.Add(label3, 3, 2);
            tlp_textup.Controls.Add(label4, 3, 3);
            tlp_textup.Controls.Add(label5, 1, 0);
            tlp_textup.Controls.Add(label6, 1, 1);
            tlp_textup.Controls.Add(label7, 1, 2);
            tlp_textup.Controls.Add(label8, 1, 3);
            tlp_textup.Controls.Add(tb_FishNo, 2, 0);
            tlp_textup.Controls.Add(tb_jamefactor, 2, 1);
            tlp_textup.Controls.Add(tb_takhfif, 2, 2);
            tlp_textup.Controls.Add(sum_numb, 2, 3);
            tlp_textup.Controls.Add(tb_type, 0, 0);
            tlp_textup.Controls.Add(tb_av_ma, 0, 1);
            tlp_textup.Controls.Add(tb_kol, 0, 2);
            tlp_textup.Controls.Add(tb_hazinehaml, 0, 3);
            tlp_textup.Dock = System.Windows.Forms.DockStyle.Top;
            tlp_textup.Location = new System.Drawing.Point(5, 5);
            tlp_textup.Margin = new System.Windows.Forms.Padding(0);
            tlp_textup.Name = "tlp_textup";
            tlp_textup.RowCount = 4;
            tlp_textup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_textup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_textup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_textup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tlp_textup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlp_textup.Size = new System.Drawing.Size(392, 112);
            tlp_textup.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("IRANSansX", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.FromArgb(49, 118, 255);
            label1.Location = new System.Drawing.Point(283, 0);
            label1.Name = "label1";
            label1.Padding = new System.Windows.Forms.Padding(4);
            label1.Size = new System.Drawing.Size(106, 28);
            label1.TabIndex = 0;
            label1.Text = "فیش";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label2.Location = new System.Drawing.Point(283, 28);
            label2.Name = "label2";
            label2.Padding = new System.Windows.Forms.Padding(4);
            label2.Size = new System.Drawing.Size(106, 28);
            label2.TabIndex = 1;
            label2.Text = "جمع کالا";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label3.Location = new System.Drawing.Point(283, 56);
            label3.Name = "label3";
            label3.Padding = new System.Windows.Forms.Padding(4);
            label3.Size = new System.Drawing.Size(106, 28);
            label3.TabIndex = 2;
            label3.Text = "تخفیف";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label4.Location = new System.Drawing.Point(283, 84);
            label4.Name = "label4";
            label4.Padding = new System.Windows.Forms.Padding(4);
            label4.Size = new System.Drawing.Size(106, 28);
            label4.TabIndex = 3;
            label4.Text = "جمع تعداد";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label5.Location = new System.Drawing.Point(88, 0);
            label5.Name = "label5";
            label5.Padding = new System.Windows.Forms.Padding(4);
            label5.Size = new System.Drawing.Size(104, 28);
            label5.TabIndex = 4;
            label5.Text = "نوع فیش";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(88, 28);
            label6.Name = "label6";
            label6.Padding = new System.Windows.Forms.Padding(4);
            label6.Size = new System.Drawing.Size(104, 28);
            label6.TabIndex = 5;
            label6.Text = "مالیات";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label7.Location = new System.Drawing.Point(88, 56);
            label7.Name = "label7";
            label7.Padding = new System.Windows.Forms.Padding(4);
            label7.Size = new System.Drawing.Size(104, 28);
            label7.TabIndex = 6;
            label7.Text = "تخفیف مصرف کننده";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Font = new System.Drawing.Font("IRANSansX", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            label8.Location = new System.Drawing.Point(88, 84);
            label8.Name = "label8";
            label8.Padding = new System.Windows.Forms.Padding(4);
            label8.Size = new System.Drawing.Size(104, 28);
            label8.TabIndex = 7;
            label8.Text = "هزینه ارسال";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(label13, 3, 0);
            tableLayoutPanel2.Controls.Add(label18, 2, 0);
            tableLayoutPanel2.Controls.Add(label16, 0, 0);
            tableLayoutPanel2.Controls.Add(label19, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(8, 266);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(386, 26);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Dock = System.Windows.Forms.DockStyle.Fill;
            label13.Font = new System.Drawing.Font("IRANSansX", 9F);
            label13.Location = new System.Drawing.Point(296, 0);
            label13.Name = "label13";
            label13.Padding = new System.Windows.Forms.Padding(4);
            label13.Size = new System.Drawing.Size(87, 26);
            label13.TabIndex = 7;
            label13.Text = "مانده قبل";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Dock = System.Windows.Forms.DockStyle.Fill;
            label18.Font = new System.Drawing.Font("IRANSansX", 9F);
            label18.Location = new System.Drawing.Point(196, 0);
            label18.Name = "label18";
            label18.Padding = new System.Windows.Forms.Padding(4);
            label18.Size = new System.Drawing.Size(94, 26);
            label18.TabIndex = 8;
            label18.Text = "تشخیص";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Dock = System.Windows.Forms.DockStyle.Fill;
            label19.Font = new System.Drawing.Font("IRANSansX", 9F);
            label19.Location = new System.Drawing.Point(103, 0);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(87, 26);
            label19.TabIndex = 9;
            label19.Text = "مانده کل";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlp_keyboard_grids
            // 
            tlp_keyboard_grids.ColumnCount = 1;
            tlp_keyboard_grids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_keyboard_grids.Controls.Add(splitContainer1, 0, 0);
            tlp_keyboard_grids.Controls.Add(keybord3451, 0, 1);
            tlp_keyboard_grids.Controls.Add(tpl_price_kala, 0, 2);
            tlp_keyboard_grids.Dock = System.Windows.Forms.DockStyle.Fill;
            tlp_keyboard_grids.Location = new System.Drawing.Point(0, 0);
            tlp_keyboard_grids.Margin = new System.Windows.Forms.Padding(0);
            tlp_keyboard_grids.Name = "tlp_keyboard_grids";
            tlp_keyboard_grids.RowCount = 3;
            tlp_keyboard_grids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_keyboard_grids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tlp_keyboard_grids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlp_keyboard_grids.Size = new System.Drawing.Size(380, 562);
            tlp_keyboard_grids.TabIndex = 4;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(dg_Allgoods);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(dg_SelectedGoods);
            splitContainer1.Size = new System.Drawing.Size(380, 522);
            splitContainer1.SplitterDistance = 256;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 3;
            // 
            // tpl_price_kala
            // 
            tpl_price_kala.ColumnCount = 3;
            tpl_price_kala.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tpl_price_kala.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tpl_price_kala.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tpl_price_kala.Controls.Add(tb_gheimatejoze, 1, 0);
            tpl_price_kala.Controls.Add(label22, 2, 0);
            tpl_price_kala.Dock = System.Windows.Forms.DockStyle.Fill;
            tpl_price_kala.Location = new System.Drawing.Point(3, 525);
            tpl_price_kala.Name = "tpl_price_kala";
            tpl_price_kala.RowCount = 1;
            tpl_price_kala.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tpl_price_kala.Size = new System.Drawing.Size(374, 34);
            tpl_price_kala.TabIndex = 5;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Dock = System.Windows.Forms.DockStyle.Fill;
            label22.Font = new System.Drawing.Font("IRANSansX", 9F);
            label22.Location = new System.Drawing.Point(297, 0);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(74, 34);
            label22.TabIndex = 8;
            label22.Text = "قیمت جزء";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer_chk_state_sync_prc
            // 
            timer_chk_state_sync_prc.Interval = 10000;
            timer_chk_state_sync_prc.Tick += new System.EventHandler(timer_chk_state_sync_prc_Tick);
            // 
            // timer_chk_state_sync_idcasttmp
            // 
            timer_chk_state_sync_idcasttmp.Interval = 10000;
            timer_chk_state_sync_idcasttmp.Tick += new System.EventHandler(timer_chk_state_sync_idcasttmp_Tick);
            // 
            // timer_disable_web_before
            // 
            timer_disable_web_before.Enabled = true;
            timer_disable_web_before.Interval = 300000;
            timer_disable_web_before.Tick += new System.EventHandler(timer_disable_web_before_Tick);
            // 
            // timer_sync_prc_tafseal_user
            // 
            timer_sync_prc_tafseal_user.Tick += new System.EventHandler(timer_sync_prc_tafseal_user_Tick);
            // 
            // bt_keyboard
            // 
            this.bt_keyboard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_keyboard.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_keyboard.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__2_;
            this.bt_keyboard.BackgroundImageLayout = ImageLayout.Center;
            this.bt_keyboard.FlatStyle = FlatStyle.Flat;
            this.bt_keyboard.Location = new System.Drawing.Point(7, 66);
            this.bt_keyboard.Name = "bt_keyboard";
            this.bt_keyboard.Size = new System.Drawing.Size(59, 53);
            this.bt_keyboard.TabIndex = 1;
            this.bt_keyboard.UseVisualStyleBackColor = false;
            this.bt_keyboard.Click += new System.EventHandler(bt_keyboard_Click);
            // 
            // bt_arrow_left
            // 
            this.bt_arrow_left.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_arrow_left.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_arrow_left.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__7_;
            this.bt_arrow_left.BackgroundImageLayout = ImageLayout.Center;
            this.bt_arrow_left.FlatStyle = FlatStyle.Flat;
            this.bt_arrow_left.Location = new System.Drawing.Point(332, 66);
            this.bt_arrow_left.Name = "bt_arrow_left";
            this.bt_arrow_left.Size = new System.Drawing.Size(63, 53);
            this.bt_arrow_left.TabIndex = 12;
            this.bt_arrow_left.UseVisualStyleBackColor = false;
            this.bt_arrow_left.Click += new System.EventHandler(bt_arrow_left_Click);
            // 
            // bt_haml
            // 
            this.bt_haml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_haml.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_haml.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__10_;
            this.bt_haml.BackgroundImageLayout = ImageLayout.Center;
            this.bt_haml.FlatStyle = FlatStyle.Flat;
            this.bt_haml.Location = new System.Drawing.Point(267, 66);
            this.bt_haml.Name = "bt_haml";
            this.bt_haml.Size = new System.Drawing.Size(59, 53);
            this.bt_haml.TabIndex = 13;
            this.bt_haml.UseVisualStyleBackColor = false;
            this.bt_haml.Click += new System.EventHandler(bt_haml_Click);
            // 
            // bt_ctrl
            // 
            this.bt_ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_ctrl.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_ctrl.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__16_;
            this.bt_ctrl.BackgroundImageLayout = ImageLayout.Center;
            this.bt_ctrl.FlatStyle = FlatStyle.Flat;
            this.bt_ctrl.Location = new System.Drawing.Point(202, 7);
            this.bt_ctrl.Name = "bt_ctrl";
            this.bt_ctrl.Size = new System.Drawing.Size(59, 53);
            this.bt_ctrl.TabIndex = 8;
            this.bt_ctrl.UseVisualStyleBackColor = false;
            this.bt_ctrl.Click += new System.EventHandler(bt_ctrl_Click);
            // 
            // bt_takh
            // 
            this.bt_takh.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_takh.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_takh.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__9_;
            this.bt_takh.BackgroundImageLayout = ImageLayout.Center;
            this.bt_takh.FlatStyle = FlatStyle.Flat;
            this.bt_takh.Location = new System.Drawing.Point(202, 66);
            this.bt_takh.Name = "bt_takh";
            this.bt_takh.Size = new System.Drawing.Size(59, 53);
            this.bt_takh.TabIndex = 9;
            this.bt_takh.UseVisualStyleBackColor = false;
            this.bt_takh.Click += new System.EventHandler(bt_takh_Click);
            // 
            // button5
            // 
            this.button5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.button5.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.button5.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__5_;
            this.button5.BackgroundImageLayout = ImageLayout.Center;
            this.button5.FlatStyle = FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(137, 7);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(59, 53);
            this.button5.TabIndex = 4;
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(button5_Click);
            // 
            // bt_fishes
            // 
            this.bt_fishes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_fishes.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_fishes.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__8_;
            this.bt_fishes.BackgroundImageLayout = ImageLayout.Center;
            this.bt_fishes.FlatStyle = FlatStyle.Flat;
            this.bt_fishes.Location = new System.Drawing.Point(137, 66);
            this.bt_fishes.Name = "bt_fishes";
            this.bt_fishes.Size = new System.Drawing.Size(59, 53);
            this.bt_fishes.TabIndex = 5;
            this.bt_fishes.UseVisualStyleBackColor = false;
            this.bt_fishes.Click += new System.EventHandler(bt_fishes_Click);
            // 
            // bt_del
            // 
            this.bt_del.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_del.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_del.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83;
            this.bt_del.BackgroundImageLayout = ImageLayout.Center;
            this.bt_del.FlatStyle = FlatStyle.Flat;
            this.bt_del.Location = new System.Drawing.Point(7, 7);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(59, 53);
            this.bt_del.TabIndex = 0;
            this.bt_del.UseVisualStyleBackColor = false;
            this.bt_del.Click += new System.EventHandler(bt_del_Click);
            // 
            // bt_calculator
            // 
            this.bt_calculator.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_calculator.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_calculator.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__3_;
            this.bt_calculator.BackgroundImageLayout = ImageLayout.Center;
            this.bt_calculator.FlatStyle = FlatStyle.Flat;
            this.bt_calculator.Location = new System.Drawing.Point(72, 66);
            this.bt_calculator.Name = "bt_calculator";
            this.bt_calculator.Size = new System.Drawing.Size(59, 53);
            this.bt_calculator.TabIndex = 11;
            this.bt_calculator.UseVisualStyleBackColor = false;
            this.bt_calculator.Click += new System.EventHandler(bt_calculator_Click);
            // 
            // bt_ch_price
            // 
            this.bt_ch_price.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_ch_price.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_ch_price.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__4_;
            this.bt_ch_price.BackgroundImageLayout = ImageLayout.Center;
            this.bt_ch_price.FlatStyle = FlatStyle.Flat;
            this.bt_ch_price.Location = new System.Drawing.Point(72, 7);
            this.bt_ch_price.Name = "bt_ch_price";
            this.bt_ch_price.Size = new System.Drawing.Size(59, 53);
            this.bt_ch_price.TabIndex = 7;
            this.bt_ch_price.UseVisualStyleBackColor = false;
            this.bt_ch_price.Click += new System.EventHandler(bt_ch_price_Click);
            // 
            // bt_mamor_pakhsh
            // 
            this.bt_mamor_pakhsh.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__18_;
            this.bt_mamor_pakhsh.BackgroundImageLayout = ImageLayout.Center;
            this.bt_mamor_pakhsh.Dock = DockStyle.Fill;
            this.bt_mamor_pakhsh.Location = new System.Drawing.Point(267, 7);
            this.bt_mamor_pakhsh.Name = "bt_mamor_pakhsh";
            this.bt_mamor_pakhsh.Size = new System.Drawing.Size(59, 53);
            this.bt_mamor_pakhsh.TabIndex = 16;
            this.bt_mamor_pakhsh.Click += new System.EventHandler(bt_mamor_pakhsh_Click);
            // 
            // roundedButton1
            // 
            this.roundedButton1.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.roundedButton1.BackgroundImage = (System.Drawing.Image)resources.GetObject("roundedButton1.BackgroundImage");
            this.roundedButton1.BackgroundImageLayout = ImageLayout.Center;
            this.roundedButton1.FlatStyle = FlatStyle.Flat;
            this.roundedButton1.Location = new System.Drawing.Point(332, 7);
            this.roundedButton1.Name = "roundedButton1";
            this.roundedButton1.Size = new System.Drawing.Size(63, 53);
            this.roundedButton1.TabIndex = 15;
            this.roundedButton1.UseVisualStyleBackColor = false;
            this.roundedButton1.Click += new System.EventHandler(roundedButton1_Click);
            // 
            // bt_pay
            // 
            this.bt_pay.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_pay.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__15_;
            this.bt_pay.BackgroundImageLayout = ImageLayout.Center;
            this.bt_pay.Dock = DockStyle.Fill;
            this.bt_pay.FlatStyle = FlatStyle.Flat;
            this.bt_pay.Location = new System.Drawing.Point(332, 125);
            this.bt_pay.Name = "bt_pay";
            this.bt_pay.Size = new System.Drawing.Size(63, 54);
            this.bt_pay.TabIndex = 14;
            this.bt_pay.UseVisualStyleBackColor = false;
            this.bt_pay.Click += new System.EventHandler(bt_pay_Click);
            // 
            // bt_pos
            // 
            this.bt_pos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_pos.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_pos.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__14_;
            this.bt_pos.BackgroundImageLayout = ImageLayout.Center;
            this.bt_pos.FlatStyle = FlatStyle.Flat;
            this.bt_pos.Location = new System.Drawing.Point(267, 125);
            this.bt_pos.Name = "bt_pos";
            this.bt_pos.Size = new System.Drawing.Size(59, 54);
            this.bt_pos.TabIndex = 10;
            this.bt_pos.UseVisualStyleBackColor = false;
            this.bt_pos.Click += new System.EventHandler(bt_pos_Click);
            // 
            // bt_print
            // 
            this.bt_print.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_print.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_print.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__13_;
            this.bt_print.BackgroundImageLayout = ImageLayout.Center;
            this.bt_print.FlatStyle = FlatStyle.Flat;
            this.bt_print.Location = new System.Drawing.Point(202, 125);
            this.bt_print.Name = "bt_print";
            this.bt_print.Size = new System.Drawing.Size(59, 54);
            this.bt_print.TabIndex = 6;
            this.bt_print.UseVisualStyleBackColor = false;
            this.bt_print.Click += new System.EventHandler(bt_print_Click);
            // 
            // bt_new_fish
            // 
            this.bt_new_fish.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_new_fish.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_new_fish.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__12_;
            this.bt_new_fish.BackgroundImageLayout = ImageLayout.Center;
            this.bt_new_fish.FlatStyle = FlatStyle.Flat;
            this.bt_new_fish.Location = new System.Drawing.Point(137, 125);
            this.bt_new_fish.Name = "bt_new_fish";
            this.bt_new_fish.Size = new System.Drawing.Size(59, 54);
            this.bt_new_fish.TabIndex = 15;
            this.bt_new_fish.UseVisualStyleBackColor = false;
            this.bt_new_fish.Click += new System.EventHandler(bt_new_fish_Click);
            // 
            // bt_next
            // 
            this.bt_next.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_next.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_next.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__17_;
            this.bt_next.BackgroundImageLayout = ImageLayout.Center;
            this.bt_next.FlatStyle = FlatStyle.Flat;
            this.bt_next.Location = new System.Drawing.Point(72, 125);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(59, 54);
            this.bt_next.TabIndex = 2;
            this.bt_next.UseVisualStyleBackColor = false;
            this.bt_next.Click += new System.EventHandler(bt_next_Click);
            // 
            // bt_before
            // 
            this.bt_before.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bt_before.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.bt_before.BackgroundImage = (System.Drawing.Image)global::Sandough.Properties.Resources.Frame_83__11_;
            this.bt_before.BackgroundImageLayout = ImageLayout.Center;
            this.bt_before.FlatStyle = FlatStyle.Flat;
            this.bt_before.Location = new System.Drawing.Point(7, 125);
            this.bt_before.Name = "bt_before";
            this.bt_before.Size = new System.Drawing.Size(59, 54);
            this.bt_before.TabIndex = 3;
            this.bt_before.UseVisualStyleBackColor = false;
            this.bt_before.Click += new System.EventHandler(bt_before_Click);
            // 
            // hot_kala
            // 
            this.hot_kala.AutoScroll = true;
            this.hot_kala.BackColor = System.Drawing.SystemColors.Info;
            this.hot_kala.Dock = DockStyle.Fill;
            this.hot_kala.Location = new System.Drawing.Point(4, 4);
            this.hot_kala.Name = "hot_kala";
            this.hot_kala.Size = new System.Drawing.Size(396, 32);
            this.hot_kala.TabIndex = 2;
            // 
            // tb_mand
            // 
            this.tb_mand.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_mand.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_mand.Dock = DockStyle.Fill;
            this.tb_mand.Font = new System.Drawing.Font("IRANSansX", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tb_mand.Location = new System.Drawing.Point(293, 0);
            this.tb_mand.Margin = new System.Windows.Forms.Padding(0);
            this.tb_mand.Multiline = true;
            this.tb_mand.Name = "tb_mand";
            this.tb_mand.ReadOnly = true;
            this.tb_mand.Size = new System.Drawing.Size(93, 27);
            this.tb_mand.TabIndex = 12;
            this.tb_mand.Text = "0";
            this.tb_mand.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // lbl_tsh
            // 
            this.lbl_tsh.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.lbl_tsh.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.lbl_tsh.Dock = DockStyle.Fill;
            this.lbl_tsh.Font = new System.Drawing.Font("IRANSansX", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbl_tsh.Location = new System.Drawing.Point(193, 0);
            this.lbl_tsh.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_tsh.Multiline = true;
            this.lbl_tsh.Name = "lbl_tsh";
            this.lbl_tsh.ReadOnly = true;
            this.lbl_tsh.Size = new System.Drawing.Size(100, 27);
            this.lbl_tsh.TabIndex = 20;
            this.lbl_tsh.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_mand_kol
            // 
            this.tb_mand_kol.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_mand_kol.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_mand_kol.ButtonFont = new System.Drawing.Font("IRANSansX", 9F);
            this.tb_mand_kol.Dock = DockStyle.Fill;
            this.tb_mand_kol.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.tb_mand_kol.Location = new System.Drawing.Point(100, 0);
            this.tb_mand_kol.Margin = new System.Windows.Forms.Padding(0);
            this.tb_mand_kol.Multiline = true;
            this.tb_mand_kol.Name = "tb_mand_kol";
            this.tb_mand_kol.ReadOnly = true;
            this.tb_mand_kol.Size = new System.Drawing.Size(93, 27);
            this.tb_mand_kol.TabIndex = 21;
            this.tb_mand_kol.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // lbl_tsh_kol
            // 
            this.lbl_tsh_kol.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.lbl_tsh_kol.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.lbl_tsh_kol.ButtonFont = new System.Drawing.Font("IRANSansX", 9F);
            this.lbl_tsh_kol.Dock = DockStyle.Fill;
            this.lbl_tsh_kol.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.lbl_tsh_kol.Location = new System.Drawing.Point(0, 0);
            this.lbl_tsh_kol.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_tsh_kol.Multiline = true;
            this.lbl_tsh_kol.Name = "lbl_tsh_kol";
            this.lbl_tsh_kol.ReadOnly = true;
            this.lbl_tsh_kol.Size = new System.Drawing.Size(100, 27);
            this.lbl_tsh_kol.TabIndex = 22;
            this.lbl_tsh_kol.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_mabpardakht
            // 
            this.tb_mabpardakht.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_mabpardakht.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_mabpardakht.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_mabpardakht.Dock = DockStyle.Fill;
            this.tb_mabpardakht.Font = new System.Drawing.Font("IRANSansX", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_mabpardakht.Location = new System.Drawing.Point(4, 4);
            this.tb_mabpardakht.Margin = new System.Windows.Forms.Padding(4);
            this.tb_mabpardakht.Multiline = true;
            this.tb_mabpardakht.Name = "tb_mabpardakht";
            this.tb_mabpardakht.Size = new System.Drawing.Size(274, 30);
            this.tb_mabpardakht.TabIndex = 11;
            this.tb_mabpardakht.Text = "20,2154";
            this.tb_mabpardakht.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_nam_pike
            // 
            this.tb_nam_pike.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_nam_pike.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_nam_pike.Dock = DockStyle.Fill;
            this.tb_nam_pike.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.tb_nam_pike.Location = new System.Drawing.Point(0, 75);
            this.tb_nam_pike.Margin = new System.Windows.Forms.Padding(0);
            this.tb_nam_pike.Multiline = true;
            this.tb_nam_pike.Name = "tb_nam_pike";
            this.tb_nam_pike.ReadOnly = true;
            this.tb_nam_pike.Size = new System.Drawing.Size(97, 27);
            this.tb_nam_pike.TabIndex = 19;
            this.tb_nam_pike.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.txtSearch.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.txtSearch.Location = new System.Drawing.Point(1, 26);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(1);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.ReadOnly = true;
            this.txtSearch.Size = new System.Drawing.Size(95, 24);
            this.txtSearch.TabIndex = 11;
            this.txtSearch.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_secnam
            // 
            this.tb_secnam.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_secnam.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_secnam.Dock = DockStyle.Fill;
            this.tb_secnam.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.tb_secnam.Location = new System.Drawing.Point(291, 75);
            this.tb_secnam.Margin = new System.Windows.Forms.Padding(0);
            this.tb_secnam.Multiline = true;
            this.tb_secnam.Name = "tb_secnam";
            this.tb_secnam.Size = new System.Drawing.Size(100, 27);
            this.tb_secnam.TabIndex = 14;
            this.tb_secnam.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // lblUser
            // 
            this.lblUser.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.lblUser.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.lblUser.Dock = DockStyle.Fill;
            this.lblUser.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.lblUser.Location = new System.Drawing.Point(97, 75);
            this.lblUser.Margin = new System.Windows.Forms.Padding(0);
            this.lblUser.Multiline = true;
            this.lblUser.Name = "lblUser";
            this.lblUser.ReadOnly = true;
            this.lblUser.Size = new System.Drawing.Size(97, 27);
            this.lblUser.TabIndex = 15;
            this.lblUser.Text = "a";
            this.lblUser.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_factor
            // 
            this.tb_factor.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_factor.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_factor.ButtonFont = new System.Drawing.Font("IRANSansX", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tb_factor.Dock = DockStyle.Fill;
            this.tb_factor.Font = new System.Drawing.Font("IRANSansX", 9F);
            this.tb_factor.Location = new System.Drawing.Point(194, 75);
            this.tb_factor.Margin = new System.Windows.Forms.Padding(0);
            this.tb_factor.Multiline = true;
            this.tb_factor.Name = "tb_factor";
            this.tb_factor.ReadOnly = true;
            this.tb_factor.Size = new System.Drawing.Size(97, 27);
            this.tb_factor.TabIndex = 55;
            this.tb_factor.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_FishNo
            // 
            this.tb_FishNo.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_FishNo.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_FishNo.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_FishNo.Dock = DockStyle.Fill;
            this.tb_FishNo.Font = new System.Drawing.Font("IRANSansX", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_FishNo.ForeColor = System.Drawing.Color.FromArgb(49, 118, 255);
            this.tb_FishNo.Location = new System.Drawing.Point(199, 4);
            this.tb_FishNo.Margin = new System.Windows.Forms.Padding(4);
            this.tb_FishNo.Multiline = true;
            this.tb_FishNo.Name = "tb_FishNo";
            this.tb_FishNo.Size = new System.Drawing.Size(77, 20);
            this.tb_FishNo.TabIndex = 8;
            this.tb_FishNo.Text = "102";
            this.tb_FishNo.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_jamefactor
            // 
            this.tb_jamefactor.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_jamefactor.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_jamefactor.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_jamefactor.Dock = DockStyle.Fill;
            this.tb_jamefactor.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_jamefactor.Location = new System.Drawing.Point(199, 32);
            this.tb_jamefactor.Margin = new System.Windows.Forms.Padding(4);
            this.tb_jamefactor.Multiline = true;
            this.tb_jamefactor.Name = "tb_jamefactor";
            this.tb_jamefactor.Size = new System.Drawing.Size(77, 20);
            this.tb_jamefactor.TabIndex = 9;
            this.tb_jamefactor.Text = "10,000,000";
            this.tb_jamefactor.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_takhfif
            // 
            this.tb_takhfif.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_takhfif.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_takhfif.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_takhfif.Dock = DockStyle.Fill;
            this.tb_takhfif.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_takhfif.Location = new System.Drawing.Point(199, 60);
            this.tb_takhfif.Margin = new System.Windows.Forms.Padding(4);
            this.tb_takhfif.Multiline = true;
            this.tb_takhfif.Name = "tb_takhfif";
            this.tb_takhfif.Size = new System.Drawing.Size(77, 20);
            this.tb_takhfif.TabIndex = 10;
            this.tb_takhfif.Text = "20,2154";
            this.tb_takhfif.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // sum_numb
            // 
            this.sum_numb.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.sum_numb.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.sum_numb.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.sum_numb.Dock = DockStyle.Fill;
            this.sum_numb.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.sum_numb.Location = new System.Drawing.Point(199, 88);
            this.sum_numb.Margin = new System.Windows.Forms.Padding(4);
            this.sum_numb.Multiline = true;
            this.sum_numb.Name = "sum_numb";
            this.sum_numb.Size = new System.Drawing.Size(77, 20);
            this.sum_numb.TabIndex = 11;
            this.sum_numb.Text = "52411";
            this.sum_numb.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_type
            // 
            this.tb_type.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_type.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_type.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_type.Dock = DockStyle.Fill;
            this.tb_type.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_type.Location = new System.Drawing.Point(4, 4);
            this.tb_type.Margin = new System.Windows.Forms.Padding(4);
            this.tb_type.Multiline = true;
            this.tb_type.Name = "tb_type";
            this.tb_type.Size = new System.Drawing.Size(77, 20);
            this.tb_type.TabIndex = 12;
            this.tb_type.Text = "عادی";
            this.tb_type.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_av_ma
            // 
            this.tb_av_ma.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_av_ma.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_av_ma.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_av_ma.Dock = DockStyle.Fill;
            this.tb_av_ma.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_av_ma.Location = new System.Drawing.Point(4, 32);
            this.tb_av_ma.Margin = new System.Windows.Forms.Padding(4);
            this.tb_av_ma.Multiline = true;
            this.tb_av_ma.Name = "tb_av_ma";
            this.tb_av_ma.Size = new System.Drawing.Size(77, 20);
            this.tb_av_ma.TabIndex = 13;
            this.tb_av_ma.Text = "520,654";
            this.tb_av_ma.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_kol
            // 
            this.tb_kol.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_kol.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_kol.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_kol.Dock = DockStyle.Fill;
            this.tb_kol.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_kol.Location = new System.Drawing.Point(4, 60);
            this.tb_kol.Margin = new System.Windows.Forms.Padding(4);
            this.tb_kol.Multiline = true;
            this.tb_kol.Name = "tb_kol";
            this.tb_kol.Size = new System.Drawing.Size(77, 20);
            this.tb_kol.TabIndex = 14;
            this.tb_kol.Text = "678,544";
            this.tb_kol.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // tb_hazinehaml
            // 
            this.tb_hazinehaml.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.tb_hazinehaml.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.tb_hazinehaml.ButtonFont = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_hazinehaml.Dock = DockStyle.Fill;
            this.tb_hazinehaml.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            this.tb_hazinehaml.Location = new System.Drawing.Point(4, 88);
            this.tb_hazinehaml.Margin = new System.Windows.Forms.Padding(4);
            this.tb_hazinehaml.Multiline = true;
            this.tb_hazinehaml.Name = "tb_hazinehaml";
            this.tb_hazinehaml.Size = new System.Drawing.Size(77, 20);
            this.tb_hazinehaml.TabIndex = 15;
            this.tb_hazinehaml.Text = "76900";
            this.tb_hazinehaml.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            // 
            // dg_Allgoods
            // 
            this.dg_Allgoods.AllowColumnDrag = false;
            this.dg_Allgoods.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_Allgoods.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.dg_Allgoods.AlternatingRowFormatStyle.FontSize = 12F;
            this.dg_Allgoods.AlternatingRowFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dg_Allgoods.AutomaticSort = false;
            this.dg_Allgoods.ColumnAutoResize = true;
            dg_Allgoods_DesignTimeLayout.LayoutString = resources.GetString("dg_Allgoods_DesignTimeLayout.LayoutString");
            this.dg_Allgoods.DesignTimeLayout = dg_Allgoods_DesignTimeLayout;
            this.dg_Allgoods.Dock = DockStyle.Fill;
            this.dg_Allgoods.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_Allgoods.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.UseSelectedFormattingStyle;
            this.dg_Allgoods.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_Allgoods.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_Allgoods.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.dg_Allgoods.Font = new System.Drawing.Font("IRANSansX", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dg_Allgoods.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Single;
            this.dg_Allgoods.GroupByBoxVisible = false;
            this.dg_Allgoods.HeaderFormatStyle.Alpha = 1;
            this.dg_Allgoods.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dg_Allgoods.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.dg_Allgoods.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dg_Allgoods.Location = new System.Drawing.Point(0, 0);
            this.dg_Allgoods.Name = "dg_Allgoods";
            this.dg_Allgoods.RecordNavigator = true;
            this.dg_Allgoods.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_Allgoods.ScrollBars = Janus.Windows.GridEX.ScrollBars.Vertical;
            this.dg_Allgoods.ScrollBarWidth = 18;
            this.dg_Allgoods.SelectedFormatStyle.BackColor = System.Drawing.Color.PaleTurquoise;
            this.dg_Allgoods.SelectedFormatStyle.ForeColor = System.Drawing.Color.Navy;
            this.dg_Allgoods.Size = new System.Drawing.Size(380, 256);
            this.dg_Allgoods.TabIndex = 3;
            this.dg_Allgoods.ThemedAreas = (Janus.Windows.GridEX.ThemedArea)1009;
            this.dg_Allgoods.SelectionChanged += new System.EventHandler(dg_SelectedGoods_Click);
            this.dg_Allgoods.KeyDown += new System.Windows.Forms.KeyEventHandler(dg_Allgoods_KeyDown);
            this.dg_Allgoods.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dg_Allgoods_KeyPress);
            this.dg_Allgoods.KeyUp += new System.Windows.Forms.KeyEventHandler(dg_Allgoods_KeyUp);
            this.dg_Allgoods.Leave += new System.EventHandler(dg_Allgoods_Leave);
            this.dg_Allgoods.MouseClick += new System.Windows.Forms.MouseEventHandler(dg_Allgoods_MouseClick);
            // 
            // dg_SelectedGoods
            // 
            this.dg_SelectedGoods.BackColor = System.Drawing.SystemColors.Info;
            this.dg_SelectedGoods.ColumnAutoResize = true;
            dg_SelectedGoods_DesignTimeLayout.LayoutString = resources.GetString("dg_SelectedGoods_DesignTimeLayout.LayoutString");
            this.dg_SelectedGoods.DesignTimeLayout = dg_SelectedGoods_DesignTimeLayout;
            this.dg_SelectedGoods.Dock = DockStyle.Fill;
            this.dg_SelectedGoods.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_SelectedGoods.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.UseSelectedFormattingStyle;
            this.dg_SelectedGoods.Font = new System.Drawing.Font("IRANSansX", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dg_SelectedGoods.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Single;
            this.dg_SelectedGoods.GroupByBoxVisible = false;
            this.dg_SelectedGoods.HeaderFormatStyle.Alpha = 1;
            this.dg_SelectedGoods.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dg_SelectedGoods.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.dg_SelectedGoods.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dg_SelectedGoods.Location = new System.Drawing.Point(0, 0);
            this.dg_SelectedGoods.Name = "dg_SelectedGoods";
            this.dg_SelectedGoods.RecordNavigator = true;
            this.dg_SelectedGoods.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_SelectedGoods.RowFormatStyle.BackColor = System.Drawing.Color.Beige;
            this.dg_SelectedGoods.ScrollBars = Janus.Windows.GridEX.ScrollBars.Vertical;
            this.dg_SelectedGoods.ScrollBarWidth = 18;
            this.dg_SelectedGoods.SelectedFormatStyle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dg_SelectedGoods.SelectedFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 178);
            this.dg_SelectedGoods.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_SelectedGoods.Size = new System.Drawing.Size(380, 261);
            this.dg_SelectedGoods.TabIndex = 2;
            this.dg_SelectedGoods.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ColumnNavigation;
            this.dg_SelectedGoods.TableHeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dg_SelectedGoods.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.dg_SelectedGoods.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.dg_SelectedGoods.ThemedAreas = (Janus.Windows.GridEX.ThemedArea)1019;
            this.dg_SelectedGoods.Click += new System.EventHandler(dg_SelectedGoods_Click);
            this.dg_SelectedGoods.DoubleClick += new System.EventHandler(dg_SelectedGoods_DoubleClick);
            this.dg_SelectedGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(dg_SelectedGoods_KeyDown);
            this.dg_SelectedGoods.MouseClick += new System.Windows.Forms.MouseEventHandler(dg_SelectedGoods_MouseClick);
            // 
            // keybord3451
            // 
            this.keybord3451.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.keybord3451.Dock = DockStyle.Fill;
            this.keybord3451.Location = new System.Drawing.Point(0, 522);
            this.keybord3451.Margin = new System.Windows.Forms.Padding(0);
            this.keybord3451.Name = "keybord3451";
            this.keybord3451.Size = new System.Drawing.Size(380, 1);
            this.keybord3451.TabIndex = 4;
            // 
            // b1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(226, 230, 237);
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(tpl_new_main);
            this.Controls.Add(tb_mande);
            this.Controls.Add(tb_dat);
            this.Controls.Add(tb_prdakhti);
            this.Controls.Add(txtcureentanbar);
            this.Controls.Add(txtNS);
            this.Controls.Add(cmb_pakhshnam);
            this.Controls.Add(txt17);
            this.Controls.Add(lable_web_stut);
            this.Controls.Add(tb_idcastanbar);
            this.Controls.Add(tb_pricestut);
            this.Controls.Add(tb_21);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "b1";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "صبا";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(Form1_Load);
            this.Shown += new System.EventHandler(b1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(Form1_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(Form1_KeyUp);
            this.Resize += new System.EventHandler(Form1_Resize);
            tpl_new_main.ResumeLayout(false);
            tpl_main_right.ResumeLayout(false);
            tlpbutton.ResumeLayout(false);
            tlp_texts.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tlb_ghabelpardakht.ResumeLayout(false);
            tlb_ghabelpardakht.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tlp_textup.ResumeLayout(false);
            tlp_textup.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tlp_keyboard_grids.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tpl_price_kala.ResumeLayout(false);
            tpl_price_kala.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dg_Allgoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dg_SelectedGoods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
}
}
