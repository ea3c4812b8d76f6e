using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// The quick-pick panel of b1 (hot_kala): one button per row of dt (the items marked with
    /// Ctrl+F2, from hot_kala_sp), laid out in wp × hp. A pick adds one of the item to the current
    /// receipt through b1.addtoprctmp2 after the checks Enter on the goods grid makes.
    /// </summary>
    public class UserControl1 : UserControl
    {
        public DataTable dt;
        public int wp;
        public int hp;
        private string addtext = "";
        private int block = 0;

        // A pick never takes the focus, so a scanner's Enter goes on to the goods grid.
        private class pick : Button
        {
            public pick() { SetStyle(ControlStyles.Selectable, false); }
        }

        /// <summary>
        /// Rebuilds the buttons: as many columns of about 120 pixels as fit in wp, and rows that
        /// share hp, each between 36 and 60 pixels high (AutoScroll shows the rest).
        /// </summary>
        public void refrsh_c()
        {
            try
            {
                SuspendLayout();
                while (Controls.Count > 0) Controls[0].Dispose();
                if (dt == null || dt.Rows.Count == 0) return;
                int cols = Math.Max(1, wp / 120);
                int w = Math.Max(40, wp / cols - 4);
                int rows = (dt.Rows.Count + cols - 1) / cols;
                int h = Math.Max(36, Math.Min(60, hp / rows - 4));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Button b = new pick();
                    b.Text = dt.Rows[i]["nam"].ToString();
                    b.Tag = dt.Rows[i]["id"];
                    b.Bounds = new Rectangle(2 + (cols - 1 - i % cols) * (w + 4), 2 + i / cols * (h + 4), w, h);
                    b.BackColor = Color.White;
                    b.Click += kala_Click;
                    Controls.Add(b);
                }
            }
            catch (Exception ex)
            {
                addtext = "ساخت دكمه هاي كالاهاي پرفروش"; block = 7101;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "hot_kala_sp,refrsh_c()", ex.Message, "");
            }
            finally
            {
                ResumeLayout();
            }
        }

        private void kala_Click(object sender, EventArgs e)
        {
            b1 owner = FindForm() as b1;
            if (owner == null) return;
            try
            {
                owner.idkala = Convert.ToInt32(((Control)sender).Tag);
                int fishno = Convert.ToInt32(owner.tb_FishNo.Text);
                // The checks Enter on the goods grid makes before adding (b1_PreviewKeyDown, Keys.Return).
                if (globalvariables.cup204 == false && Convert.ToInt32(run_sp.idcasttmp(fishno).Rows[0]["printcount"]) > 0)
                {
                    owner.paly_sound();
                    if (main.chk_cart() == false)
                    {
                        MessageBox.Show("اين فيش چاپ شده است و امكان ايجاد تغيير در آن وجود ندارد");
                        return;
                    }
                }
                if (main.chk_factor_type(fishno) == 1)
                {
                    owner.paly_sound();
                    MessageBox.Show("نوع این فاکتور مرجوعی است و امکان ثبت کالا با تعداد مثبت در آن وجود ندارد");
                    return;
                }
                if (!run_sp.check_credit_addkala(Convert.ToInt32(owner.txt17.Text), Convert.ToDecimal(run_sp.Numbq(owner.idkala).Rows[0]["price"]), fishno))
                {
                    owner.paly_sound();
                    MessageBox.Show("عدم امکان ثبت کالا ، بدهی بیش از اعتبار است");
                    return;
                }
                owner.addtoprctmp2(1, owner.idkala, 0, 0);
            }
            catch (Exception ex)
            {
                addtext = "افزودن كالاي پرفروش به فيش"; block = 7102;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,kala_Click()", ex.Message, "");
            }
        }
    }
}
