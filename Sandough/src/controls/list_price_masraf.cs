/*
 * Shows one item's name in the top label and its consumer price rows in the grid, both read on
 * constring for the id in idprc. A host sets constring and idprc before calling refresh_dg or
 * refrsh_kala_nam. Each call reads afresh, and on failure shows a message with its block number
 * and logs the error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.controls
{
    /// <summary>
    /// The consumer prices of one item: its price_masraf_list rows and its name, read on the
    /// connection string the host form passes in constring.
    /// </summary>
    public partial class list_price_masraf : UserControl
    {
        public string constring;
        public int idprc;
        private string addtext = "";
        private int block = 0;

        public list_price_masraf()
        {
            InitializeComponent();
        }

        public void refresh_dg()
        {
            try
            {
                // The adapter opens and closes the connection itself. Because of select *, the
                // grid's columns are whatever the table holds, since the designer adds none.
                SqlDataAdapter da = new SqlDataAdapter("select * from price_masraf_list where idprc=@idprc", constring);
                da.SelectCommand.Parameters.AddWithValue("@idprc", idprc);
                DataTable dt = new DataTable();
                da.Fill(dt);
                dg_price.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "خواندن ليست قيمتهاي مصرف كننده"; block = 7201;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,refresh_dg()", ex.Message, "");
            }
        }

        public void refrsh_kala_nam()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(constring))
                {
                    SqlCommand cmd = new SqlCommand("select nam from fn_prc() where id=@idprc", cn);
                    cmd.Parameters.AddWithValue("@idprc", idprc);
                    cn.Open();
                    // ExecuteScalar returns null when no row has that id, and Convert.ToString
                    // then gives an empty string, so the label is cleared rather than keeping the
                    // last name.
                    lbl_nam.Text = Convert.ToString(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                addtext = "خواندن نام كالا"; block = 7202;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,refrsh_kala_nam()", ex.Message, "");
            }
        }
    }
}
