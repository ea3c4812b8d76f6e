namespace Sandough.Forms
{
    partial class pos_list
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
            this.lbl_mab = new System.Windows.Forms.Label();
            this.dg_pos = new System.Windows.Forms.DataGridView();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.bt_send = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_pos)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_mab
            // 
            this.lbl_mab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_mab.Location = new System.Drawing.Point(12, 9);
            this.lbl_mab.Name = "lbl_mab";
            this.lbl_mab.Size = new System.Drawing.Size(460, 26);
            this.lbl_mab.TabIndex = 0;
            // 
            // dg_pos
            // 
            this.dg_pos.AllowUserToAddRows = false;
            this.dg_pos.AllowUserToDeleteRows = false;
            this.dg_pos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dg_pos.Location = new System.Drawing.Point(12, 40);
            this.dg_pos.MultiSelect = false;
            this.dg_pos.Name = "dg_pos";
            this.dg_pos.ReadOnly = true;
            this.dg_pos.RowHeadersVisible = false;
            this.dg_pos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_pos.Size = new System.Drawing.Size(460, 200);
            this.dg_pos.TabIndex = 1;
            this.dg_pos.DoubleClick += new System.EventHandler(this.bt_send_Click);
            // 
            // lbl_msg
            // 
            this.lbl_msg.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_msg.Location = new System.Drawing.Point(12, 246);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(460, 24);
            this.lbl_msg.TabIndex = 2;
            // 
            // bt_send
            // 
            this.bt_send.Location = new System.Drawing.Point(312, 274);
            this.bt_send.Name = "bt_send";
            this.bt_send.Size = new System.Drawing.Size(160, 40);
            this.bt_send.TabIndex = 3;
            this.bt_send.Text = "ارسال به دستگاه";
            this.bt_send.Click += new System.EventHandler(this.bt_send_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(12, 274);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(160, 40);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "انصراف";
            // 
            // pos_list
            // 
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(484, 326);
            this.Controls.Add(this.lbl_mab);
            this.Controls.Add(this.dg_pos);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.bt_send);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pos_list";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "انتخاب دستگاه کارتخوان";
            this.Load += new System.EventHandler(this.pos_list_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_pos)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_mab;
        private System.Windows.Forms.DataGridView dg_pos;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.Button bt_send;
        private System.Windows.Forms.Button bt_cancel;
    }
}
