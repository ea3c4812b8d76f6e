namespace Sandough.Forms
{
    partial class trazo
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
            this.chk_tarazo = new System.Windows.Forms.CheckBox();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chk_tarazo
            // 
            this.chk_tarazo.Location = new System.Drawing.Point(15, 15);
            this.chk_tarazo.Name = "chk_tarazo";
            this.chk_tarazo.Size = new System.Drawing.Size(230, 24);
            this.chk_tarazo.TabIndex = 0;
            this.chk_tarazo.Text = "خواندن باركد ترازو در صندوق";
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(100, 50);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(80, 27);
            this.bt_save.TabIndex = 1;
            this.bt_save.Text = "ثبت";
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(15, 50);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(80, 27);
            this.bt_exit.TabIndex = 2;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // trazo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 90);
            this.Controls.Add(this.chk_tarazo);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "trazo";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ترازو ها";
            this.Load += new System.EventHandler(this.trazo_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chk_tarazo;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;
    }
}
