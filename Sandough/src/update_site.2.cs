/*
 * Starts PHP scripts with a local php.exe and records data requests through a stored procedure.
 * run and run_Hidden both run client.php, with a visible and a hidden window respectively, and
 * chk_data runs chk_data_client.php hidden. Each of these three waits for the process to exit,
 * blocking the calling thread until then. sabt_request_chk_data and sabt_request_send_data both
 * call chk_data_client_sp with @st 1 on their own connection and differ only in @stut.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace Sandough
{
    class update_site
    {
        public static void run()
        {
            // Process.Start is outside any try, so a missing interpreter or path raises an
            // exception to the caller.
            Process p = new Process();
            p.StartInfo.WorkingDirectory = @"C:\xampp\htdocs\project\";
            p.StartInfo.FileName = @"C:\Xampp\php\php.exe";
            p.StartInfo.Arguments = @" -f C:\xampp\htdocs\project\client.php";
            p.Start();
            p.WaitForExit();
        }

        public static void chk_data()
        {
            Process p = new Process();
            p.StartInfo.WorkingDirectory = @"C:\xampp\htdocs\project\";
            p.StartInfo.FileName = @"C:\Xampp\php\php.exe";
            p.StartInfo.Arguments = @" -f C:\xampp\htdocs\project\chk_data_client.php";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.Start();
            p.WaitForExit();
        }


        public static void sabt_request_chk_data(int idcast)
        {
            // Uses its own connection instead of a shared one, so this call does not depend on
            // other open database work.
            SqlConnection Connection = new SqlConnection(mainclass.ConString);
               SqlCommand Command = new SqlCommand();
               DataSet ds = new DataSet();

               Command.Connection = Connection;

               try
               {
                   Command.CommandType = CommandType.StoredProcedure;
                   // CommandTimeout is in seconds: 15000 / 3600 ≈ 4.2 hours before the command
                   // times out.
                   Command.CommandTimeout = 15000;

                   Command.CommandText = "chk_data_client_sp";
                   Command.Parameters.AddWithValue("@st", 1);
                   Command.Parameters.AddWithValue("@idcast", idcast);
                   // @stut 2 is the only value that distinguishes this request from
                   // sabt_request_send_data, which passes 1.
                   Command.Parameters.AddWithValue("@stut", 2);
               

              
                   // The connection is opened inside try, so connection failures are shown in the
                   // message box rather than thrown.
                   Connection.Open();
                   Command.ExecuteNonQuery();
               

               }
               catch (SqlException ex)
               {
                   MessageBox.Show(ex.Message);
               }
               catch (Exception ex)
               {
                   MessageBox.Show(ex.Message);
               }
               finally
               {
                   // Close runs even when Open failed; calling Close on a SqlConnection that is
                   // not open does nothing.
                   Connection.Close();
               }

        }
        

        /// <summary>
        /// Same command as run, but with the console window hidden.
        /// </summary>
        public static void run_Hidden()
        {

            Process p = new Process();
            p.StartInfo.WorkingDirectory = @"C:\xampp\htdocs\project\";
            p.StartInfo.FileName = @"C:\Xampp\php\php.exe";
            p.StartInfo.Arguments = @" -f C:\xampp\htdocs\project\client.php";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.Start();
            p.WaitForExit();
        }

        public static void sabt_request_send_data(int idcast)
        {
            SqlConnection Connection = new SqlConnection(mainclass.ConString);
            SqlCommand Command = new SqlCommand();
            DataSet ds = new DataSet();

            Command.Connection = Connection;

            try
            {
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandTimeout = 15000;

                Command.CommandText = "chk_data_client_sp";
                Command.Parameters.AddWithValue("@st", 1);
                Command.Parameters.AddWithValue("@idcast", idcast);
                // @stut 1 marks this as the send request, in contrast to 2 in
                // sabt_request_chk_data.
                Command.Parameters.AddWithValue("@stut", 1);
               
                Connection.Open();
                Command.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Connection.Close();
            }

        }


    }
}
