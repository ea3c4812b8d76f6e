using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
namespace Sandough
{
    public partial class origianl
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
            this.original1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // original1
            // 
            this.original1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.original1.Location = new System.Drawing.Point(0, 0);
            this.original1.Name = "original1";
            this.original1.Size = new System.Drawing.Size(400, 300);
            this.original1.TabIndex = 6;
            this.original1.ChildChanged += new System.EventHandler<System.Windows.Forms.Integration.ChildChangedEventArgs>(this.Theme3_ChildChanged);
            this.original1.Child = null;
            // 
            // origianl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.original1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "origianl";
            this.Text = "origianl";
            this.Load += new System.EventHandler(this.origianl_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Integration.ElementHost original1;
    }
}
