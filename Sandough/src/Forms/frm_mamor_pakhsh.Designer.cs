namespace Sandough.Forms
{
    partial class frm_mamor_pakhsh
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
            this.lst_mamor = new System.Windows.Forms.ListBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lst_mamor
            // 
            this.lst_mamor.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lst_mamor.Location = new System.Drawing.Point(10, 10);
            this.lst_mamor.Name = "lst_mamor";
            this.lst_mamor.Size = new System.Drawing.Size(300, 250);
            this.lst_mamor.TabIndex = 0;
            this.lst_mamor.DoubleClick += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(210, 270);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 30);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "انتخاب";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(100, 270);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // frm_mamor_pakhsh
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(320, 310);
            this.Controls.Add(this.lst_mamor);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_mamor_pakhsh";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "مامور پخش";
            this.Shown += new System.EventHandler(this.frm_mamor_pakhsh_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox lst_mamor;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
