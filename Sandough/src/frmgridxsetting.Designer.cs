namespace Sandough
{
    partial class frmgridxsetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.trv1 = new System.Windows.Forms.TreeView();
            this.btnDgLineColor = new System.Windows.Forms.Button();
            this.btnBgColor = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.btnFont = new System.Windows.Forms.Button();
            this.txtsample = new System.Windows.Forms.TextBox();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cb1);
            this.panel1.Controls.Add(this.trv1);
            this.panel1.Controls.Add(this.btnDgLineColor);
            this.panel1.Controls.Add(this.btnBgColor);
            this.panel1.Controls.Add(this.btnFontColor);
            this.panel1.Controls.Add(this.btnFont);
            this.panel1.Controls.Add(this.txtsample);
            this.panel1.Location = new System.Drawing.Point(-1, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(327, 224);
            this.panel1.TabIndex = 0;
            // 
            // cb1
            // 
            this.cb1.AutoSize = true;
            this.cb1.Location = new System.Drawing.Point(12, 186);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(97, 17);
            this.cb1.TabIndex = 12;
            this.cb1.Text = "فعالسازی فیلتر";
            this.cb1.UseVisualStyleBackColor = true;
            this.cb1.Visible = false;
            this.cb1.CheckedChanged += new System.EventHandler(this.cb1_CheckedChanged);
            // 
            // trv1
            // 
            this.trv1.CheckBoxes = true;
            this.trv1.Location = new System.Drawing.Point(11, 9);
            this.trv1.Name = "trv1";
            this.trv1.RightToLeftLayout = true;
            this.trv1.Size = new System.Drawing.Size(214, 166);
            this.trv1.TabIndex = 11;
            this.trv1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trv1_AfterCheck);
            // 
            // btnDgLineColor
            // 
            this.btnDgLineColor.Location = new System.Drawing.Point(232, 142);
            this.btnDgLineColor.Name = "btnDgLineColor";
            this.btnDgLineColor.Size = new System.Drawing.Size(80, 34);
            this.btnDgLineColor.TabIndex = 10;
            this.btnDgLineColor.Text = "رنگ خطوط جدول";
            this.btnDgLineColor.UseVisualStyleBackColor = true;
            this.btnDgLineColor.Click += new System.EventHandler(this.btnDgLineColor_Click);
            // 
            // btnBgColor
            // 
            this.btnBgColor.Location = new System.Drawing.Point(232, 99);
            this.btnBgColor.Name = "btnBgColor";
            this.btnBgColor.Size = new System.Drawing.Size(80, 34);
            this.btnBgColor.TabIndex = 9;
            this.btnBgColor.Text = "رنگ پس زمينه";
            this.btnBgColor.UseVisualStyleBackColor = true;
            this.btnBgColor.Click += new System.EventHandler(this.btnBgColor_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.Location = new System.Drawing.Point(232, 56);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(80, 34);
            this.btnFontColor.TabIndex = 8;
            this.btnFontColor.Text = "رنگ فونت";
            this.btnFontColor.UseVisualStyleBackColor = true;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(232, 14);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(80, 34);
            this.btnFont.TabIndex = 6;
            this.btnFont.Text = "فونت";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // txtsample
            // 
            this.txtsample.Location = new System.Drawing.Point(150, 182);
            this.txtsample.Name = "txtsample";
            this.txtsample.Size = new System.Drawing.Size(162, 21);
            this.txtsample.TabIndex = 5;
            this.txtsample.Text = "متن مثال";
            this.txtsample.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(150, 246);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 25);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "مشاهده";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(6, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "خروج";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(77, 246);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(66, 25);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "ذخيره";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(225, 246);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(94, 25);
            this.btnReset.TabIndex = 14;
            this.btnReset.Text = "حالت پيش فرض";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // frmgridxsetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 278);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmgridxsetting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيمات جدول";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmgridxsetting_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmgridxsetting_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmgridxsetting_KeyDown);
            this.InputLanguageChanging += new System.Windows.Forms.InputLanguageChangingEventHandler(this.frmgridxsetting_InputLanguageChanging);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
