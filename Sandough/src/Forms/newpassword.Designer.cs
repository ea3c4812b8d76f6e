namespace Sandough.Forms
{
    partial class newpassword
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
            this.label1 = new System.Windows.Forms.Label();
            this.tb_old = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_new = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_new2 = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.lb_msg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(190, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 21);
            this.label1.Text = "كلمه عبور فعلي:";
            // 
            // tb_old
            // 
            this.tb_old.Location = new System.Drawing.Point(15, 15);
            this.tb_old.Name = "tb_old";
            this.tb_old.PasswordChar = '*';
            this.tb_old.Size = new System.Drawing.Size(165, 21);
            this.tb_old.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(190, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 21);
            this.label2.Text = "كلمه عبور جديد:";
            // 
            // tb_new
            // 
            this.tb_new.Location = new System.Drawing.Point(15, 45);
            this.tb_new.Name = "tb_new";
            this.tb_new.PasswordChar = '*';
            this.tb_new.Size = new System.Drawing.Size(165, 21);
            this.tb_new.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(190, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 21);
            this.label3.Text = "تكرار كلمه عبور:";
            // 
            // tb_new2
            // 
            this.tb_new2.Location = new System.Drawing.Point(15, 75);
            this.tb_new2.Name = "tb_new2";
            this.tb_new2.PasswordChar = '*';
            this.tb_new2.Size = new System.Drawing.Size(165, 21);
            this.tb_new2.TabIndex = 2;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(100, 108);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(80, 27);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ثبت";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(15, 108);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(80, 27);
            this.bt_exit.TabIndex = 4;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // lb_msg
            // 
            this.lb_msg.ForeColor = System.Drawing.Color.Red;
            this.lb_msg.Location = new System.Drawing.Point(15, 142);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(285, 30);
            // 
            // newpassword
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_old);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_new);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_new2);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.lb_msg);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "newpassword";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تغيير رمز";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_old;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_new;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_new2;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Label lb_msg;
    }
}
