namespace Sandough
{
    partial class what_for_pos_respone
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
            this.lbl_msg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_msg
            // 
            this.lbl_msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.TabIndex = 0;
            this.lbl_msg.Text = "لطفا تا دریافت پاسخ دستگاه کارتخوان منتظر بمانید";
            this.lbl_msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // what_for_pos_respone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_msg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "what_for_pos_respone";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "صبا";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.what_for_pos_respone_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_msg;
    }
}
