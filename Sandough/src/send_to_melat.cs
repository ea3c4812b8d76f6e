/*
 * Sends a payment for the amount through a POS_PC Transaction over serial or TCP/IP. It returns
 * true only when the call reports Sucess; any other code is shown by name and false is returned.
 */
using POS_PC;
using System;
using System.Windows.Forms;


namespace Sandough
{
    class send_to_melat
    {
        public static bool send(string ip, int port, string mab, string baudrate, string serial, string pno)
        {

            string COM = "COM" + port.ToString().Trim();
            // A non-zero port selects serial on that COM port. Port 0 selects TCP/IP with socket
            // port "1024" in the shared Globals settings.
            if (port != 0)
            {
                Globals.POSPC_CommunicationType = "serial";
            }
            else
            {
                Globals.POSPC_CommunicationType = "tcp/ip";

                Globals.POSPC_TCPCOMMU_SocketPortNumebr = "1024";

            }

            Transaction T = new Transaction();
            Transaction.return_codes returnCode = Transaction.return_codes.InvalidParameters;


            if (port != 0)
            {
                T.PC_PORT_Name = COM;
                // The baud rate text must be numeric. Convert.ToInt32 throws otherwise, and this
                // method has no catch.
                T.PC_PORT_BaudRate = Convert.ToInt32(baudrate);
                T.PC_PORT_ReadTimeout = 180000;
            }



            returnCode = T.Payment(mab, "111111", "123456");


            if (returnCode == Transaction.return_codes.Sucess)
            {
                return true;
            }
            else
            {

                MessageBox.Show(returnCode.ToString());
            }
            return false;
        }
    }
}
