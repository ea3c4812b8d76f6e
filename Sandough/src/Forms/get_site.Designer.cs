namespace Sandough.Forms
{
    partial class get_site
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_get = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.lb_stut = new System.Windows.Forms.Label();
            this.dg_fish = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_fish)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bt_get);
            this.panel1.Controls.Add(this.bt_exit);
            this.panel1.Controls.Add(this.lb_stut);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 40);
            // 
            // bt_get
            // 
            this.bt_get.Location = new System.Drawing.Point(440, 7);
            this.bt_get.Name = "bt_get";
            this.bt_get.Size = new System.Drawing.Size(150, 27);
            this.bt_get.TabIndex = 0;
            this.bt_get.Text = "دريافت فاكتورهاي اينترنتي";
            this.bt_get.Click += new System.EventHandler(this.bt_get_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(10, 7);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(80, 27);
            this.bt_exit.TabIndex = 1;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // lb_stut
            // 
            this.lb_stut.Location = new System.Drawing.Point(100, 10);
            this.lb_stut.Name = "lb_stut";
            this.lb_stut.Size = new System.Drawing.Size(330, 21);
            // 
            // dg_fish
            // 
            this.dg_fish.AllowUserToAddRows = false;
            this.dg_fish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_fish.Location = new System.Drawing.Point(0, 40);
            this.dg_fish.Name = "dg_fish";
            this.dg_fish.ReadOnly = true;
            this.dg_fish.Size = new System.Drawing.Size(600, 320);
            this.dg_fish.TabIndex = 2;
            // 
            // get_site
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 360);
            this.Controls.Add(this.dg_fish);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "get_site";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "فاکتور اینترنتی";
            this.Load += new System.EventHandler(this.get_site_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_fish)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bt_get;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Label lb_stut;
        private System.Windows.Forms.DataGridView dg_fish;
    }
}
