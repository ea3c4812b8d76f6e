/*
 * Polls request_web every ten seconds until the current cast's requests finish, closing with OK on
 * completion and with the default Cancel when none exist. timer1 runs each check and then restarts
 * timer2, which prints a 1 to 10 counter, one step per second, to fill the wait.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlClient;

namespace Sandough.Forms
{
    public partial class show_web_stut : Form
    {
        public show_web_stut()
        {
            InitializeComponent();

            // Only the completion paths in timer1_Tick overwrite this with OK.
            this.DialogResult = DialogResult.Cancel;
        }

        private int s = 1;

        private void timer1_Tick(object sender, EventArgs e)
        {
            int idcast;
            int stut;

            DataSet ds = new DataSet();

            // Stopped during the check so ticks cannot overlap; it is re-enabled at the end unless
            // the form closed.
            timer1.Enabled = false;

            idcast = globalvariables.idmainmatch + 1;
            textBox1.Text = textBox1.Text + "\r\nبررسی ارسال اطلاعات";
            textBox1.SelectionStart = textBox1.Text.Length - 1;
            textBox1.SelectionLength = 0;
            textBox1.Refresh();
            // min over states 1 and 3 is 1 while any row is still at 1, so 3 comes back only when
            // every matching row has reached 3.
            ds = mainclass.selsql("select min(stut) as stut from request_web where (stut=1 or stut=3) and idcast= " + idcast.ToString());
            if (ds.Tables[0].Rows.Count > 0 && !Convert.IsDBNull(ds.Tables[0].Rows[0]["stut"]))
            {
                stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
            }
            else
            {
                MessageBox.Show("درخواستی وجود ندارد");
                this.Close();
                return;
            }

            // At 1 the code keeps polling; at 3 the same min test runs on states 2 and 4, where 2
            // keeps polling and 4 or no row closes with OK.
            if (stut == 3)
            {
                textBox1.Text = textBox1.Text + "\r\nارسال درخواست مقایسه اطلاعات ";
                ds = mainclass.selsql("select min(stut) as stut from request_web where (stut=2 or stut=4) and idcast= " + idcast.ToString());
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && !Convert.IsDBNull(ds.Tables[0].Rows[0]["stut"]))
                {
                    stut = Convert.ToInt32(ds.Tables[0].Rows[0]["stut"].ToString());
                }
                else
                {
                    MessageBox.Show("درخواستی برسی اطلاعات وجود ندارد");
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                if (stut == 4)
                {

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
            }
            timer1.Enabled = true;

            timer2.Enabled = true;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {

            // The first tick starts a new line with 1 and later ticks append -2 through -10, then
            // s resets to 1 and timer2 stops until timer1 restarts it.
            if (s == 1)
            {
                textBox1.Text = textBox1.Text + "\r\n";
                textBox1.Text = textBox1.Text + s.ToString();
                textBox1.SelectionStart = textBox1.Text.Length - 1;
                textBox1.SelectionLength = 0;
                s++;
                textBox1.Refresh();
            }
            else
            {
                textBox1.Text = textBox1.Text + "-" + s.ToString();
                textBox1.SelectionStart = textBox1.Text.Length - 1;
                textBox1.SelectionLength = 0;
                textBox1.Refresh();
                s++;
                if (s == 11)
                {
                    s = 1;
                    timer2.Enabled = false;
                }
            }
        }
    }
}
