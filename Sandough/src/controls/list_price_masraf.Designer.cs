namespace Sandough.controls
{
    partial class list_price_masraf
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
            this.dg_price = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dg_price)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_nam
            // 
            this.lbl_nam.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_nam.Name = "lbl_nam";
            this.lbl_nam.Size = new System.Drawing.Size(390, 30);
            this.lbl_nam.TabIndex = 0;
            this.lbl_nam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dg_price
            // 
            this.dg_price.AllowUserToAddRows = false;
            this.dg_price.AllowUserToDeleteRows = false;
            this.dg_price.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_price.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_price.Name = "dg_price";
            this.dg_price.ReadOnly = true;
            this.dg_price.RowHeadersVisible = false;
            this.dg_price.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_price.TabIndex = 1;
            // 
            // list_price_masraf
            // 
            this.Controls.Add(this.dg_price);
            this.Controls.Add(this.lbl_nam);
            this.Name = "list_price_masraf";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(390, 296);
            ((System.ComponentModel.ISupportInitialize)(this.dg_price)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_nam;
        private System.Windows.Forms.DataGridView dg_price;
    }
}
