namespace Sandough.Forms
{
    partial class newcast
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_nam = new System.Windows.Forms.TextBox();
            this.tb_tel = new System.Windows.Forms.TextBox();
            this.tb_adr = new System.Windows.Forms.TextBox();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.Location = new System.Drawing.Point(250, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "نام";
            this.label2.Location = new System.Drawing.Point(250, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "موبایل";
            this.label3.Location = new System.Drawing.Point(250, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "آدرس";
            // 
            // tb_nam
            // 
            this.tb_nam.Location = new System.Drawing.Point(20, 10);
            this.tb_nam.Name = "tb_nam";
            this.tb_nam.Size = new System.Drawing.Size(220, 20);
            this.tb_nam.TabIndex = 0;
            // 
            // tb_tel
            // 
            this.tb_tel.Location = new System.Drawing.Point(20, 38);
            this.tb_tel.Name = "tb_tel";
            this.tb_tel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_tel.Size = new System.Drawing.Size(220, 20);
            this.tb_tel.TabIndex = 1;
            // 
            // tb_adr
            // 
            this.tb_adr.Location = new System.Drawing.Point(20, 66);
            this.tb_adr.Name = "tb_adr";
            this.tb_adr.Size = new System.Drawing.Size(220, 20);
            this.tb_adr.TabIndex = 2;
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(250, 100);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(100, 30);
            this.bt_save.TabIndex = 3;
            this.bt_save.Text = "ثبت";
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(140, 100);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // newcast
            // 
            this.AcceptButton = this.bt_save;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_nam);
            this.Controls.Add(this.tb_tel);
            this.Controls.Add(this.tb_adr);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newcast";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "تعریف اشتراک";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_nam;
        private System.Windows.Forms.TextBox tb_tel;
        private System.Windows.Forms.TextBox tb_adr;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_cancel;
    }
}
