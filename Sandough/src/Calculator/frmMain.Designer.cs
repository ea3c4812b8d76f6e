namespace Calculator
{
    partial class frmMain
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
            this.tb_display = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tb_display
            // 
            this.tb_display.Font = new System.Drawing.Font("Tahoma", 18F);
            this.tb_display.Location = new System.Drawing.Point(8, 8);
            this.tb_display.Name = "tb_display";
            this.tb_display.ReadOnly = true;
            this.tb_display.Size = new System.Drawing.Size(246, 40);
            this.tb_display.TabIndex = 0;
            this.tb_display.TabStop = false;
            this.tb_display.Text = "0";
            this.tb_display.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(262, 310);
            this.Controls.Add(this.tb_display);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ماشین حساب";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tb_display;
    }
}
