namespace Sandough
{
    partial class frm_price_masraf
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
            this.bt_exit = new Janus.Windows.EditControls.UIButton();
            this.list_price_masraf1 = new Sandough.controls.list_price_masraf();
            this.SuspendLayout();
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(308, 313);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(75, 48);
            this.bt_exit.TabIndex = 1;
            this.bt_exit.Text = "خروج";
            this.bt_exit.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // list_price_masraf1
            // 
            this.list_price_masraf1.constring = null;
            this.list_price_masraf1.idprc = 0;
            this.list_price_masraf1.Location = new System.Drawing.Point(6, 7);
            this.list_price_masraf1.Name = "list_price_masraf1";
            this.list_price_masraf1.Size = new System.Drawing.Size(390, 296);
            this.list_price_masraf1.TabIndex = 0;
            this.list_price_masraf1.Load += new System.EventHandler(this.list_price_masraf1_Load);
            // 
            // frm_price_masraf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 373);
            this.Controls.Add(this.list_price_masraf1);
            this.Controls.Add(this.bt_exit);
            this.Name = "frm_price_masraf";
            this.Text = "لیست قیمتها";
            this.Load += new System.EventHandler(this.frm_price_masraf_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_price_masraf_KeyDown);
            this.ResumeLayout(false);
        }

        private Janus.Windows.EditControls.UIButton bt_exit;
        private Sandough.controls.list_price_masraf list_price_masraf1;
    }
}
