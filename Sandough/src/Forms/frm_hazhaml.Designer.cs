namespace Sandough.Forms
{
    partial class frm_hazhaml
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
            this.tb_mablagh = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "هزینه پیک";
            // 
            // tb_mablagh
            // 
            this.tb_mablagh.Location = new System.Drawing.Point(20, 12);
            this.tb_mablagh.Name = "tb_mablagh";
            this.tb_mablagh.Size = new System.Drawing.Size(170, 20);
            this.tb_mablagh.TabIndex = 0;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(210, 45);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 30);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "ثبت";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(100, 45);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // frm_hazhaml
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(320, 85);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_mablagh);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_hazhaml";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "هزینه پیک";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_mablagh;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
