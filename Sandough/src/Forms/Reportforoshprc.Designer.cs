namespace Sandough.Forms
{
    partial class Reportforoshprc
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dg_reportforoshprc = new System.Windows.Forms.DataGridView();
            this.nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expr1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_gozaresh = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_dt = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_reportforoshprc)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.tb_dt);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.panel1.Location = new System.Drawing.Point(0, -3);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel1.Size = new System.Drawing.Size(342, 382);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dg_reportforoshprc);
            this.groupBox1.Controls.Add(this.tb_gozaresh);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 333);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // dg_reportforoshprc
            // 
            this.dg_reportforoshprc.AllowUserToAddRows = false;
            this.dg_reportforoshprc.AllowUserToDeleteRows = false;
            this.dg_reportforoshprc.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_reportforoshprc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_reportforoshprc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_reportforoshprc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nam,
            this.expr1});
            this.dg_reportforoshprc.Location = new System.Drawing.Point(4, 34);
            this.dg_reportforoshprc.Name = "dg_reportforoshprc";
            this.dg_reportforoshprc.ReadOnly = true;
            this.dg_reportforoshprc.Size = new System.Drawing.Size(328, 291);
            this.dg_reportforoshprc.TabIndex = 4;
            // 
            // nam
            // 
            this.nam.DataPropertyName = "nam";
            this.nam.HeaderText = "نام كالا";
            this.nam.Name = "nam";
            this.nam.ReadOnly = true;
            this.nam.Width = 220;
            // 
            // expr1
            // 
            this.expr1.DataPropertyName = "Expr1";
            this.expr1.HeaderText = "تعداد";
            this.expr1.Name = "expr1";
            this.expr1.ReadOnly = true;
            this.expr1.Width = 45;
            // 
            // tb_gozaresh
            // 
            this.tb_gozaresh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_gozaresh.Location = new System.Drawing.Point(127, 9);
            this.tb_gozaresh.Name = "tb_gozaresh";
            this.tb_gozaresh.Size = new System.Drawing.Size(99, 22);
            this.tb_gozaresh.TabIndex = 2;
            this.tb_gozaresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_gozaresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_gozaresh_KeyDown);
            this.tb_gozaresh.Leave += new System.EventHandler(this.tb_gozaresh_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label2.Location = new System.Drawing.Point(232, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "گزارش فروش روزانه:";
            // 
            // tb_dt
            // 
            this.tb_dt.Enabled = false;
            this.tb_dt.Location = new System.Drawing.Point(82, 347);
            this.tb_dt.Name = "tb_dt";
            this.tb_dt.Size = new System.Drawing.Size(63, 22);
            this.tb_dt.TabIndex = 17;
            this.tb_dt.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(232)))), ((int)(((byte)(227)))));
            this.groupBox2.Controls.Add(this.btnExit);
            this.groupBox2.Controls.Add(this.btnPrint);
            this.groupBox2.Location = new System.Drawing.Point(172, 334);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(157, 44);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(76, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 30);
            this.btnExit.TabIndex = 15;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(0, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 30);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "چاپ";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Reportforoshprc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(232)))), ((int)(((byte)(227)))));
            this.ClientSize = new System.Drawing.Size(341, 382);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Reportforoshprc";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "گزارش فروش";
            this.Load += new System.EventHandler(this.Reportforoshprc_Load);
            this.Shown += new System.EventHandler(this.Reportforoshprc_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reportforoshprc_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Reportforoshprc_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_reportforoshprc)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tb_gozaresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dg_reportforoshprc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn expr1;
        private System.Windows.Forms.TextBox tb_dt;
    }
}
