namespace Sandough.Forms
{
    partial class lock_scren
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_user = new System.Windows.Forms.Label();
            this.tb_pass = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.lb_msg = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lb_user);
            this.panel1.Controls.Add(this.tb_pass);
            this.panel1.Controls.Add(this.bt_ok);
            this.panel1.Controls.Add(this.lb_msg);
            this.panel1.Location = new System.Drawing.Point(250, 200);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 21);
            this.label1.Text = "صندوق قفل است. كلمه عبور كاربر را وارد كنيد:";
            // 
            // lb_user
            // 
            this.lb_user.Location = new System.Drawing.Point(10, 35);
            this.lb_user.Name = "lb_user";
            this.lb_user.Size = new System.Drawing.Size(280, 21);
            // 
            // tb_pass
            // 
            this.tb_pass.Location = new System.Drawing.Point(100, 62);
            this.tb_pass.Name = "tb_pass";
            this.tb_pass.PasswordChar = '*';
            this.tb_pass.Size = new System.Drawing.Size(190, 21);
            this.tb_pass.TabIndex = 0;
            this.tb_pass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_pass_KeyDown);
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(10, 60);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(80, 25);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "باز كردن";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // lb_msg
            // 
            this.lb_msg.ForeColor = System.Drawing.Color.Red;
            this.lb_msg.Location = new System.Drawing.Point(10, 95);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(280, 40);
            // 
            // lock_scren
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "lock_scren";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.Text = "قفل صفحه";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.lock_scren_FormClosing);
            this.Load += new System.EventHandler(this.lock_scren_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lb_user;
        private System.Windows.Forms.TextBox tb_pass;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Label lb_msg;
    }
}
