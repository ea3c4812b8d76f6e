using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// The on-screen keyboard of b1, cast2 and close. Its keys never take the focus, so a press
    /// goes to the control that has it: text is typed straight into a text box, a character aimed
    /// at another control is handed to its KeyPress (b1's goods grid starts its search there), and
    /// Enter and Backspace are sent with SendKeys, as b1's touch buttons do.
    /// </summary>
    public class keybord345 : UserControl
    {
        // One string per row, left to right; ← is Backspace, ↵ Enter and ␣ the space bar.
        private static readonly string[] rows = { "1234567890←", "ضصثقفغعهخحجچ", "شسیبلاتنمکگ↵", "ظطزرذدپو.-␣" };
        private string addtext = "";
        private int block = 0;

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
            try
            {
                string k = ((Control)sender).Text;
                Control c = FindForm();
                while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                    c = ((ContainerControl)c).ActiveControl;
                TextBoxBase t = c as TextBoxBase;
                if (k == "␣") k = " ";
                if (k == "↵" || (t == null && k == "←"))
                {
                    SendKeys.Send(k == "↵" ? "{ENTER}" : "{BACKSPACE}");
                    return;
                }
                if (t == null)
                {
                    // SendKeys cannot type a Persian letter under Mono, so the character is raised as
                    // the control's own key press.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyPressEventArgs(k[0]) });
                    return;
                }
                if (k == "←")
                {
                    if (t.SelectionLength == 0 && t.SelectionStart > 0) t.Select(t.SelectionStart - 1, 1);
                    k = "";
                }
                t.SelectedText = k;
            }
            catch (Exception ex)
            {
                addtext = "فشردن كليد صفحه كليد لمسي"; block = 7001;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,key_Click()", ex.Message, "");
            }
        }
    }
}
