namespace Sandough.Forms
{
    partial class paytmp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout dg_pay_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(paytmp));
            Janus.Windows.GridEX.GridEXLayout dg_bon_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button19 = new System.Windows.Forms.Button();
            this.cb_idsaz = new System.Windows.Forms.ComboBox();
            this.tb_salbon = new System.Windows.Forms.TextBox();
            this.tb_paybon = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_idcast = new System.Windows.Forms.TextBox();
            this.tb_mande = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_jamefactor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button20 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.dg_pay = new Janus.Windows.GridEX.GridEX();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button18 = new System.Windows.Forms.Button();
            this.tb_takh = new System.Windows.Forms.TextBox();
            this.tb_paynaghd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_takhkala = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button17 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cb_idbank = new System.Windows.Forms.ComboBox();
            this.tb_paybank = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.tb_takh_factor = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_mandefactor = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tb_prdakhti = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dg_bon = new Janus.Windows.GridEX.GridEX();
            this.tb_mand_kol = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_tsh_kol = new System.Windows.Forms.Label();
            this.tb_monybag = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.button23 = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_pay)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_bon)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button19);
            this.groupBox3.Controls.Add(this.cb_idsaz);
            this.groupBox3.Controls.Add(this.tb_salbon);
            this.groupBox3.Controls.Add(this.tb_paybon);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox3.Location = new System.Drawing.Point(471, 205);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(305, 105);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "";
            this.groupBox3.Text = "F12";
            // 
            // button19
            // 
            this.button19.ForeColor = System.Drawing.Color.Black;
            this.button19.Location = new System.Drawing.Point(6, 19);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(71, 50);
            this.button19.TabIndex = 3;
            this.button19.Text = "ثبت";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            this.button19.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button19_KeyDown);
            // 
            // cb_idsaz
            // 
            this.cb_idsaz.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cb_idsaz.FormattingEnabled = true;
            this.cb_idsaz.Location = new System.Drawing.Point(94, 51);
            this.cb_idsaz.Name = "cb_idsaz";
            this.cb_idsaz.Size = new System.Drawing.Size(129, 24);
            this.cb_idsaz.TabIndex = 1;
            this.cb_idsaz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_idsaz_KeyDown);
            // 
            // tb_salbon
            // 
            this.tb_salbon.Location = new System.Drawing.Point(94, 80);
            this.tb_salbon.Name = "tb_salbon";
            this.tb_salbon.Size = new System.Drawing.Size(129, 22);
            this.tb_salbon.TabIndex = 2;
            this.tb_salbon.Enter += new System.EventHandler(this.tb_salbon_Enter);
            this.tb_salbon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_salbon_KeyDown);
            this.tb_salbon.Leave += new System.EventHandler(this.tb_salbon_Leave);
            // 
            // tb_paybon
            // 
            this.tb_paybon.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_paybon.Location = new System.Drawing.Point(94, 15);
            this.tb_paybon.MaxLength = 15;
            this.tb_paybon.Name = "tb_paybon";
            this.tb_paybon.Size = new System.Drawing.Size(129, 33);
            this.tb_paybon.TabIndex = 0;
            this.tb_paybon.Enter += new System.EventHandler(this.tb_paybon_Enter);
            this.tb_paybon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_paybon_KeyDown);
            this.tb_paybon.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_paybon_KeyUp);
            this.tb_paybon.Leave += new System.EventHandler(this.tb_paybon_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(254, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 14);
            this.label8.TabIndex = 11;
            this.label8.Text = "بارکد:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(248, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 14);
            this.label7.TabIndex = 10;
            this.label7.Text = "نوع بن:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(244, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 14);
            this.label6.TabIndex = 9;
            this.label6.Text = "مبلغ بن:";
            // 
            // tb_idcast
            // 
            this.tb_idcast.Location = new System.Drawing.Point(470, 323);
            this.tb_idcast.Name = "tb_idcast";
            this.tb_idcast.Size = new System.Drawing.Size(23, 22);
            this.tb_idcast.TabIndex = 16;
            this.tb_idcast.Visible = false;
            // 
            // tb_mande
            // 
            this.tb_mande.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_mande.Location = new System.Drawing.Point(59, 9);
            this.tb_mande.Name = "tb_mande";
            this.tb_mande.ReadOnly = true;
            this.tb_mande.Size = new System.Drawing.Size(139, 30);
            this.tb_mande.TabIndex = 1;
            this.tb_mande.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label1.Location = new System.Drawing.Point(397, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "جمع فاكتور:";
            // 
            // tb_jamefactor
            // 
            this.tb_jamefactor.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_jamefactor.Location = new System.Drawing.Point(252, 9);
            this.tb_jamefactor.Name = "tb_jamefactor";
            this.tb_jamefactor.ReadOnly = true;
            this.tb_jamefactor.Size = new System.Drawing.Size(139, 30);
            this.tb_jamefactor.TabIndex = 0;
            this.tb_jamefactor.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label2.Location = new System.Drawing.Point(204, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "مانده:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.button20);
            this.panel2.Controls.Add(this.button16);
            this.panel2.Controls.Add(this.button15);
            this.panel2.Controls.Add(this.button14);
            this.panel2.Controls.Add(this.button13);
            this.panel2.Controls.Add(this.button12);
            this.panel2.Controls.Add(this.button10);
            this.panel2.Controls.Add(this.button9);
            this.panel2.Controls.Add(this.button8);
            this.panel2.Controls.Add(this.button7);
            this.panel2.Controls.Add(this.button6);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button11);
            this.panel2.Location = new System.Drawing.Point(510, 316);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(266, 239);
            this.panel2.TabIndex = 3;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // button20
            // 
            this.button20.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button20.ForeColor = System.Drawing.Color.DeepPink;
            this.button20.Location = new System.Drawing.Point(3, 177);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(60, 51);
            this.button20.TabIndex = 3;
            this.button20.TabStop = false;
            this.button20.Text = "حذف";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // button16
            // 
            this.button16.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button16.ForeColor = System.Drawing.Color.DeepPink;
            this.button16.Location = new System.Drawing.Point(3, 7);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(60, 49);
            this.button16.TabIndex = 0;
            this.button16.TabStop = false;
            this.button16.Text = "کامل نقد F2";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            this.button16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button16_KeyDown);
            // 
            // button15
            // 
            this.button15.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button15.ForeColor = System.Drawing.Color.DeepPink;
            this.button15.Location = new System.Drawing.Point(3, 62);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(60, 52);
            this.button15.TabIndex = 1;
            this.button15.TabStop = false;
            this.button15.Text = "کامل کارتF3";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button14
            // 
            this.button14.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button14.ForeColor = System.Drawing.Color.DeepPink;
            this.button14.Location = new System.Drawing.Point(3, 120);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(60, 51);
            this.button14.TabIndex = 2;
            this.button14.TabStop = false;
            this.button14.Text = "کامل مانده F4";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(201, 177);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(60, 51);
            this.button13.TabIndex = 15;
            this.button13.TabStop = false;
            this.button13.Text = "back";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(135, 177);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(60, 51);
            this.button12.TabIndex = 14;
            this.button12.TabStop = false;
            this.button12.Text = "Enter";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button10
            // 
            this.button10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button10.Location = new System.Drawing.Point(201, 6);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(60, 49);
            this.button10.TabIndex = 13;
            this.button10.TabStop = false;
            this.button10.Text = "9";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button9.Location = new System.Drawing.Point(135, 6);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(60, 49);
            this.button9.TabIndex = 12;
            this.button9.TabStop = false;
            this.button9.Text = "8";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button8.Location = new System.Drawing.Point(69, 6);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(60, 49);
            this.button8.TabIndex = 11;
            this.button8.TabStop = false;
            this.button8.Text = "7";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button8.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.button8_ChangeUICues);
            // 
            // button7
            // 
            this.button7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button7.Location = new System.Drawing.Point(201, 61);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(60, 52);
            this.button7.TabIndex = 10;
            this.button7.TabStop = false;
            this.button7.Text = "6";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button6.Location = new System.Drawing.Point(135, 61);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(60, 52);
            this.button6.TabIndex = 9;
            this.button6.TabStop = false;
            this.button6.Text = "5";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button5.Location = new System.Drawing.Point(69, 61);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(60, 52);
            this.button5.TabIndex = 8;
            this.button5.TabStop = false;
            this.button5.Text = "4";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button4.Location = new System.Drawing.Point(201, 119);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(60, 51);
            this.button4.TabIndex = 7;
            this.button4.TabStop = false;
            this.button4.Text = "3";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button3.Location = new System.Drawing.Point(135, 119);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(60, 51);
            this.button3.TabIndex = 6;
            this.button3.TabStop = false;
            this.button3.Text = "2";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button2.Location = new System.Drawing.Point(69, 119);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 51);
            this.button2.TabIndex = 5;
            this.button2.TabStop = false;
            this.button2.Text = "1";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button11
            // 
            this.button11.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button11.Location = new System.Drawing.Point(69, 177);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(60, 51);
            this.button11.TabIndex = 4;
            this.button11.TabStop = false;
            this.button11.Text = "0";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // dg_pay
            // 
            this.dg_pay.AllowColumnDrag = false;
            this.dg_pay.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_pay.AlternatingColors = true;
            this.dg_pay.AlternatingRowFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dg_pay.AlternatingRowFormatStyle.FontSize = 12F;
            this.dg_pay.ColumnAutoResize = true;
            dg_pay_DesignTimeLayout.LayoutString = resources.GetString("dg_pay_DesignTimeLayout.LayoutString");
            this.dg_pay.DesignTimeLayout = dg_pay_DesignTimeLayout;
            this.dg_pay.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_pay.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_pay.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_pay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_pay.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_pay.GroupByBoxVisible = false;
            this.dg_pay.Location = new System.Drawing.Point(6, 22);
            this.dg_pay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dg_pay.Name = "dg_pay";
            this.dg_pay.RecordNavigator = true;
            this.dg_pay.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_pay.Size = new System.Drawing.Size(441, 162);
            this.dg_pay.TabIndex = 4;
            this.dg_pay.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.dg_pay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_pay_KeyDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.button18);
            this.groupBox2.Controls.Add(this.tb_takh);
            this.groupBox2.Controls.Add(this.tb_paynaghd);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox2.Location = new System.Drawing.Point(471, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(305, 96);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "";
            this.groupBox2.Text = "F10";
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.textBox2.ForeColor = System.Drawing.Color.Silver;
            this.textBox2.Location = new System.Drawing.Point(94, 54);
            this.textBox2.MaxLength = 15;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(42, 33);
            this.textBox2.TabIndex = 6;
            this.textBox2.Text = "%";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            this.textBox2.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // button18
            // 
            this.button18.ForeColor = System.Drawing.Color.Black;
            this.button18.Location = new System.Drawing.Point(6, 24);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(71, 46);
            this.button18.TabIndex = 2;
            this.button18.Text = "ثبت";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // tb_takh
            // 
            this.tb_takh.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_takh.Location = new System.Drawing.Point(142, 54);
            this.tb_takh.MaxLength = 15;
            this.tb_takh.Name = "tb_takh";
            this.tb_takh.Size = new System.Drawing.Size(82, 33);
            this.tb_takh.TabIndex = 1;
            this.tb_takh.Enter += new System.EventHandler(this.tb_takh_Enter);
            this.tb_takh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_takh_KeyDown);
            this.tb_takh.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_takh_KeyUp);
            this.tb_takh.Leave += new System.EventHandler(this.tb_takh_Leave);
            // 
            // tb_paynaghd
            // 
            this.tb_paynaghd.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_paynaghd.Location = new System.Drawing.Point(94, 13);
            this.tb_paynaghd.MaxLength = 15;
            this.tb_paynaghd.Name = "tb_paynaghd";
            this.tb_paynaghd.Size = new System.Drawing.Size(130, 33);
            this.tb_paynaghd.TabIndex = 0;
            this.tb_paynaghd.TextChanged += new System.EventHandler(this.tb_paynaghd_TextChanged);
            this.tb_paynaghd.Enter += new System.EventHandler(this.tb_paynaghd_Enter);
            this.tb_paynaghd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_paynaghd_KeyDown);
            this.tb_paynaghd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_paynaghd_KeyUp);
            this.tb_paynaghd.Leave += new System.EventHandler(this.tb_paynaghd_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(253, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "نقدي:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(248, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 14);
            this.label4.TabIndex = 5;
            this.label4.Text = "تخفيف:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label5.Location = new System.Drawing.Point(328, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "اين فاكتور مانده دارد:";
            // 
            // tb_takhkala
            // 
            this.tb_takhkala.Enabled = false;
            this.tb_takhkala.Location = new System.Drawing.Point(252, 43);
            this.tb_takhkala.Name = "tb_takhkala";
            this.tb_takhkala.Size = new System.Drawing.Size(139, 22);
            this.tb_takhkala.TabIndex = 15;
            this.tb_takhkala.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button17);
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.cb_idbank);
            this.groupBox4.Controls.Add(this.tb_paybank);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox4.Location = new System.Drawing.Point(470, 104);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(305, 95);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "";
            this.groupBox4.Text = "F11";
            // 
            // button17
            // 
            this.button17.ForeColor = System.Drawing.Color.Black;
            this.button17.Location = new System.Drawing.Point(6, 15);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(71, 28);
            this.button17.TabIndex = 3;
            this.button17.Text = "ثبت";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click_1);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(6, 49);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(71, 39);
            this.button1.TabIndex = 2;
            this.button1.Text = "ارسال_ F6";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Enter += new System.EventHandler(this.button1_Enter);
            // 
            // cb_idbank
            // 
            this.cb_idbank.DropDownWidth = 200;
            this.cb_idbank.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cb_idbank.FormattingEnabled = true;
            this.cb_idbank.Location = new System.Drawing.Point(94, 15);
            this.cb_idbank.Name = "cb_idbank";
            this.cb_idbank.Size = new System.Drawing.Size(119, 31);
            this.cb_idbank.TabIndex = 0;
            this.cb_idbank.SelectedIndexChanged += new System.EventHandler(this.cb_idbank_SelectedIndexChanged);
            this.cb_idbank.SelectionChangeCommitted += new System.EventHandler(this.cb_idbank_SelectionChangeCommitted);
            this.cb_idbank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_idbank_KeyDown);
            // 
            // tb_paybank
            // 
            this.tb_paybank.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_paybank.Location = new System.Drawing.Point(94, 58);
            this.tb_paybank.MaxLength = 15;
            this.tb_paybank.Name = "tb_paybank";
            this.tb_paybank.Size = new System.Drawing.Size(120, 30);
            this.tb_paybank.TabIndex = 1;
            this.tb_paybank.Enter += new System.EventHandler(this.tb_paybank_Enter);
            this.tb_paybank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_paybank_KeyPress);
            this.tb_paybank.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_paybank_KeyUp);
            this.tb_paybank.Leave += new System.EventHandler(this.tb_paybank_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(235, 64);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 14);
            this.label10.TabIndex = 10;
            this.label10.Text = "مبلغ كارت:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(212, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 14);
            this.label11.TabIndex = 9;
            this.label11.Text = "نوع كارت اعتبار:";
            // 
            // button21
            // 
            this.button21.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button21.ForeColor = System.Drawing.Color.DeepPink;
            this.button21.Location = new System.Drawing.Point(90, 486);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(75, 63);
            this.button21.TabIndex = 6;
            this.button21.TabStop = false;
            this.button21.Text = "ثبت نهاییf6";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Visible = false;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button22
            // 
            this.button22.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button22.ForeColor = System.Drawing.Color.DeepPink;
            this.button22.Location = new System.Drawing.Point(13, 486);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(75, 63);
            this.button22.TabIndex = 5;
            this.button22.TabStop = false;
            this.button22.Text = "خروج";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // tb_takh_factor
            // 
            this.tb_takh_factor.Enabled = false;
            this.tb_takh_factor.Location = new System.Drawing.Point(252, 71);
            this.tb_takh_factor.Name = "tb_takh_factor";
            this.tb_takh_factor.Size = new System.Drawing.Size(139, 22);
            this.tb_takh_factor.TabIndex = 17;
            this.tb_takh_factor.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label9.Location = new System.Drawing.Point(402, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "تخفیف کالا";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label12.Location = new System.Drawing.Point(391, 78);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "تخفیف فاکتور";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dg_pay);
            this.groupBox1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox1.Location = new System.Drawing.Point(7, 119);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(458, 191);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "F7";
            // 
            // rb_mandefactor
            // 
            this.rb_mandefactor.AutoSize = true;
            this.rb_mandefactor.Location = new System.Drawing.Point(292, 101);
            this.rb_mandefactor.Name = "rb_mandefactor";
            this.rb_mandefactor.Size = new System.Drawing.Size(15, 14);
            this.rb_mandefactor.TabIndex = 21;
            this.rb_mandefactor.UseVisualStyleBackColor = true;
            this.rb_mandefactor.CheckedChanged += new System.EventHandler(this.rb_mandefactor_CheckedChanged);
            this.rb_mandefactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rb_mandefactor_KeyDown_1);
            this.rb_mandefactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rb_mandefactor_KeyPress);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.textBox1.Location = new System.Drawing.Point(59, 90);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(139, 30);
            this.textBox1.TabIndex = 53;
            this.textBox1.TabStop = false;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_prdakhti
            // 
            this.tb_prdakhti.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tb_prdakhti.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_prdakhti.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_prdakhti.Location = new System.Drawing.Point(59, 49);
            this.tb_prdakhti.Name = "tb_prdakhti";
            this.tb_prdakhti.Size = new System.Drawing.Size(139, 30);
            this.tb_prdakhti.TabIndex = 52;
            this.tb_prdakhti.TabStop = false;
            this.tb_prdakhti.Text = "0";
            this.tb_prdakhti.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_prdakhti.Enter += new System.EventHandler(this.tb_prdakhti_Enter);
            this.tb_prdakhti.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_prdakhti_KeyDown);
            this.tb_prdakhti.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_prdakhti_KeyUp);
            this.tb_prdakhti.Leave += new System.EventHandler(this.tb_prdakhti_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label13.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label13.Location = new System.Drawing.Point(200, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 50;
            this.label13.Text = "پرداختي:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label14.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label14.Location = new System.Drawing.Point(205, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 13);
            this.label14.TabIndex = 51;
            this.label14.Text = "مانده:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dg_bon);
            this.groupBox5.ForeColor = System.Drawing.Color.DodgerBlue;
            this.groupBox5.Location = new System.Drawing.Point(6, 312);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(458, 141);
            this.groupBox5.TabIndex = 21;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "اطلاعات بن";
            // 
            // dg_bon
            // 
            this.dg_bon.AllowColumnDrag = false;
            this.dg_bon.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_bon.AlternatingColors = true;
            this.dg_bon.AlternatingRowFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dg_bon.AlternatingRowFormatStyle.FontSize = 12F;
            this.dg_bon.ColumnAutoResize = true;
            dg_bon_DesignTimeLayout.LayoutString = resources.GetString("dg_bon_DesignTimeLayout.LayoutString");
            this.dg_bon.DesignTimeLayout = dg_bon_DesignTimeLayout;
            this.dg_bon.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_bon.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_bon.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_bon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_bon.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_bon.GroupByBoxVisible = false;
            this.dg_bon.Location = new System.Drawing.Point(6, 22);
            this.dg_bon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dg_bon.Name = "dg_bon";
            this.dg_bon.RecordNavigator = true;
            this.dg_bon.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_bon.Size = new System.Drawing.Size(441, 146);
            this.dg_bon.TabIndex = 4;
            this.dg_bon.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // tb_mand_kol
            // 
            this.tb_mand_kol.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tb_mand_kol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_mand_kol.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_mand_kol.Location = new System.Drawing.Point(268, 467);
            this.tb_mand_kol.Name = "tb_mand_kol";
            this.tb_mand_kol.ReadOnly = true;
            this.tb_mand_kol.Size = new System.Drawing.Size(139, 30);
            this.tb_mand_kol.TabIndex = 55;
            this.tb_mand_kol.TabStop = false;
            this.tb_mand_kol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label15.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label15.Location = new System.Drawing.Point(414, 476);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 13);
            this.label15.TabIndex = 54;
            this.label15.Text = "مانده کل:";
            // 
            // lbl_tsh_kol
            // 
            this.lbl_tsh_kol.AutoSize = true;
            this.lbl_tsh_kol.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lbl_tsh_kol.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lbl_tsh_kol.Location = new System.Drawing.Point(215, 476);
            this.lbl_tsh_kol.Name = "lbl_tsh_kol";
            this.lbl_tsh_kol.Size = new System.Drawing.Size(45, 13);
            this.lbl_tsh_kol.TabIndex = 56;
            this.lbl_tsh_kol.Text = "بستانکار";
            // 
            // tb_monybag
            // 
            this.tb_monybag.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tb_monybag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_monybag.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_monybag.Location = new System.Drawing.Point(268, 507);
            this.tb_monybag.Name = "tb_monybag";
            this.tb_monybag.ReadOnly = true;
            this.tb_monybag.Size = new System.Drawing.Size(139, 30);
            this.tb_monybag.TabIndex = 58;
            this.tb_monybag.TabStop = false;
            this.tb_monybag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label17.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label17.Location = new System.Drawing.Point(414, 516);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 13);
            this.label17.TabIndex = 57;
            this.label17.Text = "کیف پول:";
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(187, 502);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(75, 37);
            this.button23.TabIndex = 59;
            this.button23.Text = "اعمال";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click_1);
            // 
            // paytmp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.button23);
            this.Controls.Add(this.tb_monybag);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lbl_tsh_kol);
            this.Controls.Add(this.tb_mand_kol);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.tb_prdakhti);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.rb_mandefactor);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tb_takh_factor);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.tb_idcast);
            this.Controls.Add(this.button21);
            this.Controls.Add(this.tb_takhkala);
            this.Controls.Add(this.tb_mande);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_jamefactor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "paytmp";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "نوع پرداخت";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.paytmp_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.paytmp_FormClosed);
            this.Load += new System.EventHandler(this.paytmp_Load);
            this.Shown += new System.EventHandler(this.paytmp_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.paytmp_KeyDown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_pay)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_bon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_mande;
        private System.Windows.Forms.TextBox tb_jamefactor;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tb_salbon;
        private System.Windows.Forms.TextBox tb_paybon;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cb_idsaz;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button14;
        private Janus.Windows.GridEX.GridEX dg_pay;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tb_takhkala;
        private System.Windows.Forms.TextBox tb_takh;
        private System.Windows.Forms.TextBox tb_paynaghd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cb_idbank;
        private System.Windows.Forms.TextBox tb_paybank;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.TextBox tb_idcast;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.TextBox tb_takh_factor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox rb_mandefactor;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox tb_prdakhti;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox groupBox5;
        private Janus.Windows.GridEX.GridEX dg_bon;
        private System.Windows.Forms.TextBox tb_mand_kol;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbl_tsh_kol;
        private System.Windows.Forms.TextBox tb_monybag;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button23;
    }
}
