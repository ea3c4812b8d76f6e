using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// The on-screen keyboard of b1, cast2 and close. Its keys never take the focus, so a press
    /// goes to the control that has it: text is typed straight into a text box, and Enter (or any
    /// key aimed at another control) is sent with SendKeys, as b1's touch buttons do.
    /// </summary>
    public class keybord345 : UserControl
    {
        // One string per row, left to right; ← is Backspace, ↵ Enter and ␣ the space bar.
        private static readonly string[] rows = { "1234567890←", "ضصثقفغعهخحجچ", "شسیبلاتنمکگ↵", "ظطزرذدپو.-␣" };

        private class key : Button
        {
            public key() { SetStyle(ControlStyles.Selectable, false); }
        }

        public keybord345()
        {
            SuspendLayout();
            foreach (string row in rows)
                foreach (char c in row)
                {
                    key k = new key();
                    k.Text = c.ToString();
                    k.FlatStyle = FlatStyle.Flat;
                    k.BackColor = Color.White;
                    k.Click += key_Click;
                    Controls.Add(k);
                }
            ResumeLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int n = 0;
            for (int r = 0; r < rows.Length; r++)
                for (int i = 0; i < rows[r].Length; i++)
                    Controls[n++].Bounds = new Rectangle(i * Width / rows[r].Length, r * Height / rows.Length,
                        Width / rows[r].Length, Height / rows.Length);
        }

        private void key_Click(object sender, EventArgs e)
        {
            string k = ((Control)sender).Text;
            Control c = FindForm();
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                c = ((ContainerControl)c).ActiveControl;
            TextBoxBase t = c as TextBoxBase;
            if (k == "␣") k = " ";
            if (t == null || k == "↵")
            {
                SendKeys.Send(k == "↵" ? "{ENTER}" : k == "←" ? "{BACKSPACE}" : k);
                return;
            }
            if (k == "←")
            {
                if (t.SelectionLength == 0 && t.SelectionStart > 0) t.Select(t.SelectionStart - 1, 1);
                k = "";
            }
            t.SelectedText = k;
        }
    }
}
