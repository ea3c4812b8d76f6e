/*
 * Shows a fixed-size, right-to-left dialog that hosts an ElementHost and applies a theme when it
 * loads. The constructor runs after InitializeComponent, so its appearance settings replace the
 * designer's. On Load the theme name decides which control stays visible and what background
 * colour the form uses. The label_move handlers let the user drag the form: MouseDown records the
 * grab point and MouseMove shifts the form while the left button is held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Sandough
{
    public partial class origianl : Form
    {


        /// <summary>
        /// Cursor position inside the drag label at mouse-down, used as the reference for each
        /// move.
        /// </summary>
        int x = 0, y = 0;

        public origianl()
        {
            InitializeComponent();

            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Replaces the designer's FixedSingle border, since this runs after
            // InitializeComponent.
            FormBorderStyle = FormBorderStyle.Fixed3D;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ForeColor = Color.Black;
            this.Font = new Font("tahoma", 10);
            this.RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;

            mainclass.farsiLanguage();
        }

        private void origianl_Load(object sender, EventArgs e)
        {
            string thename = "Theme2";
            // Hides the last three controls in the collection (or as many as the form holds),
            // then shows only the one whose name equals thename.
            for (int i = this.Controls.Count - 1; i >= 0 && i >= this.Controls.Count - 3; i--)
                this.Controls[i].Visible = false;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (string.Compare(this.Controls[i].Name, thename) == 0)
                {
                    this.Controls[i].Visible = true;
                }
            }

            // thename is fixed to "Theme2", so only this branch runs and the background becomes
            // White.
            if (string.Compare(thename, "Theme2") == 0)
            {
                this.BackColor = System.Drawing.Color.White;
            }
            else if (string.Compare(thename, "Theme1") == 0)
            {
                this.BackColor = System.Drawing.Color.WhiteSmoke;
            }
            else if (string.Compare(thename, "Theme3") == 0)
            {
                this.BackColor = System.Drawing.Color.White;
            }
        }
        private void label_move_MouseDown(object sender, MouseEventArgs e)
        {
            x = e.Location.X;
            y = e.Location.Y;
        }
        private void label_move_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.X is relative to the label, which moves with the form, so adding e.X - x keeps
                // the grab point under the cursor; grabbing at x=10 and moving to 15 shifts the
                // form 5 px right.
                this.Left += e.X - x;
                this.Top += e.Y - y;
            }
        }


        private void Theme3_ChildChanged(object sender, ChildChangedEventArgs e)
        {

        }



    }
}
