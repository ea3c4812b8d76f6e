namespace Sandough
{
    partial class frm_appconfig_setting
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbServerNam = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTestCon = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.rbSqlLogOn = new System.Windows.Forms.RadioButton();
            this.rbWinLogOn = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbServerNam);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(17, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(453, 59);
            this.panel1.TabIndex = 0;
            // 
            // cbServerNam
            // 
            this.cbServerNam.FormattingEnabled = true;
            this.cbServerNam.Location = new System.Drawing.Point(84, 26);
            this.cbServerNam.Name = "cbServerNam";
            this.cbServerNam.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbServerNam.Size = new System.Drawing.Size(342, 21);
            this.cbServerNam.TabIndex = 0;
            this.cbServerNam.SelectedIndexChanged += new System.EventHandler(this.cbServerNam_SelectedIndexChanged);
            this.cbServerNam.SelectedValueChanged += new System.EventHandler(this.cbServerNam_SelectedValueChanged);
            this.cbServerNam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbServerNam_KeyDown);
            this.cbServerNam.TextChanged += new System.EventHandler(this.cbServerNam_TextChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(6, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "بازیابی";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(360, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "انتخاب نام سرور:";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tbPassword);
            this.panel2.Controls.Add(this.tbUserName);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.btnTestCon);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.rbSqlLogOn);
            this.panel2.Controls.Add(this.rbWinLogOn);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(17, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 187);
            this.panel2.TabIndex = 1;
            // 
            // tbPassword
            // 
            this.tbPassword.Enabled = false;
            this.tbPassword.Location = new System.Drawing.Point(153, 123);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbPassword.Size = new System.Drawing.Size(210, 21);
            this.tbPassword.TabIndex = 3;
            this.tbPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // tbUserName
            // 
            this.tbUserName.Enabled = false;
            this.tbUserName.Location = new System.Drawing.Point(153, 96);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbUserName.Size = new System.Drawing.Size(210, 21);
            this.tbUserName.TabIndex = 2;
            this.tbUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUserName_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(376, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "كلمه عبور:";
            // 
            // btnTestCon
            // 
            this.btnTestCon.Enabled = false;
            this.btnTestCon.Location = new System.Drawing.Point(6, 155);
            this.btnTestCon.Name = "btnTestCon";
            this.btnTestCon.Size = new System.Drawing.Size(119, 23);
            this.btnTestCon.TabIndex = 1;
            this.btnTestCon.Text = "تست اتصال به دیتابیس";
            this.btnTestCon.UseVisualStyleBackColor = true;
            this.btnTestCon.Click += new System.EventHandler(this.btnTestCon_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(375, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "نام كاربري:";
            // 
            // rbSqlLogOn
            // 
            this.rbSqlLogOn.AutoSize = true;
            this.rbSqlLogOn.Location = new System.Drawing.Point(270, 63);
            this.rbSqlLogOn.Name = "rbSqlLogOn";
            this.rbSqlLogOn.Size = new System.Drawing.Size(169, 17);
            this.rbSqlLogOn.TabIndex = 1;
            this.rbSqlLogOn.TabStop = true;
            this.rbSqlLogOn.Text = "تخصيص نام كاربري و كلمه عبور ";
            this.rbSqlLogOn.UseVisualStyleBackColor = true;
            this.rbSqlLogOn.Click += new System.EventHandler(this.rbSqlLogOn_Click);
            this.rbSqlLogOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rbSqlLogOn_KeyDown);
            // 
            // rbWinLogOn
            // 
            this.rbWinLogOn.AutoSize = true;
            this.rbWinLogOn.Location = new System.Drawing.Point(263, 34);
            this.rbWinLogOn.Name = "rbWinLogOn";
            this.rbWinLogOn.Size = new System.Drawing.Size(176, 17);
            this.rbWinLogOn.TabIndex = 0;
            this.rbWinLogOn.TabStop = true;
            this.rbWinLogOn.Text = "استفاده از دسترسي هاي ويندوز";
            this.rbWinLogOn.UseVisualStyleBackColor = true;
            this.rbWinLogOn.Click += new System.EventHandler(this.rbWinLogOn_Click);
            this.rbWinLogOn.CheckedChanged += new System.EventHandler(this.rbWinLogOn_CheckedChanged);
            this.rbWinLogOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rbWinLogOn_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(331, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "اطلاعات Log On سرور:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(378, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "تنظیم دیتابیس";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(289, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frm_appconfig_setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 300);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MinimizeBox = false;
            this.Name = "frm_appconfig_setting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيمات sql";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_appconfig_setting_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbSqlLogOn;
        private System.Windows.Forms.RadioButton rbWinLogOn;
        private System.Windows.Forms.Button btnTestCon;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbServerNam;
    }
}
