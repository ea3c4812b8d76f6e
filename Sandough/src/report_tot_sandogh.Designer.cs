namespace Sandough
{
    partial class report_tot_sandogh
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
            Janus.Windows.GridEX.GridEXLayout dg_tot_sandogh_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(report_tot_sandogh));
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmb_grouptype = new System.Windows.Forms.ComboBox();
            this.bt_print = new Janus.Windows.EditControls.UIButton();
            this.bt_exit = new Janus.Windows.EditControls.UIButton();
            this.dg_tot_sandogh = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_tot_sandogh)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.BorderColor = System.Drawing.Color.Black;
            this.uiGroupBox1.Controls.Add(this.label17);
            this.uiGroupBox1.Controls.Add(this.cmb_grouptype);
            this.uiGroupBox1.Location = new System.Drawing.Point(6, 1);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(779, 56);
            this.uiGroupBox1.TabIndex = 0;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2010;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(689, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 13);
            this.label17.TabIndex = 232;
            this.label17.Text = "نوع جمع بندی :";
            // 
            // cmb_grouptype
            // 
            this.cmb_grouptype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_grouptype.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmb_grouptype.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmb_grouptype.FormattingEnabled = true;
            this.cmb_grouptype.Items.AddRange(new object[] {
            "کامپیوتر",
            "کاربر",
            "کامپیوتر و کاربر"});
            this.cmb_grouptype.Location = new System.Drawing.Point(467, 22);
            this.cmb_grouptype.Name = "cmb_grouptype";
            this.cmb_grouptype.Size = new System.Drawing.Size(209, 21);
            this.cmb_grouptype.TabIndex = 1;
            this.cmb_grouptype.Tag = "label17,se";
            this.cmb_grouptype.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmb_grouptype_KeyDown);
            this.cmb_grouptype.Leave += new System.EventHandler(this.cmb_iduser_Leave);
            // 
            // bt_print
            // 
            this.bt_print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_print.Location = new System.Drawing.Point(695, 528);
            this.bt_print.Name = "bt_print";
            this.bt_print.ShowFocusRectangle = false;
            this.bt_print.Size = new System.Drawing.Size(90, 25);
            this.bt_print.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.bt_print.TabIndex = 2;
            this.bt_print.Tag = "pr";
            this.bt_print.Text = "چاپ";
            this.bt_print.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.bt_print.Click += new System.EventHandler(this.bt_print_Click);
            this.bt_print.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.bt_print_PreviewKeyDown);
            // 
            // bt_exit
            // 
            this.bt_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_exit.Location = new System.Drawing.Point(604, 528);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.ShowFocusRectangle = false;
            this.bt_exit.Size = new System.Drawing.Size(88, 25);
            this.bt_exit.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.bt_exit.TabIndex = 3;
            this.bt_exit.Tag = "ex";
            this.bt_exit.Text = "خروج";
            this.bt_exit.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // dg_tot_sandogh
            // 
            this.dg_tot_sandogh.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_tot_sandogh.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dg_tot_sandogh.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><GroupByBoxInfo>ستون دلخواه را براي مرتب سازي به اينحا بكشيد</GroupByBoxInfo></LocalizableData>";
            dg_tot_sandogh_DesignTimeLayout.LayoutString = resources.GetString("dg_tot_sandogh_DesignTimeLayout.LayoutString");
            this.dg_tot_sandogh.DesignTimeLayout = dg_tot_sandogh_DesignTimeLayout;
            this.dg_tot_sandogh.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextRow;
            this.dg_tot_sandogh.FocusCellFormatStyle.BackColor = System.Drawing.Color.CornflowerBlue;
            this.dg_tot_sandogh.FocusCellFormatStyle.BackColorGradient = System.Drawing.Color.CornflowerBlue;
            this.dg_tot_sandogh.FocusCellFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Solid;
            this.dg_tot_sandogh.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dg_tot_sandogh.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.dg_tot_sandogh.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.dg_tot_sandogh.GridLineColor = System.Drawing.SystemColors.ActiveCaption;
            this.dg_tot_sandogh.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_tot_sandogh.GroupByBoxVisible = false;
            this.dg_tot_sandogh.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dg_tot_sandogh.Location = new System.Drawing.Point(7, 63);
            this.dg_tot_sandogh.Name = "dg_tot_sandogh";
            this.dg_tot_sandogh.RecordNavigator = true;
            this.dg_tot_sandogh.SelectedFormatStyle.BackColor = System.Drawing.Color.CornflowerBlue;
            this.dg_tot_sandogh.SelectedFormatStyle.BackColorGradient = System.Drawing.Color.CornflowerBlue;
            this.dg_tot_sandogh.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Solid;
            this.dg_tot_sandogh.SelectedFormatStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dg_tot_sandogh.SelectedInactiveFormatStyle.BackColor = System.Drawing.Color.Cornsilk;
            this.dg_tot_sandogh.Size = new System.Drawing.Size(779, 459);
            this.dg_tot_sandogh.TabIndex = 4;
            this.dg_tot_sandogh.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_tot_sandogh.TotalRowFormatStyle.BackColor = System.Drawing.Color.LightGray;
            this.dg_tot_sandogh.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dg_tot_sandogh.TotalRowFormatStyle.ForeColor = System.Drawing.Color.DodgerBlue;
            this.dg_tot_sandogh.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dg_tot_sandogh.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dg_tot_sandogh.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dg_tot_sandogh_FormattingRow);
            this.dg_tot_sandogh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_tot_sandogh_KeyDown);
            this.dg_tot_sandogh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dg_tot_sandogh_MouseClick);
            // 
            // report_tot_sandogh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.dg_tot_sandogh);
            this.Controls.Add(this.bt_print);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.uiGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MinimizeBox = false;
            this.Name = "report_tot_sandogh";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "گزارش کلی فروش روز جاری";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.report_tot_sandogh_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmclose_sandogh_FormClosed);
            this.Load += new System.EventHandler(this.frmclose_sandogh_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmclose_sandogh_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_tot_sandogh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmb_grouptype;
        private Janus.Windows.EditControls.UIButton bt_print;
        private Janus.Windows.EditControls.UIButton bt_exit;
        private Janus.Windows.GridEX.GridEX dg_tot_sandogh;
    }
}
