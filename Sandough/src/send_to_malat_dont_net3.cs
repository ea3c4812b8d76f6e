/*
 * Sends a payment amount to a card terminal through the POS_PC_v3 library and reports whether the
 * terminal accepted it. send sets up one Connection over either TCP/IP or a serial port and wraps
 * it in a Transaction. It shows a waiting form while the debit call runs, then turns the library's
 * ReturnCode into a bool and shows message boxes when the payment fails.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.Sql;
using POS_PC_v3.Transaction;
using POS_PC_v3.Result;
namespace Sandough
{
    class send_to_malat_dont_net3
    {      
        public static  bool send(string ip,int port, string mab, string baudrate, string serial,string pno,int sink)
        {
            bool res = false;
         
            // Thousands separators are removed, so a formatted amount such as "1,250,000" reaches
            // the terminal as "1250000".
            mab = mab.Replace(",", "");
            POS_PC_v3.Transaction.Connection oc = new Connection();
            string com = "COM" + port.ToString().Trim();
            // A baud rate of "0" selects TCP/IP; any other value is parsed as the serial speed,
            // and non-numeric text makes Int32.Parse throw. The same port number is used either as
            // the TCP port or, as "COM" plus the number, as the serial port name.
            if (baudrate == "0")
            {
                oc.CommunicationType = "TCP/IP";
                // Convert.ToInt16 throws OverflowException for any port above 32767.
                oc.POS_PORTtcp = Convert.ToInt16(port);
                oc.POS_IP = ip;
                oc.POSPC_TCPCOMMU_SocketRecTimeout = 180000; 
            }
            else
            {
                oc.CommunicationType = "SERIAL";
                oc.PC_PORT_Name = com;
                oc.PC_PORT_BaudRate = Int32.Parse(baudrate);
                oc.PC_PORT_ReadTimeout = 180000; 
            }
            POS_PC_v3.Transaction.Transaction otran = new POS_PC_v3.Transaction.Transaction(oc);
   POS_PC_v3.Result.Result rrr = new POS_PC_v3.Result.Result();   
    what_for_pos_respone frm00=new what_for_pos_respone();
   frm00.Show(); 

     rrr = otran.Debits_Goods_And_Service("1", mab, "55555", "222", "");
   
 
   frm00.Close();
    frm00.Dispose();
            // Only a ReturnCode of 100 counts as success; any other code shows two message boxes,
            // and the second one holds the numeric code.
            if (rrr.ReturnCode == 100)
            {
                res = true;
             
            }
            else
            {
          
                string errr = "کاربر گرامی نر م افزار صبا جهت ارسال اطلاعات به دستگاه پوز ملت از پورت 1024 استفاده می کند \r\n  در صورتی که شما جهت ارسال اطلاعات از پورت دیگری استفاده می کنید باید آن را به پورت 1024 تغییر دهید ";
                    MessageBox.Show(errr, "saba", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    errr = ":کد خطا" + rrr.ReturnCode.ToString();
                    MessageBox.Show(errr);
                    res = false;
            }
            return res;
        }
    }
}
