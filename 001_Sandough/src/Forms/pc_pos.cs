using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Edits table pc_pos, the card readers send_to_pos reads: pos_no, def (default reader),
    /// id_dll (protocol), ip, com_port, baud ("0" = network), zarib, ro_pol, sink, id_bank, serial,
    /// pno, acceptor, multi.
    /// </summary>
    public partial class pc_pos : Form
    {
        string addtext = "";
        int block;
        static readonly string[] cols = { "pos_no", "def", "id_dll", "ip", "com_port", "baud", "zarib", "ro_pol", "sink", "id_bank", "serial", "pno", "acceptor", "multi" };
        DataTable dt = new DataTable();

        public pc_pos()
        {
            InitializeComponent();
        }

        private void pc_pos_Load(object sender, EventArgs e)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select " + string.Join(",", cols) + " from pc_pos", mainclass.ConString);
                da.Fill(dt);
                dg_pos.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "خواندن جدول پی سی پوز";
                block = 2250;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "pc_pos", ex.Message, "");
            }
        }

        /// <summary>
        /// Replaces the table's rows with the grid's rows in one transaction.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            dg_pos.EndEdit();
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlTransaction tr = conn.BeginTransaction();
                new SqlCommand("delete from pc_pos", conn, tr).ExecuteNonQuery();
                string q = "insert into pc_pos (" + string.Join(",", cols) + ") values (@" + string.Join(",@", cols) + ")";
                foreach (DataRow r in dt.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    SqlCommand cmd = new SqlCommand(q, conn, tr);
                    foreach (string c in cols)
                        cmd.Parameters.AddWithValue("@" + c, r[c]);
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
                dt.AcceptChanges();
                this.Close();
            }
            catch (Exception ex)
            {
                addtext = "ثبت جدول پی سی پوز";
                block = 2251;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "pc_pos", ex.Message, "");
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
