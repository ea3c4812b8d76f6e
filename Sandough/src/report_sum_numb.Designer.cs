namespace Sandough
{
    partial class report_sum_numb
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
            this.label1 = new System.Windows.Forms.Label();
            this.tb_dt = new System.Windows.Forms.TextBox();
            this.bt_show = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.lb_msg = new System.Windows.Forms.Label();
            this.dg_sum = new System.Windows.Forms.DataGridView();
            this.nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expr1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_sum)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tb_dt);
            this.panel1.Controls.Add(this.bt_show);
            this.panel1.Controls.Add(this.bt_exit);
            this.panel1.Controls.Add(this.lb_msg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 40);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(350, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 21);
            this.label1.Text = "تاريخ:";
            // 
            // tb_dt
            // 
            this.tb_dt.Location = new System.Drawing.Point(250, 10);
            this.tb_dt.Name = "tb_dt";
            this.tb_dt.Size = new System.Drawing.Size(95, 21);
            this.tb_dt.TabIndex = 0;
            // 
            // bt_show
            // 
            this.bt_show.Location = new System.Drawing.Point(170, 8);
            this.bt_show.Name = "bt_show";
            this.bt_show.Size = new System.Drawing.Size(75, 25);
            this.bt_show.TabIndex = 1;
            this.bt_show.Text = "نمايش";
            this.bt_show.Click += new System.EventHandler(this.bt_show_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(90, 8);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(75, 25);
            this.bt_exit.TabIndex = 2;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // lb_msg
            // 
            this.lb_msg.ForeColor = System.Drawing.Color.Red;
            this.lb_msg.Location = new System.Drawing.Point(5, 10);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(80, 21);
            // 
            // dg_sum
            // 
            this.dg_sum.AllowUserToAddRows = false;
            this.dg_sum.AutoGenerateColumns = false;
            this.dg_sum.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.nam, this.expr1 });
            this.dg_sum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_sum.Location = new System.Drawing.Point(0, 40);
            this.dg_sum.Name = "dg_sum";
            this.dg_sum.ReadOnly = true;
            this.dg_sum.Size = new System.Drawing.Size(420, 380);
            this.dg_sum.TabIndex = 3;
            // 
            // nam
            // 
            this.nam.DataPropertyName = "nam";
            this.nam.HeaderText = "نام كالا";
            this.nam.Name = "nam";
            this.nam.Width = 250;
            // 
            // expr1
            // 
            this.expr1.DataPropertyName = "Expr1";
            this.expr1.HeaderText = "تعداد";
            this.expr1.Name = "expr1";
            // 
            // report_sum_numb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 420);
            this.Controls.Add(this.dg_sum);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "report_sum_numb";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "گزارش مجموع فروش";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_sum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_dt;
        private System.Windows.Forms.Button bt_show;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Label lb_msg;
        private System.Windows.Forms.DataGridView dg_sum;
        private System.Windows.Forms.DataGridViewTextBoxColumn nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn expr1;
    }
}
