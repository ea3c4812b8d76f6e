using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// The calculator of b1's calculator button: digits, the four operations, C and Backspace,
    /// worked in decimal left to right as they are pressed (buttons or keyboard; Enter is "=",
    /// Escape closes).
    /// </summary>
    public partial class frmMain : Form
    {
        private decimal acc = 0;
        private string op = "";
        private bool fresh = true;

        public frmMain()
        {
            InitializeComponent();
            string[] keys = { "C", "←", "÷", "×", "7", "8", "9", "-", "4", "5", "6", "+", "1", "2", "3", "=", "0", "." };
            for (int i = 0; i < keys.Length; i++)
            {
                Button b = new Button();
                b.Text = keys[i];
                b.Name = "bt_" + i;
                b.Font = new Font(this.Font.FontFamily, 14F);
                // "0" takes two columns, so "." goes in the one after it.
                b.Bounds = new Rectangle(8 + (keys[i] == "." ? 2 : i % 4) * 62, 58 + i / 4 * 50, keys[i] == "0" ? 124 : 60, 48);
                b.Click += key_Click;
                Controls.Add(b);
            }
            ActiveControl = tb_display;
        }

        private void key_Click(object sender, EventArgs e)
        {
            press(((Control)sender).Text);
            // The display keeps the focus, so Enter and the typed keys go to KeyPress rather than
            // clicking the last button again.
            tb_display.Focus();
        }

        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            string k = e.KeyChar == '*' ? "×" : e.KeyChar == '/' ? "÷" : e.KeyChar == '\r' ? "=" : e.KeyChar == '\b' ? "←" : e.KeyChar.ToString();
            if ("0123456789.+-×÷=←cC".Contains(k)) press(k.ToUpper());
            e.Handled = true;
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void press(string k)
        {
            if (char.IsDigit(k[0]) || k == ".")
            {
                if (fresh) tb_display.Text = k == "." ? "0." : k;
                else if (k != "." || !tb_display.Text.Contains(".")) tb_display.Text += k;
                fresh = false;
                return;
            }
            if (k == "C")
            {
                acc = 0; op = ""; fresh = true; tb_display.Text = "0";
                return;
            }
            if (k == "←")
            {
                if (!fresh) tb_display.Text = tb_display.Text.Length > 1 ? tb_display.Text.Substring(0, tb_display.Text.Length - 1) : "0";
                return;
            }
            // An operator or "=": the pending operation runs on the number just typed; pressing
            // two operators in a row only replaces the first.
            try
            {
                decimal v = decimal.Parse(tb_display.Text, CultureInfo.InvariantCulture);
                if (!fresh && op != "")
                    acc = Math.Round(op == "+" ? acc + v : op == "-" ? acc - v : op == "×" ? acc * v : acc / v, 10);
                else if (!fresh || op == "")
                    acc = v;
                tb_display.Text = acc.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Division by zero or an overflow: the error is shown and the next key starts over.
                acc = 0;
                tb_display.Text = "خطا";
            }
            op = k == "=" ? "" : k;
            fresh = true;
        }
    }
}
