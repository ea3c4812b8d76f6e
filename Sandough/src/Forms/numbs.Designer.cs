namespace Sandough.Forms
{
    partial class numbs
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
            this.lbl_fish = new System.Windows.Forms.Label();
            this.lbl_nam = new System.Windows.Forms.Label();
            this.tb_tedaddarkhasti = new System.Windows.Forms.TextBox();
            this.dg_price = new System.Windows.Forms.DataGridView();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_price)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_fish
            // 
            this.lbl_fish.Location = new System.Drawing.Point(12, 9);
            this.lbl_fish.Name = "lbl_fish";
            this.lbl_fish.Size = new System.Drawing.Size(360, 20);
            this.lbl_fish.TabIndex = 0;
            // 
            // lbl_nam
            // 
            this.lbl_nam.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_nam.Location = new System.Drawing.Point(12, 32);
            this.lbl_nam.Name = "lbl_nam";
            this.lbl_nam.Size = new System.Drawing.Size(360, 26);
            this.lbl_nam.TabIndex = 1;
            // 
            // tb_tedaddarkhasti
            // 
            this.tb_tedaddarkhasti.Font = new System.Drawing.Font("Tahoma", 16F);
            this.tb_tedaddarkhasti.Location = new System.Drawing.Point(12, 62);
            this.tb_tedaddarkhasti.Name = "tb_tedaddarkhasti";
            this.tb_tedaddarkhasti.Size = new System.Drawing.Size(360, 33);
            this.tb_tedaddarkhasti.TabIndex = 2;
            this.tb_tedaddarkhasti.Text = "1";
            this.tb_tedaddarkhasti.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dg_price
            // 
            this.dg_price.AllowUserToAddRows = false;
            this.dg_price.AllowUserToDeleteRows = false;
            this.dg_price.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_price.Location = new System.Drawing.Point(12, 102);
            this.dg_price.MultiSelect = false;
            this.dg_price.Name = "dg_price";
            this.dg_price.ReadOnly = true;
            this.dg_price.RowHeadersVisible = false;
            this.dg_price.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_price.Size = new System.Drawing.Size(360, 140);
            this.dg_price.TabIndex = 3;
            this.dg_price.Visible = false;
            // 
            // lbl_msg
            // 
            this.lbl_msg.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_msg.Location = new System.Drawing.Point(12, 246);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(360, 34);
            this.lbl_msg.TabIndex = 4;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(202, 284);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(170, 40);
            this.bt_ok.TabIndex = 5;
            this.bt_ok.Text = "ثبت";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(12, 284);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(170, 40);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.Text = "انصراف";
            // 
            // numbs
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(384, 336);
            this.Controls.Add(this.lbl_fish);
            this.Controls.Add(this.lbl_nam);
            this.Controls.Add(this.tb_tedaddarkhasti);
            this.Controls.Add(this.dg_price);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "numbs";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "تعداد";
            this.Load += new System.EventHandler(this.numbs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_price)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox tb_tedaddarkhasti;
        private System.Windows.Forms.Label lbl_fish;
        private System.Windows.Forms.Label lbl_nam;
        private System.Windows.Forms.DataGridView dg_price;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
