namespace Sandough.Forms
{
    partial class edit_numbs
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
            this.lbl_nam = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_numb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_price = new System.Windows.Forms.TextBox();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_nam
            // 
            this.lbl_nam.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_nam.Location = new System.Drawing.Point(12, 9);
            this.lbl_nam.Name = "lbl_nam";
            this.lbl_nam.Size = new System.Drawing.Size(330, 26);
            this.lbl_nam.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(262, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "تعداد";
            // 
            // tb_numb
            // 
            this.tb_numb.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tb_numb.Location = new System.Drawing.Point(12, 42);
            this.tb_numb.Name = "tb_numb";
            this.tb_numb.Size = new System.Drawing.Size(240, 30);
            this.tb_numb.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(262, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "قیمت";
            // 
            // tb_price
            // 
            this.tb_price.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tb_price.Location = new System.Drawing.Point(12, 80);
            this.tb_price.Name = "tb_price";
            this.tb_price.Size = new System.Drawing.Size(240, 30);
            this.tb_price.TabIndex = 4;
            // 
            // lbl_msg
            // 
            this.lbl_msg.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_msg.Location = new System.Drawing.Point(12, 116);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(330, 24);
            this.lbl_msg.TabIndex = 5;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(182, 144);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(160, 40);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "ثبت";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(12, 144);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(160, 40);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "انصراف";
            // 
            // edit_numbs
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(354, 196);
            this.Controls.Add(this.lbl_nam);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_numb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_price);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "edit_numbs";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "تغییر ردیف فیش";
            this.Load += new System.EventHandler(this.edit_numbs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_nam;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_numb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_price;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
