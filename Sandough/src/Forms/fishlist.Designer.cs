namespace Sandough.Forms
{
    partial class fishlist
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
            this.dg_fish = new System.Windows.Forms.DataGridView();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_fish)).BeginInit();
            this.SuspendLayout();
            // 
            // dg_fish
            // 
            this.dg_fish.AllowUserToAddRows = false;
            this.dg_fish.AllowUserToDeleteRows = false;
            this.dg_fish.Location = new System.Drawing.Point(10, 10);
            this.dg_fish.MultiSelect = false;
            this.dg_fish.Name = "dg_fish";
            this.dg_fish.ReadOnly = true;
            this.dg_fish.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_fish.Size = new System.Drawing.Size(520, 330);
            this.dg_fish.TabIndex = 0;
            this.dg_fish.DoubleClick += new System.EventHandler(this.dg_fish_DoubleClick);
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(430, 350);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 30);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "انتخاب";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(320, 350);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // fishlist
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(540, 390);
            this.Controls.Add(this.dg_fish);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fishlist";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "لیست فیشها";
            this.Shown += new System.EventHandler(this.fishlist_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dg_fish)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dg_fish;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
