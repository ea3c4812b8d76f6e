namespace Sandough
{
    partial class send_to_server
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
            this.lb_lf = new System.Windows.Forms.Label();
            this.lf_c = new System.Windows.Forms.Label();
            this.lf_r = new System.Windows.Forms.Label();
            this.lb_lk = new System.Windows.Forms.Label();
            this.lk_c = new System.Windows.Forms.Label();
            this.lk_r = new System.Windows.Forms.Label();
            this.lb_ld = new System.Windows.Forms.Label();
            this.ld_c = new System.Windows.Forms.Label();
            this.ld_r = new System.Windows.Forms.Label();
            this.lb_ldk = new System.Windows.Forms.Label();
            this.ldk_c = new System.Windows.Forms.Label();
            this.ldk_r = new System.Windows.Forms.Label();
            this.lb_stut = new System.Windows.Forms.Label();
            this.bt_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(290, 21);
            this.label1.Text = "تعداد / رديف ارسال شده";
            // 
            // lb_lf
            // 
            this.lb_lf.Location = new System.Drawing.Point(200, 40);
            this.lb_lf.Name = "lb_lf";
            this.lb_lf.Size = new System.Drawing.Size(110, 21);
            this.lb_lf.Text = "فيشها:";
            // 
            // lf_c
            // 
            this.lf_c.Location = new System.Drawing.Point(110, 40);
            this.lf_c.Name = "lf_c";
            this.lf_c.Size = new System.Drawing.Size(80, 21);
            this.lf_c.Text = "0";
            // 
            // lf_r
            // 
            this.lf_r.Location = new System.Drawing.Point(20, 40);
            this.lf_r.Name = "lf_r";
            this.lf_r.Size = new System.Drawing.Size(80, 21);
            this.lf_r.Text = "0";
            // 
            // lb_lk
            // 
            this.lb_lk.Location = new System.Drawing.Point(200, 68);
            this.lb_lk.Name = "lb_lk";
            this.lb_lk.Size = new System.Drawing.Size(110, 21);
            this.lb_lk.Text = "اقلام:";
            // 
            // lk_c
            // 
            this.lk_c.Location = new System.Drawing.Point(110, 68);
            this.lk_c.Name = "lk_c";
            this.lk_c.Size = new System.Drawing.Size(80, 21);
            this.lk_c.Text = "0";
            // 
            // lk_r
            // 
            this.lk_r.Location = new System.Drawing.Point(20, 68);
            this.lk_r.Name = "lk_r";
            this.lk_r.Size = new System.Drawing.Size(80, 21);
            this.lk_r.Text = "0";
            // 
            // lb_ld
            // 
            this.lb_ld.Location = new System.Drawing.Point(200, 96);
            this.lb_ld.Name = "lb_ld";
            this.lb_ld.Size = new System.Drawing.Size(110, 21);
            this.lb_ld.Text = "دريافتها:";
            // 
            // ld_c
            // 
            this.ld_c.Location = new System.Drawing.Point(110, 96);
            this.ld_c.Name = "ld_c";
            this.ld_c.Size = new System.Drawing.Size(80, 21);
            this.ld_c.Text = "0";
            // 
            // ld_r
            // 
            this.ld_r.Location = new System.Drawing.Point(20, 96);
            this.ld_r.Name = "ld_r";
            this.ld_r.Size = new System.Drawing.Size(80, 21);
            this.ld_r.Text = "0";
            // 
            // lb_ldk
            // 
            this.lb_ldk.Location = new System.Drawing.Point(200, 124);
            this.lb_ldk.Name = "lb_ldk";
            this.lb_ldk.Size = new System.Drawing.Size(110, 21);
            this.lb_ldk.Text = "پرداختها:";
            // 
            // ldk_c
            // 
            this.ldk_c.Location = new System.Drawing.Point(110, 124);
            this.ldk_c.Name = "ldk_c";
            this.ldk_c.Size = new System.Drawing.Size(80, 21);
            this.ldk_c.Text = "0";
            // 
            // ldk_r
            // 
            this.ldk_r.Location = new System.Drawing.Point(20, 124);
            this.ldk_r.Name = "ldk_r";
            this.ldk_r.Size = new System.Drawing.Size(80, 21);
            this.ldk_r.Text = "0";
            // 
            // lb_stut
            // 
            this.lb_stut.ForeColor = System.Drawing.Color.Blue;
            this.lb_stut.Location = new System.Drawing.Point(20, 156);
            this.lb_stut.Name = "lb_stut";
            this.lb_stut.Size = new System.Drawing.Size(290, 21);
            // 
            // bt_exit
            // 
            this.bt_exit.Location = new System.Drawing.Point(20, 184);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(80, 27);
            this.bt_exit.TabIndex = 0;
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // send_to_server
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 222);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lb_lf);
            this.Controls.Add(this.lf_c);
            this.Controls.Add(this.lf_r);
            this.Controls.Add(this.lb_lk);
            this.Controls.Add(this.lk_c);
            this.Controls.Add(this.lk_r);
            this.Controls.Add(this.lb_ld);
            this.Controls.Add(this.ld_c);
            this.Controls.Add(this.ld_r);
            this.Controls.Add(this.lb_ldk);
            this.Controls.Add(this.ldk_c);
            this.Controls.Add(this.ldk_r);
            this.Controls.Add(this.lb_stut);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "send_to_server";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ارسال اطلاعات به سرور";
            this.Shown += new System.EventHandler(this.send_to_server_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lb_lf;
        public System.Windows.Forms.Label lf_c;
        public System.Windows.Forms.Label lf_r;
        private System.Windows.Forms.Label lb_lk;
        public System.Windows.Forms.Label lk_c;
        public System.Windows.Forms.Label lk_r;
        private System.Windows.Forms.Label lb_ld;
        public System.Windows.Forms.Label ld_c;
        public System.Windows.Forms.Label ld_r;
        private System.Windows.Forms.Label lb_ldk;
        public System.Windows.Forms.Label ldk_c;
        public System.Windows.Forms.Label ldk_r;
        private System.Windows.Forms.Label lb_stut;
        private System.Windows.Forms.Button bt_exit;
    }
}
