/*
 * Sends a card-payment amount to a POS terminal and reports success as a bool. send builds a
 * clsMessage transaction request with the terminal number and amount, and configures a
 * clsCommunication for serial or TCP/IP. It then calls SendMessage followed by ReceiveMessage and
 * maps the receive code to true, or to a message box and false. Every failure path shows a message
 * before returning false.
 */
using System;
using VPCPOS;
using System.Windows.Forms;


namespace Sandough
{
    class mabna_kart
    {
        public static bool send(int sendtype, string ip, decimal mab, int comno, string serial, string pno,int sink)
        {

            // comno 3 gives "COM3".
            string port = "COM" + comno.ToString().Trim();


            clsMessage messageMabna = new clsMessage();
            clsMessage.request_s reqMabna = new clsMessage.request_s();
            reqMabna.msgTyp = VPCPOS.clsMessage.MsgType.TRANSACTION;
            reqMabna.POSSerialEnable = true;
            System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort(port, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);

            clsCommunication comMabna = new clsCommunication();
            // sendtype 0 selects serial at 115200 baud on comno; any other value selects TCP/IP to
            // ip on port 8020.
            if (sendtype == 0)
            {
                comMabna.ConnType = Connection.ctSerial;
                comMabna.PortNumber = comno;
                comMabna.BaundRate = 115200;
            }
            else
            {
                comMabna.ConnType = Connection.ctTcpIp;
                comMabna.IPAddress = ip;
                comMabna.IPPort = 8020;
            }

            comMabna.TimeOut = 120;

            reqMabna.msgTyp = VPCPOS.clsMessage.MsgType.TRANSACTION;
            reqMabna.bankId = 1;

            reqMabna.terminalID = pno;
            // The amount loses any commas and surrounding spaces, so 250000m becomes "250000".
            reqMabna.amount = mab.ToString().Replace(",","").Trim();

            reqMabna.printStr = "f8a4a2f8a120a2f7a8202020202020203aa2f7a820e1f8f7f191fea420858080202020202020203aedf29520fd91fa93f191fea42020888080203a20f191ec97f79020f820f1ecf7f191fea420878080202020203af9f7f291a820ada490f8e4";
            reqMabna.billID = "";
            reqMabna.paymentID = "";
            reqMabna.MultiAccEnable = false;
            reqMabna.MultiAccData = "21M01000000001000123456789012345678900M0200000000100009876543210987654321";
            reqMabna.POSSerialEnable = false;
            reqMabna.POSSerialData = serial;

            

            // These fields are assigned again. The values in place when the request is attached at
            // messageMabna.request are the later ones, so POSSerialEnable ends false for both
            // sendtype values and MultiAccData ends empty.
            reqMabna.terminalID = pno;
            reqMabna.amount = mab.ToString().Replace(",", "").Trim();
            reqMabna.printStr = "f8a4a2f8a120a2f7a8202020202020203aa2f7a820e1f8f7f191fea420858080202020202020203aedf29520fd91fa93f191fea42020888080203a20f191ec97f79020f820f1ecf7f191fea420878080202020203af9f7f291a820ada490f8e4";
            reqMabna.billID = "";
            reqMabna.paymentID = "";
            reqMabna.spServiceID = "";
            reqMabna.MultiAccEnable = false;
            reqMabna.MultiAccData = "21M01000000001000123456789012345678900M0200000000100009876543210987654321";
            reqMabna.MultiAccTableVer = false;
            reqMabna.MultiAccTableVerData = "";

            if (sendtype == 0)
            {
                reqMabna.POSSerialEnable = false;
            }
            else
            {
                reqMabna.POSSerialEnable = false;
            }
            reqMabna.MultiAccEnable = false;
            reqMabna.MultiAccData = "";
            messageMabna.request = reqMabna;
            int retValue = 0;

            // A nonzero send result stops before any receive is tried.
            int sendRetValue = messageMabna.SendMessage(0);
            if (sendRetValue != 0)
            {
                MessageBox.Show("خطا در ارسال اطلاعات ", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            try
            {
                // An exception while receiving is caught here and reported as a failed send.
                retValue = messageMabna.ReceiveMessage(0);
            }
            catch { MessageBox.Show("اشکال در ارسال"); return false; }

            // Only 0 counts as success. -1 and -5 get their own messages, and every other code
            // falls to the generic MAC error message.
            if (retValue == 0)
            {
                
                return true;
            }

            else if (retValue == (-1))
            {
                MessageBox.Show("دریافت انجام نشد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;

            }
            else if (retValue == (-5))
            {
                MessageBox.Show("خطای Time Out", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            else
            {
                MessageBox.Show("Message MAC Error");
                return false;
            }
        }
    }
}
