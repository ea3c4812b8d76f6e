/*
 * Defines a fixed-size, right-to-left dialog window that hosts a WPF ElementHost, picks a theme
 * when it loads, and lets the user drag the window with the mouse. The constructor runs
 * InitializeComponent first and then sets its own property values, so its border style and back
 * color replace the designer's. On load, the theme id decides which controls are visible and the
 * back color. MouseDown stores the grab point that MouseMove uses to move the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Sandough.Classes;
namespace Sandough
{
    public class origianl : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Cursor position within the pressed control, recorded at MouseDown; MouseMove subtracts
        /// it so the grabbed point stays under the cursor.
        /// </summary>
        private int x = 0;
        private int y = 0; 
        public origianl()
        {            
            // Must come before the settings below, because InitializeComponent sets FixedSingle
            // and Gray, and these later lines overwrite them.
            InitializeComponent();
            this.KeyPreview = true;
            this.MaximizeBox = false; 
            this.MinimizeBox = false;
            this.ShowInTaskbar=false;
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.BackColor = System.Drawing.Color.WhiteSmoke;

            this.ForeColor = Color.Black;

            this.Font = new System.Drawing.Font("tahoma", 10F);
            this.RightToLeft =System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            mainclass.farsiLanguage(); 
        }


        private void origianl_Load(object sender, System.EventArgs e)
        {
            // The id is fixed, so the back-color branches below always end on White.
            string id = "Theme2";

            // Hides the last three controls (or as many as the form holds), then shows those
            // named id.
            for (int i = this.Controls.Count - 1; i >= 0 && i >= this.Controls.Count - 3; i--)
                this.Controls[i].Visible = false;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                // Case-sensitive exact name match; a control hidden above becomes visible again if
                // its name equals id.
                if (string.Compare(this.Controls[i].Name, id) == 0)
                    this.Controls[i].Visible = true;
            }
            if (string.Compare(id, "Theme2") == 0)
                this.BackColor = System.Drawing.Color.White;
            else if (string.Compare(id, "Theme1") == 0)
                this.BackColor = System.Drawing.Color.WhiteSmoke;
            else if (string.Compare(id, "Theme3") == 0)
                this.BackColor = System.Drawing.Color.White;


        }

        private void label_move_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            x = e.Location.X;

            y = e.Location.Y;
        }

        private void label_move_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The new position is the old position plus the cursor's shift since MouseDown:
                // grabbed at x=10 and now at e.X=25, Left grows by 15.
                this.Left = e.X + this.Left - x;
                this.Top = e.Y + this.Top - y;
            }
        }

        private void Theme3_ChildChanged(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {

        }



        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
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
            this.original1 = new System.Windows.Forms.Integration.ElementHost();
   
   
            this.SuspendLayout();
            // 
            // original1
            // 
            this.original1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.original1.Location = new System.Drawing.Point(0, 0);
            this.original1.Name = "original1";
         
            this.original1.Size = new System.Drawing.Size(400, 300);
            this.original1.TabIndex = 6;
            this.original1.ChildChanged += new System.EventHandler<System.Windows.Forms.Integration.ChildChangedEventArgs>(Theme3_ChildChanged);
            this.original1.Child = null;
            // 
            // origianl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor =  System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.original1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "origianl";
            this.Text = "origianl";
            this.Load += new System.EventHandler(this.origianl_Load);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Integration.ElementHost original1;

        #endregion
    }
}
