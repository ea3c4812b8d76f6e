/*
 * Passes a payment amount to a card terminal through send_to_parsin_sync, and reads a payment list
 * from the database. send converts the amount text to decimal and the baud rate text to int. It
 * passes them, with the COM name and IP, to send_to_parsin_sync.send and returns that call's
 * result. get_muliti_pay runs a stored procedure and returns its rows as a DataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.Sql;
namespace Sandough
{
    class send_to_parsian_new
    {
        public send_to_parsian_new() { }

        public static bool send(string ip,int port, string mab, string baudrate, string serial,string pno,int sink,string com)
        {
            bool resp = true;
            // Whatever the value of sink, the same call is made with the same arguments.
            if (sink == 0)
            {
                // Convert.ToDecimal and Convert.ToInt32 throw on non-numeric text, and nothing
                // here catches them, so the exception reaches the caller.
                decimal reja = Convert.ToDecimal(mab);
                int number = Convert.ToInt32(baudrate);                     
                resp=send_to_parsin_sync.send(reja, com, number, ip, 2, 1362);
           
            }
            else
            {
                decimal reja = Convert.ToDecimal(mab);
                int number = Convert.ToInt32(baudrate);
                resp = send_to_parsin_sync.send(reja, com, number, ip, 2, 1362);
            }
            return resp;
        }       
        static bool send_async(string ip, string mab, string baudrate, string serial)
        {
            bool resp = true;
            return resp;
        }
      static DataSet get_muliti_pay()
        {
            SqlConnection con = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds11 = new DataSet();
            cmd.Connection = con;
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "pos_list_sp";
                cmd.Parameters.AddWithValue("@st", 4);
                cmd.Parameters.AddWithValue("@id", 13);
                // CommandTimeout is measured in seconds.
                cmd.CommandTimeout = 15000;
                con.Open();


                // Fill leaves an already-open connection open, so the finally block below is what
                // closes it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds11);
            }
            catch (SqlException ex1)
            {
                MessageBox.Show(ex1.Message);
                ds11 = null; ;
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
                ds11 = null;
            }
            finally
            {
                // Close runs on both success and failure, and closing a connection that never
                // opened does not throw.
                con.Close();
            }
            return ds11;
        }
        public static bool send_multi(string ip, int port, string mab, string baudrate, string serial, string pno)
        {
            bool resp = true;
           
            return resp;
        }
    }
}
