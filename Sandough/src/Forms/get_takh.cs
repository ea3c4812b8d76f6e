/*
 * Edits the discount of one receipt row in idcasttmp. Shown reads the row's total into jam and
 * puts its stored discount back in the box, '.'-prefixed when it is a percentage. OK parses the
 * box, checks it against jam, writes both discount columns in one update and returns the amount in
 * Tag. jam is read only on Shown, so OK's checks use the total as it stood when the form opened.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// The discount on one receipt. The entry is an amount, or a percentage of the receipt total
    /// when it starts with '.' (".10" is 10 %, as in paytmp). OK writes takh_factor and
    /// per_takh_factor of the idcasttmp row and closes with the amount in Tag; b1 then reloads the
    /// receipt.
    /// </summary>
    public partial class get_takh : Form
    {
        private int fishno;
        /// <summary>The receipt total (idcasttmp.sumf) read when the form is shown.</summary>
        private decimal jam = 0;
        /// <summary>
        /// msg.ok block number and text; each catch sets both just before the call.
        /// </summary>
        private int block = 0;
        private string addtext = "";

        public get_takh(int fishNo)
        {
            InitializeComponent();
            fishno = fishNo;
            lbl_fishno.Text = fishNo.ToString();
        }

        private void get_takh_Shown(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "select convert(decimal, isnull(sumf, 0)) as sumf, isnull(takh_factor, 0) as takh_factor, " +
                                  "isnull(per_takh_factor, 0) as per_takh_factor from idcasttmp where id = @id";
                cmd.Parameters.AddWithValue("@id", fishno);
                DataTable dt = new DataTable();
                // Fill opens the closed connection and closes it itself, so this handler never
                // calls Open.
                new SqlDataAdapter(cmd).Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    jam = Convert.ToDecimal(dt.Rows[0]["sumf"]);
                    decimal per = Convert.ToDecimal(dt.Rows[0]["per_takh_factor"]);
                    // A stored percentage wins: per_takh_factor 10 shows as ".10"; when it is 0
                    // the box shows the magnitude of takh_factor instead.
                    tb_takh.Text = per != 0 ? "." + mainclass.cut_per(per.ToString())
                                            : mainclass.cut_per(Math.Abs(Convert.ToDecimal(dt.Rows[0]["takh_factor"])).ToString());
                }
                // With no matching row jam stays 0 and the box keeps its text.
                lbl_jam.Text = mainclass.num_format(mainclass.cut_per(jam.ToString()));
                tb_takh.SelectAll();
                tb_takh.Focus();
            }
            catch (Exception ex)
            {
                addtext = "خواندن جمع و تخفيف فيش";
                block = 1520;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,get_takh_Shown", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            string t = tb_takh.Text.Trim();
            if (t == "")
            {
                MessageBox.Show("لطفا مبلغ تخفیف را وارد کنید");
                tb_takh.Focus();
                return;
            }
            // Only a leading '.' marks a percentage; the rest, trimmed, is the number.
            bool percent = t[0] == '.';
            string v = percent ? t.Substring(1).Trim() : t;
            if (v == "" || !mainclass.IsNumeric(v, "", 0, 1))
            {
                MessageBox.Show("لطفا مبلغ تخفیف را اصلاح کنید");
                tb_takh.Focus();
                return;
            }
            // per is 0 for a plain amount, and that 0 makes Shown redisplay takh_factor the next
            // time the form opens.
            decimal per = percent ? Convert.ToDecimal(v) : 0;
            // 15 % of 2000 gives 300; Math.Round on decimal rounds halves to even, so 2.5 % of 500
            // (12.5) gives 12.
            decimal takh = percent ? Math.Round(per * jam / 100) : Convert.ToDecimal(v);
            // With jam 0 any positive plain amount fails here, while a percentage yields 0 and
            // passes.
            if (per > 100 || takh > jam)
            {
                MessageBox.Show("تخفیف از جمع فیش بیشتر است");
                tb_takh.Focus();
                return;
            }
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "update idcasttmp set takh_factor = @takh, per_takh_factor = @per where id = @id";
                cmd.Parameters.AddWithValue("@takh", takh);
                cmd.Parameters.AddWithValue("@per", per);
                cmd.Parameters.AddWithValue("@id", fishno);
                cmd.ExecuteNonQuery();
                // On any failure above, the form stays open and Tag is untouched.
                Tag = takh.ToString();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                addtext = "ثبت تخفيف فيش";
                block = 1521;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_ok_Click", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
