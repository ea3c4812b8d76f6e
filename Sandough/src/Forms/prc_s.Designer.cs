namespace Sandough.Forms
{
    partial class prc_s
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_nam = new System.Windows.Forms.TextBox();
            this.tb_barcod = new System.Windows.Forms.TextBox();
            this.tb_unit = new System.Windows.Forms.TextBox();
            this.tb_price = new System.Windows.Forms.TextBox();
            this.tb_pric = new System.Windows.Forms.TextBox();
            this.cmb_group = new System.Windows.Forms.ComboBox();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.Location = new System.Drawing.Point(250, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "نام کالا";
            this.label2.Location = new System.Drawing.Point(250, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "بارکد";
            this.label3.Location = new System.Drawing.Point(250, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "واحد";
            this.label4.Location = new System.Drawing.Point(250, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "قیمت فروش";
            this.label5.Location = new System.Drawing.Point(250, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "قیمت خرید";
            this.label6.Location = new System.Drawing.Point(250, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "گروه";
            // 
            // tb_nam
            // 
            this.tb_nam.Location = new System.Drawing.Point(20, 10);
            this.tb_nam.Name = "tb_nam";
            this.tb_nam.Size = new System.Drawing.Size(220, 20);
            this.tb_nam.TabIndex = 0;
            // 
            // tb_barcod
            // 
            this.tb_barcod.Location = new System.Drawing.Point(20, 38);
            this.tb_barcod.Name = "tb_barcod";
            this.tb_barcod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_barcod.Size = new System.Drawing.Size(220, 20);
            this.tb_barcod.TabIndex = 1;
            // 
            // tb_unit
            // 
            this.tb_unit.Location = new System.Drawing.Point(20, 66);
            this.tb_unit.Name = "tb_unit";
            this.tb_unit.Size = new System.Drawing.Size(220, 20);
            this.tb_unit.TabIndex = 2;
            this.tb_unit.Text = "عدد";
            // 
            // tb_price
            // 
            this.tb_price.Location = new System.Drawing.Point(20, 94);
            this.tb_price.Name = "tb_price";
            this.tb_price.Size = new System.Drawing.Size(220, 20);
            this.tb_price.TabIndex = 3;
            // 
            // tb_pric
            // 
            this.tb_pric.Location = new System.Drawing.Point(20, 122);
            this.tb_pric.Name = "tb_pric";
            this.tb_pric.Size = new System.Drawing.Size(220, 20);
            this.tb_pric.TabIndex = 4;
            // 
            // cmb_group
            // 
            this.cmb_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_group.Location = new System.Drawing.Point(20, 150);
            this.cmb_group.Name = "cmb_group";
            this.cmb_group.Size = new System.Drawing.Size(220, 21);
            this.cmb_group.TabIndex = 5;
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(250, 185);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(100, 30);
            this.bt_save.TabIndex = 6;
            this.bt_save.Text = "ثبت";
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(140, 185);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 30);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "انصراف";
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // prc_s
            // 
            this.AcceptButton = this.bt_save;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(360, 225);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_nam);
            this.Controls.Add(this.tb_barcod);
            this.Controls.Add(this.tb_unit);
            this.Controls.Add(this.tb_price);
            this.Controls.Add(this.tb_pric);
            this.Controls.Add(this.cmb_group);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "prc_s";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "تعریف کالا";
            this.Load += new System.EventHandler(this.prc_s_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_nam;
        private System.Windows.Forms.TextBox tb_barcod;
        private System.Windows.Forms.TextBox tb_unit;
        private System.Windows.Forms.TextBox tb_price;
        private System.Windows.Forms.TextBox tb_pric;
        private System.Windows.Forms.ComboBox cmb_group;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_cancel;
    }
}
