/*
 * Starts PHP command-line scripts from a fixed local project folder, blocking until each exits,
 * and records data-sync requests through one stored procedure. run and run_Hidden launch the same
 * client script, the second without a visible window; chk_data launches a separate checking
 * script, hidden. The two sabt_request methods differ only in the @stut value passed to
 * chk_data_client_sp, and each uses its own short-lived connection.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
namespace Sandough
{
    class update_site
    {
        /// <summary>
        /// WaitForExit blocks the calling thread until the PHP script finishes.
        /// </summary>
        public static void run()

        {
            Process p = new Process();
            p.StartInfo.WorkingDirectory = "C:\\xampp\\htdocs\\project\\";
            p.StartInfo.FileName = "C:\\Xampp\\php\\php.exe";
            p.StartInfo.Arguments = " -f C:\\xampp\\htdocs\\project\\client.php";

            p.Start();
            p.WaitForExit();
        }
        /// <summary>
        /// Same launch as run but for a separate checking script, with the window hidden; it also
        /// blocks until exit.
        /// </summary>
        public static void chk_data()
        {
            Process p = new Process();
            p.StartInfo.WorkingDirectory = "C:\\xampp\\htdocs\\project\\";
            p.StartInfo.FileName = "C:\\Xampp\\php\\php.exe";
            p.StartInfo.Arguments = " -f C:\\xampp\\htdocs\\project\\chk_data_client.php";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            p.Start();
            p.WaitForExit();
        }
        //sabt request for chk;
        public static void sabt_request_chk_data(int idcast)
        {
            // Records a request through chk_data_client_sp with @st 1 and @stut 2;
            // sabt_request_send_data passes @stut 1 instead.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();
            cmd.Connection = conn;
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // CommandTimeout is in seconds, so 15000 lets the call run for about four hours
                // and ten minutes before it is abandoned.
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "chk_data_client_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@stut", 2);
                // The connection is opened only after the command is built. finally closes it even
                // if Open fails, and errors are shown, not rethrown.
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException se)
            {
                MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Hidden-window counterpart of run; it still blocks until the script exits.
        /// </summary>
        public static void run_Hidden()

        {
            Process p = new Process();
            p.StartInfo.WorkingDirectory = "C:\\xampp\\htdocs\\project\\";
            p.StartInfo.FileName = "C:\\Xampp\\php\\php.exe";
            p.StartInfo.Arguments = " -f C:\\xampp\\htdocs\\project\\client.php";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.Start();

            p.WaitForExit();
        }
        public static void sabt_request_send_data(int idcast)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();
            cmd.Connection = conn;
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "chk_data_client_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@stut", 1);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException se)
            {
                MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
