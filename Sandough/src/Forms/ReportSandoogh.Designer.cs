namespace Sandough.Forms
{
    partial class ReportSandoogh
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

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout dg_report_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSandoogh));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.dg_report = new Janus.Windows.GridEX.GridEX();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_chapkolli = new System.Windows.Forms.Button();
            this.tb_18 = new System.Windows.Forms.TextBox();
            this.tb_20 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rb_foroshcard = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.rb_vajhenasie = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.rb_marjoee = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.rb_foroshgheyrenaghdi = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.rb_foroshnaghdi = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rb_kolforoosh = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tb_jamecard = new System.Windows.Forms.TextBox();
            this.tb_jamenaghdi = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_41 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_report)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.dg_report);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.bt_exit);
            this.groupBox1.Controls.Add(this.bt_chapkolli);
            this.groupBox1.Controls.Add(this.tb_18);
            this.groupBox1.Controls.Add(this.tb_20);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.cmb_41);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(798, 649);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button4.Location = new System.Drawing.Point(189, 597);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(118, 30);
            this.button4.TabIndex = 30;
            this.button4.Text = "چاپ لیست بدهکار";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // dg_report
            // 
            this.dg_report.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dg_report_DesignTimeLayout.LayoutString = resources.GetString("dg_report_DesignTimeLayout.LayoutString");
            this.dg_report.DesignTimeLayout = dg_report_DesignTimeLayout;
            this.dg_report.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
            this.dg_report.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.UseSelectedFormatStyle;
            this.dg_report.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.dg_report.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.dg_report.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_report.GroupByBoxVisible = false;
            this.dg_report.Location = new System.Drawing.Point(10, 53);
            this.dg_report.Name = "dg_report";
            this.dg_report.RecordNavigator = true;
            this.dg_report.Size = new System.Drawing.Size(782, 435);
            this.dg_report.TabIndex = 29;
            this.dg_report.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ControlToControl;
            this.dg_report.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_report.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dg_report.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(307, 597);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(106, 30);
            this.button3.TabIndex = 28;
            this.button3.Text = "چاپ لیست کارت";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(413, 597);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(122, 30);
            this.button2.TabIndex = 27;
            this.button2.Text = "چاپ لیست تخفیف";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(535, 597);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 30);
            this.button1.TabIndex = 26;
            this.button1.Text = "چاپ لیست نقد";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_exit.Location = new System.Drawing.Point(712, 597);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(75, 30);
            this.bt_exit.TabIndex = 16;
            this.bt_exit.Text = "خروج";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // bt_chapkolli
            // 
            this.bt_chapkolli.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_chapkolli.Location = new System.Drawing.Point(637, 597);
            this.bt_chapkolli.Name = "bt_chapkolli";
            this.bt_chapkolli.Size = new System.Drawing.Size(75, 30);
            this.bt_chapkolli.TabIndex = 14;
            this.bt_chapkolli.Text = "چاپ كلي";
            this.bt_chapkolli.UseVisualStyleBackColor = true;
            this.bt_chapkolli.Click += new System.EventHandler(this.bt_chapkolli_Click);
            this.bt_chapkolli.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bt_chapkolli_KeyDown);
            // 
            // tb_18
            // 
            this.tb_18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_18.Enabled = false;
            this.tb_18.Location = new System.Drawing.Point(27, 602);
            this.tb_18.Name = "tb_18";
            this.tb_18.Size = new System.Drawing.Size(84, 22);
            this.tb_18.TabIndex = 19;
            this.tb_18.Visible = false;
            // 
            // tb_20
            // 
            this.tb_20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_20.Location = new System.Drawing.Point(45, 602);
            this.tb_20.Name = "tb_20";
            this.tb_20.Size = new System.Drawing.Size(83, 22);
            this.tb_20.TabIndex = 18;
            this.tb_20.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.rb_foroshcard);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.rb_vajhenasie);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.rb_marjoee);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.rb_foroshgheyrenaghdi);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.rb_foroshnaghdi);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.rb_kolforoosh);
            this.groupBox3.Location = new System.Drawing.Point(10, 542);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(776, 42);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // rb_foroshcard
            // 
            this.rb_foroshcard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_foroshcard.AutoSize = true;
            this.rb_foroshcard.Location = new System.Drawing.Point(87, 18);
            this.rb_foroshcard.Name = "rb_foroshcard";
            this.rb_foroshcard.Size = new System.Drawing.Size(14, 13);
            this.rb_foroshcard.TabIndex = 16;
            this.rb_foroshcard.TabStop = true;
            this.rb_foroshcard.UseVisualStyleBackColor = true;
            this.rb_foroshcard.CheckedChanged += new System.EventHandler(this.rb_foroshcard_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(102, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 14);
            this.label9.TabIndex = 16;
            this.label9.Text = "فروش طي كارت:";
            // 
            // rb_vajhenasie
            // 
            this.rb_vajhenasie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_vajhenasie.AutoSize = true;
            this.rb_vajhenasie.Location = new System.Drawing.Point(197, 17);
            this.rb_vajhenasie.Name = "rb_vajhenasie";
            this.rb_vajhenasie.Size = new System.Drawing.Size(14, 13);
            this.rb_vajhenasie.TabIndex = 15;
            this.rb_vajhenasie.TabStop = true;
            this.rb_vajhenasie.UseVisualStyleBackColor = true;
            this.rb_vajhenasie.CheckedChanged += new System.EventHandler(this.rb_vajhenasie_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(211, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 14);
            this.label8.TabIndex = 14;
            this.label8.Text = "دريافت وجه نسيه:";
            // 
            // rb_marjoee
            // 
            this.rb_marjoee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_marjoee.AutoSize = true;
            this.rb_marjoee.Location = new System.Drawing.Point(318, 18);
            this.rb_marjoee.Name = "rb_marjoee";
            this.rb_marjoee.Size = new System.Drawing.Size(14, 13);
            this.rb_marjoee.TabIndex = 13;
            this.rb_marjoee.TabStop = true;
            this.rb_marjoee.UseVisualStyleBackColor = true;
            this.rb_marjoee.CheckedChanged += new System.EventHandler(this.rb_marjoee_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(332, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "مرجوعي فروش:";
            // 
            // rb_foroshgheyrenaghdi
            // 
            this.rb_foroshgheyrenaghdi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_foroshgheyrenaghdi.AutoSize = true;
            this.rb_foroshgheyrenaghdi.Location = new System.Drawing.Point(432, 19);
            this.rb_foroshgheyrenaghdi.Name = "rb_foroshgheyrenaghdi";
            this.rb_foroshgheyrenaghdi.Size = new System.Drawing.Size(14, 13);
            this.rb_foroshgheyrenaghdi.TabIndex = 11;
            this.rb_foroshgheyrenaghdi.TabStop = true;
            this.rb_foroshgheyrenaghdi.UseVisualStyleBackColor = true;
            this.rb_foroshgheyrenaghdi.CheckedChanged += new System.EventHandler(this.rb_foroshgheyrenaghdi_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(446, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "فروش غير نقدي:";
            // 
            // rb_foroshnaghdi
            // 
            this.rb_foroshnaghdi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_foroshnaghdi.AutoSize = true;
            this.rb_foroshnaghdi.Location = new System.Drawing.Point(549, 20);
            this.rb_foroshnaghdi.Name = "rb_foroshnaghdi";
            this.rb_foroshnaghdi.Size = new System.Drawing.Size(14, 13);
            this.rb_foroshnaghdi.TabIndex = 9;
            this.rb_foroshnaghdi.TabStop = true;
            this.rb_foroshnaghdi.UseVisualStyleBackColor = true;
            this.rb_foroshnaghdi.CheckedChanged += new System.EventHandler(this.rb_foroshnaghdi_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(563, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "فروش نقدي:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(660, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "كل فروش و مرجوعي:";
            // 
            // rb_kolforoosh
            // 
            this.rb_kolforoosh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_kolforoosh.AutoSize = true;
            this.rb_kolforoosh.Location = new System.Drawing.Point(646, 19);
            this.rb_kolforoosh.Name = "rb_kolforoosh";
            this.rb_kolforoosh.Size = new System.Drawing.Size(14, 13);
            this.rb_kolforoosh.TabIndex = 0;
            this.rb_kolforoosh.TabStop = true;
            this.rb_kolforoosh.UseVisualStyleBackColor = true;
            this.rb_kolforoosh.CheckedChanged += new System.EventHandler(this.rb_kolforoosh_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.tb_jamecard);
            this.groupBox2.Controls.Add(this.tb_jamenaghdi);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(10, 494);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(776, 42);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // tb_jamecard
            // 
            this.tb_jamecard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_jamecard.BackColor = System.Drawing.Color.White;
            this.tb_jamecard.Location = new System.Drawing.Point(288, 14);
            this.tb_jamecard.Name = "tb_jamecard";
            this.tb_jamecard.ReadOnly = true;
            this.tb_jamecard.Size = new System.Drawing.Size(164, 22);
            this.tb_jamecard.TabIndex = 6;
            // 
            // tb_jamenaghdi
            // 
            this.tb_jamenaghdi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_jamenaghdi.BackColor = System.Drawing.Color.White;
            this.tb_jamenaghdi.Location = new System.Drawing.Point(537, 14);
            this.tb_jamenaghdi.Name = "tb_jamenaghdi";
            this.tb_jamenaghdi.ReadOnly = true;
            this.tb_jamenaghdi.Size = new System.Drawing.Size(168, 22);
            this.tb_jamenaghdi.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(458, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "جمع كارت:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(711, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "جمع نقدي:";
            // 
            // cmb_41
            // 
            this.cmb_41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_41.FormattingEnabled = true;
            this.cmb_41.Location = new System.Drawing.Point(593, 18);
            this.cmb_41.Name = "cmb_41";
            this.cmb_41.Size = new System.Drawing.Size(147, 22);
            this.cmb_41.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(750, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "كاربر:";
            // 
            // ReportSandoogh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ReportSandoogh";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "گزارش صندوق";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportSandoogh_FormClosed);
            this.Load += new System.EventHandler(this.ReportSandoogh_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ReportSandoogh_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_report)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tb_18;
        private System.Windows.Forms.TextBox tb_20;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Button bt_chapkolli;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rb_foroshcard;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rb_vajhenasie;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rb_marjoee;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rb_foroshgheyrenaghdi;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rb_foroshnaghdi;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rb_kolforoosh;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tb_jamecard;
        private System.Windows.Forms.TextBox tb_jamenaghdi;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_41;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private Janus.Windows.GridEX.GridEX dg_report;
        private System.Windows.Forms.Button button4;
    }
}
