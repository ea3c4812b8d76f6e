using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// Quantities sold per item on a day: transtoreprotforoshprc_sp gathers the day (state 1 for
    /// today, as Reportforoshprc does) and reportforoshprc_sp returns nam and the quantity Expr1.
    /// The day is typed as a Persian date and converted as Reportforoshprc does.
    /// </summary>
    public partial class report_sum_numb : Form
    {
        string addtext = "";
        int block;

        public report_sum_numb()
        {
            InitializeComponent();
            tb_dt.Text = mainclass.ToShamsiDate(DateTime.Now);
        }

        private void bt_show_Click(object sender, EventArgs e)
        {
            string m = mainclass.ToSmalMiladiDate(tb_dt.Text.Trim());
            if (m == null)
            {
                lb_msg.Text = "تاريخ نامعتبر است";
                return;
            }
            lb_msg.Text = "";
            DateTime d = Convert.ToDateTime(m);
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("transtoreprotforoshprc_sp", conn) { CommandType = CommandType.StoredProcedure };
                cmd.Parameters.AddWithValue("@d1", d);
                cmd.Parameters.AddWithValue("@state", d.Date == DateTime.Now.Date ? 1 : 0);
                cmd.ExecuteNonQuery();
                DataTable dt = new DataTable();
                new SqlDataAdapter(new SqlCommand("reportforoshprc_sp", conn) { CommandType = CommandType.StoredProcedure }).Fill(dt);
                dg_sum.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "گزارش تعداد فروش كالا";
                block = 1280;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "reportforoshprc_sp", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
