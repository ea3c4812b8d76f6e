/*
 * A Windows form with a searchable grid above two entry panels. The first panel holds an amount, a
 * note and a button. The second holds a bank combo, an amount, a serial, a note and a button. Keys
 * typed while the grid has focus build a search string in sstr, which is wrapped in percent signs,
 * stored in cchar and passed to fill_textbox to rebind the grid, and Left arrow clears it. Load
 * runs the same query with an empty pattern, and Enter moves focus through each panel's fields in
 * order to its button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sandough.Forms
{
    public class sanad : Form
    {
        /// <summary>
        /// Search text built one key at a time; it is reset to empty on Load and on Left arrow.
        /// </summary>
        private string sstr;
        private System.ComponentModel.IContainer components;
        private Button bt_sabt_naghd;
        private Button bt_sabt_kart;
        public Janus.Windows.GridEX.GridEX dg_cast_sayer;
        private Label label1;
        private TextBox tb_mab_naghd;
        private Button bt_exit;
        private Panel panel1;
        private ComboBox cmb_bank;
        private Label label2;
        private Panel panel2;
        private TextBox tb_sh;
        private Label label3;
        private TextBox tb_yad_naghd;
        private Label label5;
        private TextBox tb_yad_bank;
        private Label label4;
        private TextBox tb_search_cast;
        /// <summary>
        /// addtext and block are set only just before an error is reported, as the message text and
        /// a numeric code passed to msg.ok.
        /// </summary>
        private string addtext;
        private int block;
        /// <summary>
        /// Never added to Controls; it only holds the current pattern, for example "%ab%".
        /// </summary>
        private TextBox cchar = new TextBox();
        private TextBox tb_mab_bank;
        private Label label6;

        public sanad()
        {
            this.InitializeComponent();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Queries with the pattern held in cchar after passing it through mainclass.uch, then
        /// binds the first returned table to the grid. It unbinds the grid when that table has no
        /// rows. Any exception is reported with code 175 and logged under this form's name.
        /// </summary>
        private void fill_textbox(string str_search)
        {
            try
            {
                DataSet dataSet = new DataSet();
                dataSet = mainclass.search(mainclass.uch(this.cchar.Text));
                this.dg_cast_sayer.DataSource = (object)dataSet.Tables[0];
                if (this.dg_cast_sayer.RowCount > 0)
                {
                    Convert.ToInt32(this.dg_cast_sayer.CurrentRow.Cells["id"].Value);
                    Convert.ToInt32(this.dg_cast_sayer.CurrentRow.Cells["id"].Value);
                }
                else
                    this.dg_cast_sayer.DataSource = (object)null;
            }
            catch (Exception ex)
            {
                this.addtext = "جستجوي متن وارد شده و تنظيم پارامترها";
                this.block = 175;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        private void dg_SelectedGoods_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter hands focus to the cash amount box; '\r' matches none of the ranges below,
                // so it is not added to the search.
                if (e.KeyChar == '\r')
                    this.tb_mab_naghd.Focus();
                // Accepted keys are ASCII letters, codes 128–254, codes 1515–1740, and codes 41–57
                // except '/', which covers ')' through '9'. Typing 'a' then '5' gives sstr "a5"
                // and pattern "%a5%". Failures here are reported with code 176.
                if (e.KeyChar >= 'A' && e.KeyChar <= 'Z' ||
                    e.KeyChar >= 'a' && e.KeyChar <= 'z' || e.KeyChar > '\x007F' &&
                    e.KeyChar < 'ÿ' || e.KeyChar > 1514 && e.KeyChar < 1741 ||
                    e.KeyChar > 39 && e.KeyChar < 58 && e.KeyChar != 47)
                {
                    this.sstr = this.sstr + (object)e.KeyChar;
                    this.tb_search_cast.Text = this.sstr;
                    this.cchar.Text = "%" + this.sstr + "%";
                    this.fill_textbox(this.cchar.Text);
                }
            }
            catch (Exception ex)
            {
                this.addtext = "اضافه كردن حرف وارد شده به متغيير اس اس تي ار  و انجام جستجو";
                this.block = 176;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }

        private void sanad_Load(object sender, EventArgs e)
        {
            s.frm_load(this);
            this.sstr = "";
            this.cchar.Text = "%%";
            this.fill_textbox(this.cchar.Text);
        }

        /// <summary>
        /// Only Left arrow acts: it clears the typed text and reruns the search with "%%", the same
        /// pattern Load uses.
        /// </summary>
        private void dg_cast_sayer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Left)
                return;
            this.sstr = "";
            this.cchar.Text = "%%";
            this.tb_search_cast.Text = "";
            this.fill_textbox(this.cchar.Text);
        }

        private void tb_mab_naghd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.tb_yad_naghd.Focus();
        }

        private void tb_yad_naghd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.bt_sabt_naghd.Focus();
        }

        /// <summary>
        /// The bank panel's Enter chain runs cmb_bank, tb_mab_bank, tb_sh, tb_yad_bank, then
        /// bt_sabt_kart; the handlers below appear out of that order.
        /// </summary>
        private void cmb_bank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.tb_mab_bank.Focus();
        }

        private void tb_sh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.tb_yad_bank.Focus();
        }

        private void tb_yad_bank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.bt_sabt_kart.Focus();
        }

        private void tb_mab_bank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            this.tb_sh.Focus();
        }

        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's columns come from a resource layout string, and its KeyDown and KeyPress
        /// events drive the search. tb_search_cast is read-only and skipped by Tab, so it serves
        /// only to show sstr.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout layout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sanad));
            this.bt_sabt_naghd = new Button();
            this.bt_sabt_kart = new Button();
            this.dg_cast_sayer = new Janus.Windows.GridEX.GridEX();
            this.label1 = new Label();
            this.tb_mab_naghd = new TextBox();
            this.bt_exit = new Button();
            this.panel1 = new Panel();
            this.cmb_bank = new ComboBox();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.tb_sh = new TextBox();
            this.label3 = new Label();
            this.tb_yad_bank = new TextBox();
            this.label4 = new Label();
            this.tb_yad_naghd = new TextBox();
            this.label5 = new Label();
            this.tb_search_cast = new TextBox();
            this.tb_mab_bank = new TextBox();
            this.label6 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast_sayer)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.bt_sabt_naghd.Font = new Font("Tahoma", 9f,
                FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.bt_sabt_naghd.Location = new Point(14, 35);
            this.bt_sabt_naghd.Name = "bt_sabt_naghd";
            this.bt_sabt_naghd.Size = new Size(75, 23);
            this.bt_sabt_naghd.TabIndex = 2;
            this.bt_sabt_naghd.Text = "ثبت";
            this.bt_sabt_naghd.UseVisualStyleBackColor = true;
            this.bt_sabt_kart.Font = new Font("Tahoma", 8.25f,
                FontStyle.Regular, GraphicsUnit.Point, (byte)178);
            this.bt_sabt_kart.Location = new Point(14, 45);
            this.bt_sabt_kart.Name = "bt_sabt_kart";
            this.bt_sabt_kart.Size = new Size(75, 23);
            this.bt_sabt_kart.TabIndex = 4;
            this.bt_sabt_kart.Text = "ثبت";
            this.bt_sabt_kart.UseVisualStyleBackColor = true;
            this.dg_cast_sayer.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_cast_sayer.AlternatingRowFormatStyle.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.dg_cast_sayer.AlternatingRowFormatStyle.FontSize = 10f;
            this.dg_cast_sayer.AutomaticSort = false;
            this.dg_cast_sayer.BackColor = Color.White;
            layout.LayoutString = resources.GetString("dg_cast_sayer_DesignTimeLayout.LayoutString");
            this.dg_cast_sayer.DesignTimeLayout = layout;
            this.dg_cast_sayer.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.ControlEnter;
            this.dg_cast_sayer.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.HighlightActive;
            this.dg_cast_sayer.Font = new Font("Microsoft Sans Serif", 9.75f,
                FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.dg_cast_sayer.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_cast_sayer.GroupByBoxVisible = false;
            this.dg_cast_sayer.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.OnTextChanging;
            this.dg_cast_sayer.Location = new Point(12, 3);
            this.dg_cast_sayer.Margin = new Padding(3, 4, 3, 4);
            this.dg_cast_sayer.Name = "dg_cast_sayer";
            this.dg_cast_sayer.RecordNavigator = true;
            this.dg_cast_sayer.RightToLeft = RightToLeft.Yes;
            this.dg_cast_sayer.RowFormatStyle.BackColor = Color.Empty;
            this.dg_cast_sayer.Size = new Size(685, 229);
            this.dg_cast_sayer.TabIndex = 0;
            this.dg_cast_sayer.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextCell;
            this.dg_cast_sayer.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dg_cast_sayer.KeyDown += new KeyEventHandler(this.dg_cast_sayer_KeyDown);
            this.dg_cast_sayer.KeyPress += new KeyPressEventHandler(this.dg_SelectedGoods_KeyPress);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label1.Location = new Point(640, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "نقدی:";
            this.tb_mab_naghd.Location = new Point(474, 11);
            this.tb_mab_naghd.Name = "tb_mab_naghd";
            this.tb_mab_naghd.Size = new Size(145, 20);
            this.tb_mab_naghd.TabIndex = 0;
            this.tb_mab_naghd.KeyPress += new KeyPressEventHandler(this.tb_mab_naghd_KeyPress);
            this.bt_exit.Font = new Font("Tahoma", 8.25f,
                FontStyle.Regular, GraphicsUnit.Point, (byte)178);
            this.bt_exit.Location = new Point(26, 431);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new Size(75, 23);
            this.bt_exit.TabIndex = 3;
            this.bt_exit.Text = "خروج";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new EventHandler(this.button3_Click);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tb_yad_naghd);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.tb_mab_naghd);
            this.panel1.Controls.Add(this.bt_sabt_naghd);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 238);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(685, 77);
            this.panel1.TabIndex = 1;
            this.cmb_bank.FormattingEnabled = true;
            this.cmb_bank.Location = new Point(462, 12);
            this.cmb_bank.Name = "cmb_bank";
            this.cmb_bank.Size = new Size(158, 21);
            this.cmb_bank.TabIndex = 0;
            this.cmb_bank.KeyPress += new KeyPressEventHandler(this.cmb_bank_KeyPress);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label2.Location = new Point(644, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(33, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "بانک:";
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tb_mab_bank);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.tb_yad_bank);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tb_sh);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cmb_bank);
            this.panel2.Controls.Add(this.bt_sabt_kart);
            this.panel2.Location = new Point(12, 332);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(684, 79);
            this.panel2.TabIndex = 2;
            this.tb_sh.Location = new Point(127, 12);
            this.tb_sh.Name = "tb_sh";
            this.tb_sh.Size = new Size(91, 20);
            this.tb_sh.TabIndex = 2;
            this.tb_sh.KeyPress += new KeyPressEventHandler(this.tb_sh_KeyPress);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label3.Location = new Point(224, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(43, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "سریال:";
            this.tb_yad_bank.Location = new Point(126, 47);
            this.tb_yad_bank.Name = "tb_yad_bank";
            this.tb_yad_bank.Size = new Size(493, 20);
            this.tb_yad_bank.TabIndex = 3;
            this.tb_yad_bank.KeyPress += new KeyPressEventHandler(this.tb_yad_bank_KeyPress);
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label4.Location = new Point(627, 48);
            this.label4.Name = "label4";
            this.label4.Size = new Size(50, 14);
            this.label4.TabIndex = 12;
            this.label4.Text = "یاداشت:";
            this.tb_yad_naghd.Location = new Point(126, 37);
            this.tb_yad_naghd.Name = "tb_yad_naghd";
            this.tb_yad_naghd.Size = new Size(493, 20);
            this.tb_yad_naghd.TabIndex = 1;
            this.tb_yad_naghd.KeyPress += new KeyPressEventHandler(this.tb_yad_naghd_KeyPress);
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label5.Location = new Point(627, 38);
            this.label5.Name = "label5";
            this.label5.Size = new Size(50, 14);
            this.label5.TabIndex = 14;
            this.label5.Text = "یاداشت:";
            this.tb_search_cast.Location = new Point(119, 433);
            this.tb_search_cast.Name = "tb_search_cast";
            this.tb_search_cast.ReadOnly = true;
            this.tb_search_cast.Size = new Size(145, 20);
            this.tb_search_cast.TabIndex = 14;
            this.tb_search_cast.TabStop = false;
            this.tb_mab_bank.Location = new Point(273, 12);
            this.tb_mab_bank.Name = "tb_mab_bank";
            this.tb_mab_bank.Size = new Size(121, 20);
            this.tb_mab_bank.TabIndex = 1;
            this.tb_mab_bank.KeyPress += new KeyPressEventHandler(this.tb_mab_bank_KeyPress);
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Tahoma", 9f, FontStyle.Regular,
                GraphicsUnit.Point, (byte)0);
            this.label6.Location = new Point(404, 15);
            this.label6.Name = "label6";
            this.label6.Size = new Size(32, 14);
            this.label6.TabIndex = 14;
            this.label6.Text = "مبلغ:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 462);
            this.Controls.Add(this.tb_search_cast);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.dg_cast_sayer);
            this.Name = "sanad";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "سایر دریافتها";
            this.Load += new EventHandler(this.sanad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast_sayer)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
