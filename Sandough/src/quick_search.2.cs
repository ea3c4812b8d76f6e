/*
 * Lists rows from the stored procedure prcq in a GridEX grid and writes each edited q_s cell back
 * to the database. The grid loads once, on Load. After an edit, two SQL updates go to fn_prc() for
 * the row's id, and the second rebuilds unam from the value just saved.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Data.SqlClient;


namespace Sandough
{
    public partial class quick_search : Form
    {
        public quick_search()
        {
            InitializeComponent();
        }

        string sstr = "%%";
        private void quick_search_Load(object sender,EventArgs e)
        {

            refresh_grid();
        }

        void refresh_grid()
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand pgrm = new SqlCommand();
            DataSet ds = new DataSet();
            try
            {
                pgrm.Connection = conn; pgrm.CommandType = System.Data.CommandType.StoredProcedure;
                // CommandTimeout is in seconds, so 15000 allows a little over four hours.
                pgrm.CommandTimeout = 15000; pgrm.CommandText = "prcq";
                pgrm.Parameters.AddWithValue("@idanbar", 1);
                pgrm.Parameters.AddWithValue("@ns", 1);
                pgrm.Parameters.AddWithValue("@sstr", sstr);

                SqlDataAdapter adp = new SqlDataAdapter(pgrm);
                // Only SqlException is caught; when one occurs, the grid keeps its previous data
                // source.
                adp.Fill(ds);
                dg_quick.DataSource = ds.Tables[0];

            }
            catch (SqlException)
            {

            }
        }
        private void dg_quick_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dg_quick_CellUpdated(object sender, ColumnActionEventArgs e)
        {
 // A Row below zero means there is no current row, so nothing is saved.
 if ( dg_quick.Row < 0) { return; }
            int i = Convert.ToInt32(dg_quick.GetValue("id").ToString());
            string q = dg_quick.GetRow().Cells["q_s"].Text;
            // Single quotes in the text are doubled for the SQL literal, so ab'c becomes 'ab''c',
            // and a null text becomes ''.
            string sql = "update fn_prc() set q_s='" + (q ?? "").Replace("'", "''") + "' where mainid=" + i;

            SqlConnection conn = new SqlConnection(mainclass.ConString);
            mainclass.runsql(sql, conn);
            // This update runs after the q_s update, so unam uses the new value; for example,
            // barcod ' 123 ' and q_s 'x' append '123x' to fn_unam(nam), with nulls counting as
            // empty.
            sql = "update fn_prc() set unam=dbo.fn_unam(nam)+ltrim(rtrim(isnull(barcod,'')))+ ltrim(rtrim(isnull(q_s,''))) where mainid=" + i;

            mainclass.runsql(sql, conn);

        }
    }
}
