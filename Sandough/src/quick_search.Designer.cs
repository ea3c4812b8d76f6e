namespace Sandough
{
    partial class quick_search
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
            Janus.Windows.GridEX.GridEXLayout dg_quick_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quick_search));
            this.dg_quick = new Janus.Windows.GridEX.GridEX();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_quick)).BeginInit();
            this.SuspendLayout();
            // 
            // dg_quick
            // 
            this.dg_quick.AllowColumnDrag = false;
            this.dg_quick.AlternatingColors = true;
            this.dg_quick.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dg_quick_DesignTimeLayout.LayoutString = resources.GetString("dg_quick_DesignTimeLayout.LayoutString");
            this.dg_quick.DesignTimeLayout = dg_quick_DesignTimeLayout;
            this.dg_quick.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_quick.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_quick.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_quick.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_quick.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_quick.GroupByBoxVisible = false;
            this.dg_quick.Location = new System.Drawing.Point(12, 12);
            this.dg_quick.Name = "dg_quick";
            this.dg_quick.RecordNavigator = true;
            this.dg_quick.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_quick.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_quick.Size = new System.Drawing.Size(734, 436);
            this.dg_quick.TabIndex = 13;
            this.dg_quick.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dg_quick.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dg_quick_CellValueChanged);
            this.dg_quick.CellUpdated += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dg_quick_CellUpdated);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button1.Location = new System.Drawing.Point(655, 454);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 35);
            this.button1.TabIndex = 14;
            this.button1.Text = "خروج";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // quick_search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 510);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dg_quick);
            this.Name = "quick_search";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "جستجوی سریع";
            this.Load += new System.EventHandler(this.quick_search_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_quick)).EndInit();
            this.ResumeLayout(false);

        }

        private Janus.Windows.GridEX.GridEX dg_quick;
        private System.Windows.Forms.Button button1;
    }
}
