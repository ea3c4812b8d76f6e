using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Edits table pc_pos, the card readers send_to_pos reads: pos_no, def (default reader),
    /// id_dll (protocol), ip, com_port, baud ("0" = network), zarib, ro_pol, sink, id_bank, serial,
    /// pno, acceptor, multi. The rows are loaded with all their columns, and Save writes only the
    /// rows added, changed or deleted in the grid, keyed on pos_no.
    /// </summary>
    public partial class pc_pos : Form
    {
        string addtext = "";
        int block;
        DataTable dt = new DataTable();

        public pc_pos()
        {
            InitializeComponent();
        }

        private void pc_pos_Load(object sender, EventArgs e)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from pc_pos", mainclass.ConString);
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
        /// Deletes, updates and inserts the rows changed in the grid, in one transaction; an update
        /// sets only the columns that changed.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            dg_pos.EndEdit();
            // The grid is bound only after a load that succeeded.
            if (dg_pos.DataSource == null)
            {
                addtext = "ثبت جدول پی سی پوز: جدول خوانده نشد و چیزی ثبت نشد";
                block = 2251;
                msg.ok(block, addtext);
                return;
            }
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlTransaction tr = conn.BeginTransaction();
                foreach (DataRowState st in new[] { DataRowState.Deleted, DataRowState.Modified, DataRowState.Added })
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r.RowState != st) continue;
                        SqlCommand cmd = new SqlCommand("delete from pc_pos where pos_no=@key", conn, tr);
                        List<string> names = new List<string>(), pars = new List<string>(), sets = new List<string>();
                        foreach (DataColumn c in dt.Columns)
                            if (st == DataRowState.Added ? r[c] != DBNull.Value : st == DataRowState.Modified && !r[c].Equals(r[c, DataRowVersion.Original]))
                            {
                                names.Add("[" + c.ColumnName + "]");
                                pars.Add("@p" + c.Ordinal);
                                sets.Add("[" + c.ColumnName + "]=@p" + c.Ordinal);
                                cmd.Parameters.AddWithValue("@p" + c.Ordinal, r[c]);
                            }
                        if (st != DataRowState.Added)
                            cmd.Parameters.AddWithValue("@key", r["pos_no", DataRowVersion.Original]);
                        if (st == DataRowState.Modified)
                            cmd.CommandText = "update pc_pos set " + string.Join(",", sets) + " where pos_no=@key";
                        if (st == DataRowState.Added)
                            cmd.CommandText = "insert into pc_pos (" + string.Join(",", names) + ") values (" + string.Join(",", pars) + ")";
                        if (st == DataRowState.Deleted || names.Count > 0)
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
