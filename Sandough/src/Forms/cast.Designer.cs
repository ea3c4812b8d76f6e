namespace Sandough.Forms
{
    partial class cast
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
            this.tb_search_cast = new System.Windows.Forms.TextBox();
            this.tb_shhesab_cast = new System.Windows.Forms.TextBox();
            this.dg_cast = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(520, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "جستجوی نام";
            // 
            // tb_search_cast
            // 
            this.tb_search_cast.Location = new System.Drawing.Point(320, 10);
            this.tb_search_cast.Name = "tb_search_cast";
            this.tb_search_cast.Size = new System.Drawing.Size(190, 20);
            this.tb_search_cast.TabIndex = 0;
            this.tb_search_cast.TextChanged += new System.EventHandler(this.tb_search_cast_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(200, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "شماره اشتراک";
            // 
            // tb_shhesab_cast
            // 
            this.tb_shhesab_cast.Location = new System.Drawing.Point(80, 10);
            this.tb_shhesab_cast.Name = "tb_shhesab_cast";
            this.tb_shhesab_cast.Size = new System.Drawing.Size(110, 20);
            this.tb_shhesab_cast.TabIndex = 1;
            // 
            // dg_cast
            // 
            this.dg_cast.AllowUserToAddRows = false;
            this.dg_cast.AllowUserToDeleteRows = false;
            this.dg_cast.Location = new System.Drawing.Point(10, 40);
            this.dg_cast.MultiSelect = false;
            this.dg_cast.Name = "dg_cast";
            this.dg_cast.ReadOnly = true;
            this.dg_cast.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_cast.Size = new System.Drawing.Size(600, 300);
            this.dg_cast.TabIndex = 2;
            this.dg_cast.SelectionChanged += new System.EventHandler(this.dg_cast_SelectionChanged);
            this.dg_cast.DoubleClick += new System.EventHandler(this.dg_cast_DoubleClick);
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(510, 350);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 30);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "انتخاب";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(400, 350);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // cast
            // 
            this.ClientSize = new System.Drawing.Size(620, 390);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_search_cast);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_shhesab_cast);
            this.Controls.Add(this.dg_cast);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cast";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "انتخاب اشتراک";
            this.Shown += new System.EventHandler(this.cast_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dg_cast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tb_search_cast;
        private System.Windows.Forms.TextBox tb_shhesab_cast;
        private System.Windows.Forms.DataGridView dg_cast;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
