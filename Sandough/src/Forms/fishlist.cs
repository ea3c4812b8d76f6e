/*
 * Fills a grid with the open receipts of this till and user when the form is shown, and selects
 * the row of the active receipt. Choosing a row, by the OK button, Enter or a double-click, reads
 * its id and tnff2 and calls owner.select_fish only when that id differs from owner.tb_FishNo.
 * Cancel closes with DialogResult.Cancel. Any failure shows msg.ok with its own block code and is
 * logged with set_exception_log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Lists the open receipts (idcasttmp) of this till (owner.txt17) and the current user, and
    /// makes the chosen one active through owner.select_fish(receipt number, factor number).
    /// </summary>
    public partial class fishlist : Form
    {
        /// <summary>
        /// The b1 form whose txt17 and tb_FishNo filter and preselect the list, and whose
        /// select_fish makes the choice active.
        /// </summary>
        private b1 owner;
        private int block = 0;
        private string addtext = "";

        public fishlist(b1 owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void fishlist_Shown(object sender, EventArgs e)
        {
            // The connection is closed in finally whether the query succeeds or throws.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                SqlCommand cmd = conn.CreateCommand();
                // A null sumf shows as 0, so a receipt with no total still shows a number.
                cmd.CommandText = "select id, tnff2, ashtrak, convert(decimal, isnull(sumf, 0)) as sumf, printcount " +
                                  "from idcasttmp where idcast = @idcast and uid = @uid order by id";
                // Non-numeric txt17 text throws here and ends in the catch with block 1510.
                cmd.Parameters.AddWithValue("@idcast", Convert.ToInt32(owner.txt17.Text));
                cmd.Parameters.AddWithValue("@uid", globalvariables.curuserid);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                dg_fish.DataSource = dt;
                // The current receipt is selected so Enter alone keeps it.
                foreach (DataGridViewRow r in dg_fish.Rows)
                {
                    // Ids are compared as text against the trimmed receipt number, so "12" matches
                    // " 12 ".
                    if (Convert.ToString(r.Cells["id"].Value) == owner.tb_FishNo.Text.Trim())
                        dg_fish.CurrentCell = r.Cells["id"];
                }
                dg_fish.Focus();
            }
            catch (Exception ex)
            {
                addtext = "دريافت ليست فيشهاي باز";
                block = 1510;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,fishlist_Shown", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example when no receipt is open.
            if (dg_fish.CurrentRow == null)
            {
                MessageBox.Show("فیشی انتخاب نشده است");
                return;
            }
            try
            {
                decimal fishno = Convert.ToDecimal(dg_fish.CurrentRow.Cells["id"].Value);
                // tnff2 is passed to select_fish as the factor number.
                long idtot = Convert.ToInt64(dg_fish.CurrentRow.Cells["tnff2"].Value);
                // The active receipt needs no switch.
                if (fishno.ToString() != owner.tb_FishNo.Text.Trim())
                    owner.select_fish(fishno, idtot);
                // OK is returned even when the chosen receipt was already active.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                addtext = "تغيير فيش فعال از ليست فيشها";
                block = 1511;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_ok_Click", ex.Message, "");
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dg_fish_DoubleClick(object sender, EventArgs e)
        {
            // A double-click takes the same path as OK, including the empty-grid check.
            bt_ok_Click(sender, e);
        }
    }
}
