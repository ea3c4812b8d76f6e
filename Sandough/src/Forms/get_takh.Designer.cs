namespace Sandough.Forms
{
    partial class get_takh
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
            this.lbl_fishno = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_jam = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_takh = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "شماره فیش";
            // 
            // lbl_fishno
            // 
            this.lbl_fishno.Location = new System.Drawing.Point(20, 12);
            this.lbl_fishno.Name = "lbl_fishno";
            this.lbl_fishno.Size = new System.Drawing.Size(170, 20);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(200, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.Text = "جمع فیش";
            // 
            // lbl_jam
            // 
            this.lbl_jam.Location = new System.Drawing.Point(20, 40);
            this.lbl_jam.Name = "lbl_jam";
            this.lbl_jam.Size = new System.Drawing.Size(170, 20);
            this.lbl_jam.Text = "0";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(200, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.Text = "تخفیف (.درصد)";
            // 
            // tb_takh
            // 
            this.tb_takh.Location = new System.Drawing.Point(20, 68);
            this.tb_takh.Name = "tb_takh";
            this.tb_takh.Size = new System.Drawing.Size(170, 20);
            this.tb_takh.TabIndex = 0;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(210, 100);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 30);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "ثبت";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(100, 100);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // get_takh
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(320, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_fishno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_jam);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_takh);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "get_takh";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "تخفیف فیش";
            this.Shown += new System.EventHandler(this.get_takh_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_fishno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_jam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_takh;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
