namespace Sandough.Forms {
    partial class cast2 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Janus.Windows.GridEX.GridEXLayout dg_cast2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cast2));
            this.tb_shhesab_cast = new System.Windows.Forms.TextBox();
            this.tb_search_cast = new System.Windows.Forms.TextBox();
            this.cchar = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.keybord3451 = new Sandough.keybord345();
            this.dg_cast2 = new Janus.Windows.GridEX.GridEX();
            this.bt_birthdate = new System.Windows.Forms.Button();
            this.tb_berthdate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_mariaj = new System.Windows.Forms.TextBox();
            this.btn_mariaj = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_tel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_nam = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_shomarehesab_newcast1 = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast2)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_shhesab_cast
            // 
            this.tb_shhesab_cast.Location = new System.Drawing.Point(609, 64);
            this.tb_shhesab_cast.Name = "tb_shhesab_cast";
            this.tb_shhesab_cast.Size = new System.Drawing.Size(150, 20);
            this.tb_shhesab_cast.TabIndex = 2;
            this.tb_shhesab_cast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_shhesab_cast_KeyDown);
            this.tb_shhesab_cast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_shhesab_cast_KeyPress);
            // 
            // tb_search_cast
            // 
            this.tb_search_cast.Location = new System.Drawing.Point(30, 64);
            this.tb_search_cast.Name = "tb_search_cast";
            this.tb_search_cast.ReadOnly = true;
            this.tb_search_cast.Size = new System.Drawing.Size(193, 20);
            this.tb_search_cast.TabIndex = 2;
            // 
            // cchar
            // 
            this.cchar.Location = new System.Drawing.Point(520, 8);
            this.cchar.Name = "cchar";
            this.cchar.Size = new System.Drawing.Size(33, 20);
            this.cchar.TabIndex = 3;
            this.cchar.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.keybord3451);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 308);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(825, 196);
            this.panel2.TabIndex = 8;
            // 
            // keybord3451
            // 
            this.keybord3451.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.keybord3451.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keybord3451.Location = new System.Drawing.Point(5, 5);
            this.keybord3451.Name = "keybord3451";
            this.keybord3451.Size = new System.Drawing.Size(815, 186);
            this.keybord3451.TabIndex = 0;
            // 
            // dg_cast2
            // 
            this.dg_cast2.AllowColumnDrag = false;
            this.dg_cast2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_cast2.AlternatingRowFormatStyle.FontName = "tahoma";
            this.dg_cast2.AlternatingRowFormatStyle.FontSize = 12F;
            dg_cast2_DesignTimeLayout.LayoutString = resources.GetString("dg_cast2_DesignTimeLayout.LayoutString");
            this.dg_cast2.DesignTimeLayout = dg_cast2_DesignTimeLayout;
            this.dg_cast2.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_cast2.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_cast2.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_cast2.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.dg_cast2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_cast2.GroupByBoxVisible = false;
            this.dg_cast2.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dg_cast2.Location = new System.Drawing.Point(3, 90);
            this.dg_cast2.Name = "dg_cast2";
            this.dg_cast2.RecordNavigator = true;
            this.dg_cast2.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_cast2.Size = new System.Drawing.Size(815, 207);
            this.dg_cast2.TabIndex = 7;
            this.dg_cast2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dg_cast2.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dg_cast2.Click += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dg_cast2.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClickdg_barcod_group_DoubleClick);
            this.dg_cast2.Enter += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dg_cast2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dg_cast2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // bt_birthdate
            // 
            this.bt_birthdate.Location = new System.Drawing.Point(30, 3);
            this.bt_birthdate.Name = "bt_birthdate";
            this.bt_birthdate.Size = new System.Drawing.Size(88, 23);
            this.bt_birthdate.TabIndex = 5;
            this.bt_birthdate.Text = "ثبت تغییرات";
            this.bt_birthdate.UseVisualStyleBackColor = true;
            this.bt_birthdate.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // tb_berthdate
            // 
            this.tb_berthdate.Location = new System.Drawing.Point(124, 4);
            this.tb_berthdate.Name = "tb_berthdate";
            this.tb_berthdate.Size = new System.Drawing.Size(99, 20);
            this.tb_berthdate.TabIndex = 3;
            this.tb_berthdate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_berthdate_KeyDown);
            this.tb_berthdate.Leave += new System.EventHandler(this.tb_berthdate_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(240, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "تاریخ تولد";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "تاریخ ازدواج";
            // 
            // tb_mariaj
            // 
            this.tb_mariaj.Location = new System.Drawing.Point(124, 30);
            this.tb_mariaj.Name = "tb_mariaj";
            this.tb_mariaj.Size = new System.Drawing.Size(99, 20);
            this.tb_mariaj.TabIndex = 4;
            this.tb_mariaj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_mariaj_KeyDown);
            this.tb_mariaj.Leave += new System.EventHandler(this.tb_mariaj_Leave);
            // 
            // btn_mariaj
            // 
            this.btn_mariaj.Location = new System.Drawing.Point(30, 29);
            this.btn_mariaj.Name = "btn_mariaj";
            this.btn_mariaj.Size = new System.Drawing.Size(88, 23);
            this.btn_mariaj.TabIndex = 6;
            this.btn_mariaj.Text = "ثبت تغییرات";
            this.btn_mariaj.UseVisualStyleBackColor = true;
            this.btn_mariaj.Click += new System.EventHandler(this.btn_mariaj_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(785, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 42;
            this.label3.Text = "موبایل";
            // 
            // tb_tel
            // 
            this.tb_tel.Location = new System.Drawing.Point(609, 12);
            this.tb_tel.Name = "tb_tel";
            this.tb_tel.Size = new System.Drawing.Size(150, 20);
            this.tb_tel.TabIndex = 0;
            this.tb_tel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_tel_KeyDown);
            this.tb_tel.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(769, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "کد حساب";
            // 
            // tb_nam
            // 
            this.tb_nam.Location = new System.Drawing.Point(609, 38);
            this.tb_nam.Name = "tb_nam";
            this.tb_nam.Size = new System.Drawing.Size(150, 20);
            this.tb_nam.TabIndex = 1;
            this.tb_nam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_nam_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(800, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 45;
            this.label5.Text = "نام";
            // 
            // tb_shomarehesab_newcast1
            // 
            this.tb_shomarehesab_newcast1.Location = new System.Drawing.Point(349, 8);
            this.tb_shomarehesab_newcast1.Name = "tb_shomarehesab_newcast1";
            this.tb_shomarehesab_newcast1.Size = new System.Drawing.Size(100, 20);
            this.tb_shomarehesab_newcast1.TabIndex = 46;
            this.tb_shomarehesab_newcast1.TabStop = false;
            this.tb_shomarehesab_newcast1.Visible = false;
            // 
            // cast2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 504);
            this.Controls.Add(this.tb_shomarehesab_newcast1);
            this.Controls.Add(this.tb_nam);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_tel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_mariaj);
            this.Controls.Add(this.btn_mariaj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_berthdate);
            this.Controls.Add(this.bt_birthdate);
            this.Controls.Add(this.dg_cast2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tb_shhesab_cast);
            this.Controls.Add(this.cchar);
            this.Controls.Add(this.tb_search_cast);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cast2";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "تغییر شماره اشتراک";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.cast_FormClosed);
            this.Load += new System.EventHandler(this.cast_Load);
            this.Shown += new System.EventHandler(this.cast_Shown);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_shhesab_cast;
        private System.Windows.Forms.TextBox tb_search_cast;
        private System.Windows.Forms.TextBox cchar;
        private System.Windows.Forms.Panel panel2;
        private keybord345 keybord3451;
        private Janus.Windows.GridEX.GridEX dg_cast2;
        private System.Windows.Forms.Button bt_birthdate;
        private System.Windows.Forms.TextBox tb_berthdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_mariaj;
        private System.Windows.Forms.Button btn_mariaj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_tel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_nam;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_shomarehesab_newcast1;
    }
}
