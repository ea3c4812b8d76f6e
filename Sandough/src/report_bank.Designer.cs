namespace Sandough
{
    partial class report_bank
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
            Janus.Windows.GridEX.GridEXLayout dg_sum_bank_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(report_bank));
            this.dg_sum_bank = new Janus.Windows.GridEX.GridEX();
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.uiButton2 = new Janus.Windows.EditControls.UIButton();
            this.cb_user = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg_sum_bank)).BeginInit();
            this.SuspendLayout();
            // 
            // dg_sum_bank
            // 
            this.dg_sum_bank.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dg_sum_bank_DesignTimeLayout.LayoutString = resources.GetString("dg_sum_bank_DesignTimeLayout.LayoutString");
            this.dg_sum_bank.DesignTimeLayout = dg_sum_bank_DesignTimeLayout;
            this.dg_sum_bank.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dg_sum_bank.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.dg_sum_bank.Font = new System.Drawing.Font("B Yekan", 9.75F);
            this.dg_sum_bank.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_sum_bank.GroupByBoxVisible = false;
            this.dg_sum_bank.Location = new System.Drawing.Point(0, 49);
            this.dg_sum_bank.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dg_sum_bank.Name = "dg_sum_bank";
            this.dg_sum_bank.Size = new System.Drawing.Size(457, 245);
            this.dg_sum_bank.TabIndex = 0;
            this.dg_sum_bank.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_sum_bank.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dg_sum_bank.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // uiButton1
            // 
            this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton1.Location = new System.Drawing.Point(382, 302);
            this.uiButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(75, 44);
            this.uiButton1.TabIndex = 1;
            this.uiButton1.Text = "خروج";
            this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // uiButton2
            // 
            this.uiButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton2.Location = new System.Drawing.Point(301, 302);
            this.uiButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Size = new System.Drawing.Size(75, 44);
            this.uiButton2.TabIndex = 2;
            this.uiButton2.Text = "چاپ";
            this.uiButton2.Click += new System.EventHandler(this.uiButton2_Click);
            this.uiButton2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.uiButton2_PreviewKeyDown);
            // 
            // cb_user
            // 
            this.cb_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_user.FormattingEnabled = true;
            this.cb_user.Location = new System.Drawing.Point(226, 12);
            this.cb_user.Name = "cb_user";
            this.cb_user.Size = new System.Drawing.Size(182, 25);
            this.cb_user.TabIndex = 3;
            this.cb_user.SelectedIndexChanged += new System.EventHandler(this.cb_user_SelectedIndexChanged);
            this.cb_user.SelectedValueChanged += new System.EventHandler(this.cb_user_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(423, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "کاربر";
            // 
            // report_bank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 362);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_user);
            this.Controls.Add(this.uiButton2);
            this.Controls.Add(this.uiButton1);
            this.Controls.Add(this.dg_sum_bank);
            this.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "report_bank";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "گزارش جمع دریافت به تفکیک بانک";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.report_bank_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_sum_bank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Janus.Windows.GridEX.GridEX dg_sum_bank;
        private Janus.Windows.EditControls.UIButton uiButton1;
        private Janus.Windows.EditControls.UIButton uiButton2;
        private System.Windows.Forms.ComboBox cb_user;
        private System.Windows.Forms.Label label1;
    }
}
