namespace Sandough.Forms
{
    partial class setting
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_sandogh = new System.Windows.Forms.TabPage();
            this.dg_sandogh = new System.Windows.Forms.DataGridView();
            this.s_nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tp_user = new System.Windows.Forms.TabPage();
            this.dg_user = new System.Windows.Forms.DataGridView();
            this.u_nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u_val = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.lb_msg = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tp_sandogh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_sandogh)).BeginInit();
            this.tp_user.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_user)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tp_sandogh);
            this.tabControl1.Controls.Add(this.tp_user);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(420, 420);
            // 
            // tp_sandogh
            // 
            this.tp_sandogh.Controls.Add(this.dg_sandogh);
            this.tp_sandogh.Name = "tp_sandogh";
            this.tp_sandogh.Text = "تنظيمات صندوق";
            // 
            // dg_sandogh
            // 
            this.dg_sandogh.AllowUserToAddRows = false;
            this.dg_sandogh.AllowUserToDeleteRows = false;
            this.dg_sandogh.AutoGenerateColumns = false;
            this.dg_sandogh.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.s_nam, this.s_val });
            this.dg_sandogh.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_sandogh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_sandogh.Name = "dg_sandogh";
            this.dg_sandogh.TabIndex = 0;
            // 
            // s_nam
            // 
            this.s_nam.DataPropertyName = "nam";
            this.s_nam.HeaderText = "تنظيم";
            this.s_nam.Name = "s_nam";
            // 
            // s_val
            // 
            this.s_val.DataPropertyName = "val";
            this.s_val.HeaderText = "مقدار";
            this.s_val.Name = "s_val";
            // 
            // tp_user
            // 
            this.tp_user.Controls.Add(this.dg_user);
            this.tp_user.Name = "tp_user";
            this.tp_user.Text = "تنظيمات كاربر";
            // 
            // dg_user
            // 
            this.dg_user.AllowUserToAddRows = false;
            this.dg_user.AllowUserToDeleteRows = false;
            this.dg_user.AutoGenerateColumns = false;
            this.dg_user.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.u_nam, this.u_val });
            this.dg_user.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_user.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_user.Name = "dg_user";
            this.dg_user.TabIndex = 0;
            // 
            // u_nam
            // 
            this.u_nam.DataPropertyName = "nam";
            this.u_nam.HeaderText = "تنظيم";
            this.u_nam.Name = "u_nam";
            // 
            // u_val
            // 
            this.u_val.DataPropertyName = "val";
            this.u_val.HeaderText = "مقدار";
            this.u_val.Name = "u_val";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bt_save);
            this.panel1.Controls.Add(this.bt_exit);
            this.panel1.Controls.Add(this.lb_msg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 420);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 40);
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(100, 7);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(80, 27);
            this.bt_save.TabIndex = 1;
            this.bt_save.Text = "ثبت";
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(10, 7);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(80, 27);
            this.bt_exit.TabIndex = 2;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // lb_msg
            // 
            this.lb_msg.ForeColor = System.Drawing.Color.Red;
            this.lb_msg.Location = new System.Drawing.Point(190, 10);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(220, 21);
            // 
            // setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 460);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "setting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظیمات";
            this.Load += new System.EventHandler(this.setting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tp_sandogh.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_sandogh)).EndInit();
            this.tp_user.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_user)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tp_sandogh;
        private System.Windows.Forms.DataGridView dg_sandogh;
        private System.Windows.Forms.TabPage tp_user;
        private System.Windows.Forms.DataGridView dg_user;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_val;
        private System.Windows.Forms.DataGridViewTextBoxColumn u_nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn u_val;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;
        private System.Windows.Forms.Label lb_msg;
    }
}
