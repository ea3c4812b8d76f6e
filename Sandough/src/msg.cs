/*
 * Shows a block-numbered message box; for example, ok(5, "x") joins the fixed prefix, "5", a space
 * and "x".
 */
using System;
using System.Windows.Forms;

namespace Sandough
{
    public class msg
    {
        public static void ok(int block, string addtext)
        {
            System.String msg = "مشكل  در اجراي بلوك " + block.ToString().Trim() + " " + addtext;
            MessageBox.Show(msg, "حسابداري نمونه", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }   
    }     
}
