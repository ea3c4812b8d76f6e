/*
 * Lets the user switch scale-barcode reading on or off through localmatch.tarazo. Load reads the
 * column and checks the box only when the first row holds 1, so an empty table leaves it
 * unchecked. Save writes 1 or 0 to every localmatch row, copies the same value into
 * globalvariables.tarazoo and closes. On failure the form stays open after the message and the log
 * entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// The scales switch localmatch.tarazo: while it is 1, b1 reads scale barcodes (prefixes from
    /// chk_flag_scale) as weighed items.
    /// </summary>
    public partial class trazo : Form
    {
        string addtext = "";
        int block;

        public trazo()
        {
            InitializeComponent();
        }

        private void trazo_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                new SqlDataAdapter("select tarazo from localmatch", mainclass.ConString).Fill(dt);
                // Rows[0] is read only when a row exists; a NULL tarazo makes Convert.ToInt32
                // throw into the catch.
                chk_tarazo.Checked = dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["tarazo"]) == 1;
            }
            catch (Exception ex)
            {
                addtext = "خواندن تنظيم ترازو";
                block = 2260;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "localmatch", ex.Message, "");
            }
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                int t = chk_tarazo.Checked ? 1 : 0;
                conn.Open();
                SqlCommand cmd = new SqlCommand("update localmatch set tarazo=@tarazo", conn);
                cmd.Parameters.AddWithValue("@tarazo", t);
                cmd.ExecuteNonQuery();
                // Set only after the update has run, so the in-memory flag does not get ahead of
                // the table.
                globalvariables.tarazoo = t;
                this.Close();
            }
            catch (Exception ex)
            {
                addtext = "ثبت تنظيم ترازو";
                block = 2261;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "localmatch", ex.Message, "");
            }
            finally
            {
                // Runs on success and on failure alike, including when Open itself threw.
                conn.Close();
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
